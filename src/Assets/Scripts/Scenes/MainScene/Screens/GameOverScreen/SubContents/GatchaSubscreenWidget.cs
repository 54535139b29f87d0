/*
 * Tells the game-over screen whether the player can afford a gatcha spin, and opens the gatcha
 * screen when they can. Affordability is recomputed on each read from the current player's coins
 * and the server-config spin cost. Refresh therefore has to run, on app pause or on a coin change,
 * for the content toggle, labels and bar to follow. Once a spin is affordable, Refresh can also
 * swap the locked subscreens for the active one.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Scripts.Scenes.MainScene.Screens.GatchaScreen;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class GatchaSubscreenWidget : MonoBehaviour
    {
        [SerializeField]
        private GameObject  activeContent;

        [SerializeField]
        private GameObject  lockedContent;

        [SerializeField]
        private UISprite    barBackground;

        [SerializeField]
        private UISprite    barForeground;

        [SerializeField]
        private UILabel     remainLabel;

        [SerializeField]
        private UILabel     costLabel;

        [SerializeField]
        private GatchaSubscreen activeGatchaSubscreen;
        
        [SerializeField]
        private List<GameOverSubscreen> lockedGatchaSubscreens; 

        private SyncScenario    barScenario;

        /// <summary>
        /// True while coins are below the spin cost, so coins exactly equal to the cost count as
        /// affordable.
        /// </summary>
        public bool Locked
        {
            get
            {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Coins <
                    ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.GatchaSpinCost;
            }
        }
        public int CurrentCoins
        {
            get
            {
                return (int)Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Coins;
            }
        }
        public int GatchaCost
        {
            get
            {
                return ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.GatchaSpinCost;
            }
        }
        public float CoinsFactor
        {
            get
            {
                // Raw ratio of coins to cost, bounded to 0..1 by NormalizeHelper: 30 coins against
                // a cost of 100 gives 0.3, and 250 coins gives 1.
                return NormalizeHelper.NormalizeMinMaxValue((float)CurrentCoins/(float)GatchaCost, 0f, 1f);
            }
        }

        public void OnOpenGatchaClick()
        {
            // The click is ignored while a spin is unaffordable. Otherwise the gatcha screen opens
            // with Levels as its back screen and no close callback.
            if (!Locked)
            {
                ScreensManager.Instance.ShowScreen(ScreenType.Gatcha, new GatchaScreenContext(ScreenType.Levels, null));
            }
        }

        public void OnAppPause()
        {
            Refresh(true);
        }

        public void OnPlayerCoinsAmountChange()
        {
            Refresh(true);
        }

        public void Refresh(bool actualizeSubscreen)
        {
            refreshConent();
            refreshLabels();
            refreshBar();

            // With actualizeSubscreen false, or while locked, only the toggles, labels and bar
            // change, and the subscreens stay as they are.
            if (!Locked && actualizeSubscreen)
            {
                foreach (GameOverSubscreen subscreen in lockedGatchaSubscreens)
                {
                    subscreen.Hide();
                }

                activeGatchaSubscreen.Show();
            }
        }

        private void refreshBar()
        {
            if (null == barBackground || null == barForeground)
            {
                return;
            }

            barScenario = SyncScenario.Play(barScenario, () =>
            {
                // The foreground width tweens over 0.2 seconds to background width times
                // CoinsFactor and keeps its height: a 300-pixel background at factor 0.3 ends at
                // 90.
                return new SyncScenario(
                        new Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.SizeTween(barForeground, new Vector2(barBackground.width * CoinsFactor, barForeground.height), 0.2F)
                    );
            });
        }
        private void refreshLabels()
        {
            if (null != remainLabel)
            {
                // The shortfall is floored at zero, so 30 coins against a cost of 100 reads "70
                // coins remain". The label is visible only while locked.
                remainLabel.text = string.Format("{0} coins remain",
                    CurrentCoins < GatchaCost ? GatchaCost - CurrentCoins : 0);
                remainLabel.gameObject.SetActive(Locked);
            }

            if (null != costLabel)
            {
                costLabel.text = string.Format("{0}",
                    GatchaCost);
            }
        }
        private void refreshConent()
        {
            // Exactly one of the two content objects is active. Neither is null-checked, unlike
            // the bar and the labels.
            activeContent.SetActive(!Locked);
            lockedContent.SetActive(Locked);
        }
    }
}
