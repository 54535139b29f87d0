/*
 * Checkbox whose state is the current player's god mode flag rather than a private field; the
 * enable and disable animations come from the base class.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonUI.Buttons.Base;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка состояния режим бога.
    /// </summary>
    public class GodModeButton : CheckboxAnimateButton
    {
        #region Params

        /// <summary>
        /// Состояние.
        /// </summary>
        public override bool State
        {
            get
            {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.GodMode;
            }

            set
            {
                // Clicks write the toggled value straight into the player data.
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.GodMode = value;
            }
        }

        #endregion
    }
}
