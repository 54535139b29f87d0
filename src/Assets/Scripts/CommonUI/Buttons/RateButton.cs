using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка для рейтинга.
    /// </summary>
    public class RateButton : SimpleButton
    {
        /// <summary>
        /// Событие при нажатии на кнопку.
        /// </summary>
        protected override void onClick()
        {
            // Rating is entirely left to the social manager.
            Singleton<CreepSocialManager>.Instance.Rate();
        }
    }
}
