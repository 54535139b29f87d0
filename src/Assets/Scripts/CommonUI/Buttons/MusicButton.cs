/*
 * Checkbox bound to the current player's music flag; the base class sets the icon color and
 * background from it.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;

using UnityEngine;

using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка музыки.
    /// </summary>
    public class MusicButton : CreepCheckboxButton
    {
        #region Params

        /// <summary>
        /// Состояние.
        /// </summary>
        public override bool State
        {
            get
            {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Music;
            }

            set
            {
                // Clicks write the toggled value into the player data and leave the sound flag as
                // it is.
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Music = value;
            }
        }

        #endregion
    }
}
