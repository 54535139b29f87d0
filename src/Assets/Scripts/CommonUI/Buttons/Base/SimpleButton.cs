/*
 * Handles a click on a widget by running the subclass hook, then the serialized listeners, then a
 * tap animation, then a click sound, in that order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

using Assets.Scripts.CommonUI.AnimatonProviders;
using Assets.Scripts.CommonUI.AnimatonProviders.Impl;

using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Простая кнопка.
    /// </summary>
    public class SimpleButton : ArgoWidget
    {
        #region Serialized fields

        /// <summary>
        /// Анимация нажатия.
        /// </summary>
        [SerializeField]
        private AnimatonProvider clickAnimation;

        /// <summary>
        /// Обработчики клика.
        /// </summary>
        [FormerlySerializedAs("onClick")]
        [SerializeField]
        private Button.ButtonClickedEvent listeners = new Button.ButtonClickedEvent();

        #endregion

        #region Methods

        /// <summary>
        /// Обработка клика.
        /// </summary>
        private void OnClick()
        {
            onClick();

            if (null != listeners)
            {
                listeners.Invoke();
            }

            // With no provider assigned, a SimpleTap is added once and kept in the field; its
            // default FirstInvoke init captures the scale on the first click, so a scale of 1.0
            // animates to 1.05 over 0.15 s and back over 0.05 s.
            if (null == clickAnimation)
                clickAnimation = gameObject.AddComponent<SimpleTap>();

            // The previous scenario is passed in along with a factory for the new one, and the
            // result is kept for the next click.
            animScenario = SyncCode.RunScenarioInstance(animScenario, () => {
                return clickAnimation.GenerateScenario();
            });

            CreepsSoundProvider.PlaySound(SoundType.ButtonClick);
        }

        /// <summary>
        /// Событие при нажатии на кнопку.
        /// </summary>
        protected virtual void onClick()
        {
        }

        #endregion

        private SyncScenario animScenario;
    }
}
