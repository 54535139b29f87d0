/*
 * Shows one roulette sector: its prize as a count label plus a coin, spins or skin icon, and a
 * highlight on its substrate color. Assigning RouletteItem refreshes all of these visuals at once.
 * AnimateSelect flashes the selected color and fades back to unselected, while Select tints to
 * selected and stays there. Both requests go through the single animScenario slot via
 * SyncCode.RunScenarioInstance, which receives the previous instance and returns the one to keep.
 */
using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using Assets.Scripts.Common.Roulette;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen
{
    public class RouletteSectorWidget : MonoBehaviour
    {
        [SerializeField]
        private UISprite substarte;

        [SerializeField]
        private Color selectedColor;

        [SerializeField]
        private Color unselectedColor;

        [SerializeField]
        private UILabel countLabel;

        [SerializeField]
        private GameObject coinPic;

        [SerializeField]
        private GameObject spinsPic;

        [SerializeField]
        private BarierSkinProvider skinsPic;


        /// <summary>
        /// The item last assigned through the property; null until the setter has run.
        /// </summary>
        private RouletteItem rouletteItem;

        /// <summary>
        /// The highlight scenario last started; AnimateSelect and Select both read and overwrite
        /// it.
        /// </summary>
        private SyncScenario animScenario;

        public RouletteItem RouletteItem
        {
            get
            {
                return this.rouletteItem;
            }

            set
            {
                // The label is hidden when the count is 1 or less, so ItemCount 1 shows no "x1"
                // while 5 shows "x5". At most one of the three icons is active, and a type other
                // than Coins, Spins or Skins shows none.
                this.rouletteItem = value;
                this.countLabel.text = String.Format("x{0}", this.rouletteItem.ItemCount);
                this.countLabel.gameObject.SetActive(this.rouletteItem.ItemCount > 1);
                this.coinPic.SetActive(this.rouletteItem.ItemType == RouletteItemType.Coins);
                this.spinsPic.SetActive(this.rouletteItem.ItemType == RouletteItemType.Spins);
                this.skinsPic.gameObject.SetActive(this.rouletteItem.ItemType == RouletteItemType.Skins);

                if (value.ItemType == RouletteItemType.Skins)
                {
                    // The skin shown comes from the current player's ActualRouletteSkin, not from
                    // the item itself.
                    this.skinsPic.SkinType = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ActualRouletteSkin;
                }
            }
        }

        /// <summary>
        /// Times are in seconds: fade to selected over inDuration, hold for pause, then fade to
        /// unselected over outDuration.
        /// </summary>
        public void AnimateSelect(float inDuration, float outDuration, float pause)
        {
            this.animScenario = SyncCode.RunScenarioInstance(this.animScenario, () => this.generateAnimateSelectScenario(inDuration, outDuration, pause));
        }


        public void Select(float inDuration, float outDuration, float pause)
        {
            this.animScenario = SyncCode.RunScenarioInstance(this.animScenario, () => this.generateSelectScenario(inDuration, outDuration, pause));
        }

        private SyncScenario generateAnimateSelectScenario(float inDuration, float outDuration, float pause)
        {
            return new SyncScenario(
                new ColorTween(substarte, this.selectedColor, inDuration, EaseType.Linear, TweenEndValueType.To),
                new TimeWaiterScenarioItem(pause),
                new ColorTween(substarte, this.unselectedColor, outDuration, EaseType.Linear, TweenEndValueType.To));
        }


        /// <summary>
        /// Leaves the sector in the selected color; RouletteWidget uses this for the sector the
        /// spin stops on.
        /// </summary>
        private SyncScenario generateSelectScenario(float inDuration, float outDuration, float pause)
        {
            return new SyncScenario(
                new ColorTween(substarte, this.selectedColor, inDuration, EaseType.Linear, TweenEndValueType.To));
        }
    }
}
