using System.Collections.Generic;

using Assets.PriteLor.Scripts.Core.Helpers;

using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons.Base
{
    /// <summary>
    /// Группа кнопок radio.
    /// </summary>
    public class RadioButtonGroup : MonoBehaviour
    {
        #region Serialized fields

        /// <summary>
        /// Список кнопок.
        /// </summary>
        [SerializeField]
        private List<RadioButton> buttons;

        #endregion

        #region Params

        /// <summary>
        /// Выбранный индекс.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }

            set
            {
                // Setting the index before Init (for example, from code) wires the button handlers
                // first.
                if (!initialized) Init();
                // This hook runs for every attempt, including invalid indices and unchanged ones.
                onBeforeTryChange(value);

                // An out-of-range index is ignored, and for the current index onChange does not
                // fire. The index starts at -1, so nothing is selected until the first valid set.
                if (ListHelper.IsValidIndex(buttons, value))
                {
                    var changed = selectedIndex != value;
                    selectedIndex = value;

                    // Each button is assigned a state, so exactly one ends up on. This also
                    // reverses the self-toggle a clicked button has already done.
                    for (var i = 0; i < buttons.Count; i++)
                    {
                        buttons[i].State = i == selectedIndex;
                    }

                    if (changed) onChange();
                }
            }
        }

        #endregion

        #region Non-serialized fields

        /// <summary>
        /// Инициализирована ли группа.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Выбранный индекс.
        /// </summary>
        private int selectedIndex = -1;

        #endregion

        #region Methods

        /// <summary>
        /// Событие перед попыткой изменить текущий индекс.
        /// </summary>
        /// <param name="index">Индекс.</param>
        protected virtual void onBeforeTryChange(int index)
        {
        }

        /// <summary>
        /// Событие при изменении выбранного индекса.
        /// </summary>
        protected virtual void onChange()
        {
        }

        /// <summary>
        /// Обработчик инициализации.
        /// </summary>
        protected virtual void onInit()
        {
        }

        /// <summary>
        /// Обработка события нажатия кнопки.
        /// </summary>
        /// <param name="index">Индекс кнопки.</param>
        private void onButtonClick(int index)
        {
            SelectedIndex = index;
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        public void Init()
        {
            // The initialized flag keeps handlers from being added twice.
            if (initialized)
            {
                return;
            }

            initialized = true;
            for (var i = 0; i < buttons.Count; i++)
            {
                // The index is copied into a local so each lambda holds its own index rather than
                // the shared loop variable.
                var index = i;
                buttons[i].OnButtonClick += () => onButtonClick(index);
            }

            onInit();
        }

        #endregion
    }
}
