/*
 * Game-over subscreen offering a trial of one of up to three locked skins from the player's stock
 * pack. Show generates the candidates, writes them into the fixed slot views and resets the radio
 * selection to the first one. The try button stores the selected skin as the trial skin with two
 * games and opens the game screen. slotsType keeps the shown list, so the radio index maps
 * straight to a skin.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonUI.Buttons.Base;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class TrySkinOfferSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private RadioButtonGroup radioButtons;

        private List<SkinType> slotsType;

        [SerializeField]
        private List<ViewSkinSlot> slotsView = new List<ViewSkinSlot>();

        public void OnTryButtonClick()
    	{
            Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TrialSkin = slotsType[radioButtons.SelectedIndex];
            // BuyPackSubscreen checks TrialSkinRemain > 0 to offer the trial skin's pack.
            Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TrialSkinRemain = 2; 
            ScreensManager.Instance.ShowScreen(ScreenType.Game, new GameScreenContext(true));
    	}

    	public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.TrySkin;
			}
		}

		public override void Show()
    	{
            redrawSkins(generateTrialSkins());
            radioButtons.SelectedIndex = 0;
    		gameObject.SetActive(true);
    	}
    	
    	public override void Hide()
    	{
    		gameObject.SetActive(false);
    	}

        /// <summary>
        /// Views beyond the list are hidden; for example, 5 views and 2 skins fill and show views 0
        /// and 1 and hide views 2 to 4.
        /// </summary>
        public void redrawSkins(List<SkinType> slotsType)
        {
            for (int i = 0; i < slotsView.Count; i++)
            {
                if (i < slotsType.Count)
                {
                    slotsView[i].SkinType = slotsType[i];
                }

                slotsView[i].gameObject.SetActive(i < slotsType.Count);
            }

            this.slotsType = slotsType;
        }

        private List<SkinType> generateTrialSkins()
        {
            List<SkinType> locked = getLockedSkins();

            // With nothing locked, the error is logged and three fixed skins are offered instead.
            if (ListHelper.IsEmpty(locked))
            {
                DebugController.LogError("Fatal Error! TrySkinOfferSubscreen.generateTrialSkins() - all skins unlocked");
                locked = new List<SkinType>() { SkinType.Pika, SkinType.Leo, SkinType.Fin };
            }

            // More than three locked skins: three unique ones are drawn at random; three or fewer
            // are shown as they are.
            return locked.Count > 3 ? RandomHelper.GetRandomUniqueSequence(getLockedSkins(), 3) : locked;
        }

        /// <summary>
        /// Collects the skins of the player's StockSkinPack that are not in UnlockedSkins; an
        /// unknown pack key gives an empty list.
        /// </summary>
        private List<SkinType> getLockedSkins()
        {
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            List<SkinType> locked = new List<SkinType>();
            if (SkinTypeHelper.PacksContent.ContainsKey(player.StockSkinPack))
            {
                foreach (SkinType skinType in SkinTypeHelper.PacksContent[player.StockSkinPack])
                {
                    if (!player.UnlockedSkins.Contains(skinType))
                    {
                        locked.Add(skinType);
                    }
                }
            }
            return locked;
        }
    }
}
