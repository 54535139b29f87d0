using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using UnityEngine;

namespace Assets.Scripts.CommonUI.Widgets
{
    /// <summary>
    /// Базовый класс для цикличной анимации.
    /// </summary>
    public abstract class CyclicalAnimation : MonoBehaviour
    {
        /// <summary>
        /// Включить при старте.
        /// </summary>
        [SerializeField]
        private bool setActiveOnAwake = true;

        /// <summary>
        /// Сценарий анимации.
        /// </summary>
        protected SyncScenario animationScenario;

        /// <summary>
        /// Состояние активности.
        /// </summary>
        private bool state;

        /// <summary>
        /// Состояние активности.
        /// </summary>
        public bool State
        {
            get
            {
                return state;
            }

            set
            {
                // Setting the same value again does nothing, so the start or stop animation does
                // not restart.
                if (state != value)
                {
                    // The new scenario replaces the running one. Starting interrupts a stop, and
                    // stopping interrupts an iteration.
                    animationScenario = value
                                            ? SyncCode.RunScenarioInstance(
                                                animationScenario,
                                                generateStartAnimScenario)
                                            : SyncCode.RunScenarioInstance(
                                                animationScenario,
                                                generateStopAnimScenario);

                    // The state changes after the scenario is launched, so Update starts iterating
                    // only on the next frame.
                    state = value;
                }
            }
        }

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Awake"/>.
        /// </summary>
        private void Awake()
        {
            // This uses the setter, so the start animation plays rather than just the flag being
            // set.
            if (setActiveOnAwake) State = true;
        }

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Update"/>.
        /// </summary>
        private void Update()
        {
            // A new iteration begins only after the current scenario has finished. While the start
            // animation runs, the loop waits.
            if (State)
                if (null == animationScenario || animationScenario.IsComplete())
                    animationScenario =
                        SyncCode.RunScenarioInstance(animationScenario, generateIterationAnimScenario);
        }

        /// <summary>
        /// Сгенерировать анимацию старта.
        /// </summary>
        /// <returns>Сценарий анимауии.</returns>
        protected virtual SyncScenario generateStartAnimScenario()
        {
            // By default there is no start animation. Update then begins iterating right away.
            return null;
        }

        /// <summary>
        /// Сгенериовать анимацию цикла.
        /// </summary>
        /// <returns>Сценарий анимации.</returns>
        protected abstract SyncScenario generateIterationAnimScenario();

        /// <summary>
        /// Сгенерировать анимацию остановки.
        /// </summary>
        /// <returns>Сценарий анимауии.</returns>
        protected virtual SyncScenario generateStopAnimScenario()
        {
            // By default there is no stop animation. The content stays where the last iteration
            // left it.
            return null;
        }
    }
}
