using UnityEngine;

using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка, нажав на которую меняешь на другой язык.
    /// </summary>
    public class LanguageButton : SimpleButton
    {
        #region Serialized fields

        /// <summary>
        /// Текст кнопки.
        /// </summary>
        [SerializeField]
        private UILabel label;

        #endregion
    }
}
