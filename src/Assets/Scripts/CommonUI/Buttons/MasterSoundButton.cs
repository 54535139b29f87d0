/*
 * Checkbox that switches the current player's sound and music together.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;

using UnityEngine;

using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Мастер звуковая кнопка.
    /// </summary>
    public class MasterSoundButton : CreepCheckboxButton
    {
        #region Params

        /// <summary>
        /// Состояние.
        /// </summary>
        public override bool State
        {
            get
            {
                // Only the sound flag is read, so if music was set on its own, the shown state
                // follows sound.
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound;
            }

            set
            {
                // One write sets both flags to the same value.
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound  = value;
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Music = value;
            }
        }

        #endregion
    }
}
