using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Scripts.CommonUI.AnimatonProviders;

using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Кнопка checkbox с анимацией действия.
    /// </summary>
    public class CheckboxAnimateButton : CheckboxButton
    {
        #region Serialized fields

        /// <summary>
        /// Анимация включения.
        /// </summary>
        [SerializeField]
        private AnimatonProvider enableAnimation;

        /// <summary>
        /// Аниамция выключения.
        /// </summary>
        [SerializeField]
        private AnimatonProvider disableAnimation;

        #endregion

        #region Non-serialized fields

        /// <summary>
        /// Сценарий анимации.
        /// </summary>
        private SyncScenario animScenario;

        #endregion

        /// <summary>
        /// Обновить состояние.
        /// </summary>
        public override void Refresh()
        {
            // The scenario is rebuilt on each Refresh. Both providers must be assigned, or the one
            // chosen by State fails.
            animScenario = SyncCode.RunScenarioInstance
                (animScenario, () => State ? enableAnimation.GenerateScenario() : disableAnimation.GenerateScenario());
        }
    }
}
