using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using UnityEngine;

using Assets.Scripts.CommonUI.AnimatonProviders;
using Assets.Scripts.CommonUI.AnimatonProviders.Impl;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Базовая кнопка checkbox с анимацией.
    /// </summary>
    public class CreepCheckboxButton : CheckboxButton
    {
        #region Serialized fields

        /// <summary>
        /// Иконка кнопки.
        /// </summary>
        [SerializeField]
        private UISprite icon;

        /// <summary>
        /// Фон кнопки.
        /// </summary>
        [SerializeField]
        private GameObject background;

        /// <summary>
        /// Цвет иконки, в состоянии включения.
        /// </summary>
        [SerializeField]
        private Color iconOnColor = Color.white;

        /// <summary>
        /// Цвет иконки, в состоянии выключения.
        /// </summary>
        [SerializeField]
        private Color iconOffColor = Color.white;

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
            // An existing SimpleTap is reused, so only one tap provider is ever on the object.
            clickAnimation = gameObject.GetComponent<SimpleTap>() ??
                             gameObject.AddComponent<SimpleTap>();

            // Refresh is called directly because this override replaces the base onAwake.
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
            // Both visuals are optional. A missing one is simply skipped.
            if (null != icon)
            {
                icon.color = State ? iconOnColor : iconOffColor;
            }

            if (null != background)
            {
                background.SetActive(State);
            }
        }
    }
}
