/*
 * Creep controller for coin creeps that holds several alternative views and shows only the one
 * matching the current view type, remembering that type and its context. Resetting returns it to
 * the Normal view with no context.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Creeps.Impl
{
    public class CoinCreepController : Creep, IFriendlyCreep
    {
        [SerializeField]
        private CreepType creepType;

        public override CreepType CreepType { get { return creepType; } }

        [SerializeField]
        private List<CreepView> views;

        public CreepViewType ViewType { get; private set; }
        public object ViewContext { get; private set; }

        void Awake()
        {
            ViewType = CreepViewType.Normal;
        }

        public void SetViewType(CreepViewType viewType, object viewContext)
        {
            // Each view whose type matches is refreshed before it is switched on. If several
            // match, all are shown; if none match, every view is hidden.
            foreach (var view in views)
            {
                if (view.ViewType == viewType)
                {
                    view.Refresh(viewContext);
                }

                view.gameObject.SetActive(view.ViewType == viewType);
            }

            ViewType = viewType;
            ViewContext = viewContext;
        }

        public override void resetCreep()
        {
            SetViewType(CreepViewType.Normal, null);
        }
    }
}
