using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using UnityEngine;

using Assets.Scripts.CommonUI.AnimatonProviders;
using Assets.Scripts.CommonUI.AnimatonProviders.Impl;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Базовая кнопка radio.
    /// </summary>
    public class CreepRadioButton : RadioButton
    {
        #region Serialized fields

        /// <summary>
        /// Маркер выбранного состояния кнопки.
        /// </summary>
        [SerializeField]
        private GameObject selectMarker;

        #endregion

        #region Non-serialized fields

        /// <summary>
        /// Анимация нажатия.
        /// </summary>
        private AnimatonProvider clickAnimation;

        /// <summary>
        /// Сценарий анимации.
        /// </summary>
        private SyncScenario animScenario;

        #endregion

        #region Configurable methdos

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Awake"/>.
        /// </summary>
        protected override void onAwake()
        {
            // An existing SimpleTap is reused instead of adding a second one.
            clickAnimation = gameObject.GetComponent<SimpleTap>() ??
                             gameObject.AddComponent<SimpleTap>();

            Refresh();
        }

        /// <summary>
        /// Событие перед нажатием.
        /// </summary>
        protected override void onBeforeClick()
        {
            // The tap animation starts before the state flips.
            animScenario = SyncCode.RunScenarioInstance(animScenario, () => clickAnimation.GenerateScenario());
        }

        #endregion

        /// <summary>
        /// Обновить состояние.
        /// </summary>
        public override void Refresh()
        {
            // The marker is optional. Without it, Refresh does nothing.
            if (null != selectMarker)
            {
                selectMarker.SetActive(State);
            }
        }
    }
}
