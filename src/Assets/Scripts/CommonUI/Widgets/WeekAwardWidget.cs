/*
 * Drives the weekly award panel from the current player's WeekAward and the configured DayAwards.
 * Refresh maps each configured day to a widget state using DaysCounter and the per-day AwardsState
 * flag, where true means claimable. It then sets the skin provider to the player's week award
 * skin. TakeAward, also reached through OnAwardClick, grants a claimable day's items and clears
 * its flag. After that it refreshes, plays a sound and raises the TakeDayAward advice. When a skin
 * was unlocked, it also hides the popup and opens the Packs screen.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.Common.Models.PlayerDayAward;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Widgets
{
    public class WeekAwardWidget : MonoBehaviour
    {
        [SerializeField] private List<DayAwardWidget> dayAwardWidgets;
        [SerializeField] private BarierSkinProvider awardSkinProvider;

        public List<DayAwardWidget> DayAwardWidgets
        {
            get { return dayAwardWidgets; }
        }

        public void OnAwardClick(int dayIndex)
        {
            TakeAward(dayIndex);
        }

        public void Refresh()
        {
            var weekAward = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.WeekAward;
            var dayAwards = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.DayAwards;

            // The loop is bounded by the config count, but dayAwardWidgets and AwardsState use the
            // same index, so both need at least as many entries as DayAwards.
            for (var i = 0; i < dayAwards.Count; i++)
            {
                var state = DayAwardWidgetState.Undefined;

                // Before DaysCounter an unclaimed day is Taken, and from DaysCounter on it is
                // Locked; for example, DaysCounter 3 with flags [false, true, false, false] gives
                // Taken, Available, Taken, Locked.
                if (i < weekAward.DaysCounter)
                {
                    state = weekAward.AwardsState[i] ? DayAwardWidgetState.Available : DayAwardWidgetState.Taken;
                }
                else
                {
                    state = weekAward.AwardsState[i] ? DayAwardWidgetState.Available : DayAwardWidgetState.Locked;
                }

                dayAwardWidgets[i].Refresh(dayAwards[i], state);
            }

            awardSkinProvider.SkinType = CreepPlayerManager.Instance.CurrentPlayer.GetWeekAwardSkin();
        }

        public void TakeAward(int dayIndex)
        {
            var weekAward = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.WeekAward;
            var dayAwards = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.DayAwards;

            // An out-of-range index or an already cleared flag leaves everything unchanged.
            if (weekAward.AwardsState.IsValidIndex(dayIndex) && weekAward.AwardsState[dayIndex])
            {
                if (!GameScenario.State.GameAwardUnlock)
                {
                    GameScenario.State.GameAwardUnlock = true;
                }

                var unlockSkinType = SkinType.Undefined;
                // The result is overwritten for each item, so only the last item's outcome is
                // kept; a skin item followed by a coin item ends as Undefined.
                foreach (var item in dayAwards[dayIndex].Items)
                {
                    unlockSkinType = takeAwardItem(item);
                }

                // The flag is cleared before Refresh so the widget redraws as Taken or Locked.
                weekAward.AwardsState[dayIndex] = false;
                Refresh();

                CreepsSoundProvider.PlaySound(SoundType.DailyAwardTake);
                AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.TakeDayAward, dayIndex);

                if (unlockSkinType != SkinType.Undefined)
                {
                    PopupScreensManager.Instance.HidePopup();
                    ScreensManager.Instance.ShowScreen(ScreenType.Packs, new PacksScreenContext(ScreenType.Levels, unlockSkinType));
                }
            }
        }

        /// <summary>
        /// Coins and spins add ItemCount to the player. Packs fetches the locked pack list once,
        /// then unlocks a random element of it up to ItemCount times while it is non-empty. Skins
        /// unlocks the provider's current skin when the count is positive and the skin is defined.
        /// Only the Skins case returns a type other than Undefined.
        /// </summary>
        private SkinType takeAwardItem(DayAwardItem awardItem)
        {
            var unlockedSkinType = SkinType.Undefined;
            var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;

            switch (awardItem.ItemType)
            {
                case DayAwardItemType.Coins:
                    player.Coins += awardItem.ItemCount;
                    break;
                case DayAwardItemType.Spins:
                    player.Roulette.SpinsCount += awardItem.ItemCount;
                    break;
                case DayAwardItemType.Packs:
                    var lockedPacks = SkinHelper.GetLockedPacks();
                    for (int i = 0; i < awardItem.ItemCount; i++)
                    {
                        if (!lockedPacks.IsEmpty())
                        {
                            var packType = RandomHelper.TakeRandomElement(lockedPacks);
                            SkinHelper.UnlockSkinPack(packType);
                        }
                    }
                    break;
                case DayAwardItemType.Skins:
                    if (awardItem.ItemCount > 0)
                    {
                        var skinType = awardSkinProvider.SkinType;
                        if (skinType != SkinType.Undefined)
                        {
                            SkinHelper.UnlockSkin(skinType);
                            unlockedSkinType = skinType;
                        }
                    }
                    break;
            }

            return unlockedSkinType;
        }
    }
}
