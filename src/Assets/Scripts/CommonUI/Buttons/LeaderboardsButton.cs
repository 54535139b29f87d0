using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка таблицы лидеров.
    /// </summary>
    public class LeaderboardsButton : SimpleButton
    {
        /// <summary>
        /// Событие при нажатии на кнопку.
        /// </summary>
        protected override void onClick()
        {
            // Showing leaderboards is entirely left to the social manager.
            Singleton<CreepSocialManager>.Instance.ShowLeaderboards();
        }
    }
}
