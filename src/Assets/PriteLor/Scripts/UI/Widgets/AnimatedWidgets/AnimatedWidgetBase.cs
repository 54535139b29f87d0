/*
 * Base for widgets that run one SyncScenario at a time and can fall back to a default animation
 * supplied by the subclass. Animate interrupts any running scenario and replaces it. When a
 * scenario stops without being forced, the stop callback starts the default animation again, so
 * the default repeats for as long as IsAnimateDefault is true and the object is active in the
 * hierarchy. Enabling the object stops the current scenario and restarts the default.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;

namespace Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets
{
    public abstract class AnimatedWidgetBase : MonoBehaviour
    {
        private bool isAnimateDefault;
        /// <summary>
        /// True while the running scenario is the default one; Animate clears it and AnimateDefault
        /// sets it afterwards.
        /// </summary>
        private bool isCurrentAnumationDefault;
        protected SyncScenario currentScenario;

        public bool IsAnimateDefault
        {
            get
            {
                return isAnimateDefault;
            }
            set
            {
                // Returns early only when the value is unchanged and the default is already
                // running; otherwise a true value starts the default only if nothing is running,
                // and a false value stops the running scenario only if it is the default.
                if (isAnimateDefault == value && isCurrentAnumationDefault)
                {
                    return;
                }
                isAnimateDefault = value;
                if (value)
                {
                    if (currentScenario == null)
                    {
                        AnimateDefault();
                    }
                }
                else
                {
                    if (isCurrentAnumationDefault && currentScenario != null)
                    {
                        currentScenario.Stop();
                    }
                }
            }
        }

        protected abstract IList<ISyncScenarioItem> GetDefaultScenarioItems();

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnEnable()
        {
            if (currentScenario != null)
            {
                currentScenario.Stop();
            }

            AnimateDefault();
        }

        protected SyncScenario Animate(params ISyncScenarioItem[] scenarioItems)
        {
            return Animate((IList<ISyncScenarioItem>)scenarioItems);
        }

        protected virtual SyncScenario Animate(IList<ISyncScenarioItem> scenarioItems)
        {
            // A null or empty list returns null and leaves the current scenario and flags as they
            // were.
            if (scenarioItems == null || scenarioItems.Count == 0)
            {
                return null;
            }
            isCurrentAnumationDefault = false;
            if (currentScenario != null)
            {
                currentScenario.Interrupt();
            }
            var scenario = currentScenario = new SyncScenario(scenarioItems, onStoped);
            
            scenario.Play();
            return scenario;
        }

        private void onStoped(SyncScenario scenario, bool force)
        {
            // Callbacks from scenarios that have already been replaced are ignored, so an
            // interrupted scenario cannot clear the new one.
            if (scenario == currentScenario)
            {
                currentScenario = null;
            }
            else
            {
                return;
            }
            // A natural end restarts the default animation, which is what makes it loop; a forced
            // stop leaves the widget idle.
            if (!force)
            {
                AnimateDefault();
            }
        }

        protected void AnimateDefault()
        {
            if (!isAnimateDefault || !gameObject.activeInHierarchy)
            {
                return;
            }
            // Animate clears isCurrentAnumationDefault, so the flag is set only after the call
            // returns.
            Animate(GetDefaultScenarioItems());
            isCurrentAnumationDefault = true;
        }
    }
}
