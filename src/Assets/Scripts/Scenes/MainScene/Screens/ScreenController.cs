/*
 * Base class for a screen built from ViewContent parts. Initialize leaves every content active but
 * hidden. The show scenario fires the BeforeShowScreen advice, calls onBeforeShow and then runs
 * all content show scenarios as one composite step. The hide scenario runs in the reverse order:
 * the content hides, then onAfterHide, then the AfterHideScreen advice. Subclasses supply
 * ScreenType and may override the hooks, the context and the scenarios.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    public abstract class ScreenController : MonoBehaviour, IScreenController
    {
        [SerializeField]
        private List<ViewContent> contents = new List<ViewContent>();

        public abstract ScreenType ScreenType { get; }

        /// <summary>
        /// The base returns null; subclasses expose the context they were shown with.
        /// </summary>
        public virtual object ScreenContext
        {
            get
            {
                return null;
            }
        }

        public virtual void Initialize()
        {
            foreach (ViewContent content in this.contents)
            {
                // Each content is activated and then put into its hidden state, so every screen
                // starts hidden but active.
                content.gameObject.SetActive(true);
                content.Hide();
            }
        }

        /// <summary>
        /// The base ignores context; addToStack only reaches onBeforeShow.
        /// </summary>
        public virtual SyncScenario GenerateShowScenario(object context = null, bool addToStack = false)
        {
            List<ISyncScenarioItem> contentsScenario = new List<ISyncScenarioItem>();

            foreach (var content in this.contents)
            {
                contentsScenario.Add(content.GenerateShowScenario());
            }

            return new SyncScenario(
                new ActionScenarioItem(() => AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.BeforeShowScreen, this.ScreenType)),
                new ActionScenarioItem(() => this.onBeforeShow(addToStack)),
                new CompositeItem(contentsScenario));
        }

        public virtual SyncScenario GenerateHideScenario(bool removeFromStack = false)
        {
            List<ISyncScenarioItem> contentsScenario = new List<ISyncScenarioItem>();

            foreach (ViewContent content in this
                .contents)
            {
                contentsScenario.Add(content.GenerateHideScenario());
            }

            // The contents are hidden first, so onAfterHide and AfterHideScreen run only after the
            // composite step is done.
            return new SyncScenario(
                new CompositeItem(contentsScenario),
                new ActionScenarioItem(() => this.onAfterHide(removeFromStack)),
                new ActionScenarioItem(() => AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.AfterHideScreen, this.ScreenType)));
        }

        protected virtual void onBeforeShow(bool addToStack)
        {
        }

        protected virtual void onAfterHide(bool removeFromStack)
        {
        }
    }
}
