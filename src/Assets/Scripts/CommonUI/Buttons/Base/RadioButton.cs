using System;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Кнопка, у которой может быть включенное и выключенное состояние.
    /// </summary>
    public abstract class RadioButton : ArgoWidget
    {
        #region Non-serialized fields

        /// <summary>
        /// Состояние.
        /// </summary>
        private bool state;

        #endregion

        #region Params

        /// <summary>
        /// Событие при нажатии.
        /// </summary>
        public event Action OnButtonClick;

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
                // Every assignment redraws.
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
            // This hook sees the state from before the toggle.
            onBeforeClick();
            // A click always flips the state. A group may then overwrite it through its own State
            // assignment.
            State = !State;
            if (OnButtonClick != null)
            {
                OnButtonClick();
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
