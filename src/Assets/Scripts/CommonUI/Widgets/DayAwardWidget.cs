/*
 * Shows a single day's award. RefreshContent writes the coin count into both labels. RefreshState
 * toggles the locked/unlocked substrates and the taken/not-taken content, and runs the cyclical
 * animation only while the day is Available. Refresh performs the content step first and the state
 * step second.
 */
using Assets.Scripts.Common.Models.PlayerDayAward;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Widgets
{
    public class DayAwardWidget : WidgetsSetuper
    {
        [SerializeField] private GameObject SubstrateLocked;
        [SerializeField] private GameObject SubstrateUnlocked;
        [SerializeField] private GameObject ContentTaken;
        [SerializeField] private GameObject ContentNotTaken;
        [SerializeField] private CyclicalAnimation animation;

        [SerializeField] private UILabel coinsAmountLabel1;
        [SerializeField] private UILabel coinsAmountLabel2;

        public void Refresh(DayAward award, DayAwardWidgetState state)
        {
            RefreshContent(award);
            RefreshState(state);
        }
        public void RefreshContent(DayAward award)
        {
            // Only a coin item is displayed; if the award has no coin item, the labels keep their
            // previous text.
            var coinsItem = getAwardItem(award, DayAwardItemType.Coins);
            if (coinsItem != null)
            {
                var str = string.Format("{0}", coinsItem.ItemCount);
                SetText(coinsAmountLabel1, str);
                SetText(coinsAmountLabel2, str);
            }
        }

        public void RefreshState(DayAwardWidgetState state)
        {
            // Locked shows only the locked substrate and Taken shows only the taken content;
            // Available and Undefined show the unlocked substrate and the not-taken content.
            SetActive(SubstrateLocked, (DayAwardWidgetState.Locked == state));
            SetActive(SubstrateUnlocked, !(DayAwardWidgetState.Locked == state));
            SetActive(ContentTaken, (DayAwardWidgetState.Taken == state));
            SetActive(ContentNotTaken, !(DayAwardWidgetState.Taken == state));

            animation.State = (DayAwardWidgetState.Available == state);
        }

        /// <summary>
        /// Returns the first item of the requested type, or null when there is none.
        /// </summary>
        private DayAwardItem getAwardItem(DayAward award, DayAwardItemType itemType)
        {
            foreach (var item in award.Items)
            {
                if (item.ItemType == itemType)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
