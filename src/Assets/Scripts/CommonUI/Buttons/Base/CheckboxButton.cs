using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Кнопка чекбокс, которая может находиться в двух состояния - включенном и выключенном.
    /// </summary>
    public abstract class CheckboxButton : ArgoWidget
    {
        #region Non-serialized fields

        /// <summary>
        /// Состояние.
        /// </summary>
        private bool state;

        #endregion

        #region Serialized fields

        /// <summary>
        /// Обработчики клика.
        /// </summary>
        [FormerlySerializedAs("onClick")]
        [SerializeField]
        private Button.ButtonClickedEvent listeners = new Button.ButtonClickedEvent();

        #endregion

        #region Params

        /// <summary>
        /// Событие при изменении состояния.
        /// </summary>
        public event Action OnStateChange;

        /// <summary>
        /// Состояние.
        /// </summary>
        public virtual bool State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
                // Every assignment redraws, even when the value does not change.
                Refresh();
            }
        }

        #endregion

        #region UnityMethods

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Awake"/>.
        /// </summary>
        private void Awake()
        {
            onAwake();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Обработка нажатия.
        /// </summary>
        private void OnClick()
        {
            // The hook runs before the toggle, so subclasses see the old State.
            onBeforeClick();
            // The read goes through the virtual property, so subclasses that store state elsewhere
            // are toggled there.
            State = !State;
            // The sound follows the new state: on after enabling, off after disabling.
            CreepsSoundProvider.PlaySound(State ? SoundType.CheckboxOn : SoundType.CheckboxOff);
            if (OnStateChange != null)
            {
                OnStateChange();
            }

            // Code listeners fire first, then the inspector-assigned listeners.
            if (null != listeners)
            {
                listeners.Invoke();
            }
        }

        /// <summary>
        /// Обновить внешний вид.
        /// </summary>
        public abstract void Refresh();

        #region Configurable methods

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Awake"/>.
        /// </summary>
        protected virtual void onAwake()
        {
            Refresh();
        }

        /// <summary>
        /// Событие перед кликом.
        /// </summary>
        protected virtual void onBeforeClick()
        {
        }

        #endregion

        #endregion
    }
}
