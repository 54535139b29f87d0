/*
 * Checkbox bound to the current player's sound flag; the base class sets the icon color and
 * background from it.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;

using UnityEngine;

using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка звука.
    /// </summary>
    public class SoundButton : CreepCheckboxButton
    {
        #region Params

        /// <summary>
        /// состояние.
        /// </summary>
        public override bool State
        {
            get
            {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound;
            }

            set
            {
                // Clicks write only the sound flag; music stays as it was.
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound = value;
            }
        }

        #endregion
    }
}
