using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.CriterionHandlers
{
    /// <summary>
    /// Keeps the criterion handlers that are waiting for their criterion. A handler is initialized
    /// when it is added and is dropped on the first frame it reports complete.
    /// </summary>
    public class CriterionHandlerManager : Singleton<CriterionHandlerManager>
    {
        private readonly List<ICriterionHandler> criterionHandlers = new List<ICriterionHandler>();

        protected override void Init(GameObject root)
        {
        }

        public void AddCriterionHandler(ICriterionHandler criterionHandler)
        {
            criterionHandler.Initialization();
            criterionHandlers.Add(criterionHandler);
        }

        private void Update()
        {
            criterionHandlers.RemoveAll(criterionHandler => criterionHandler.IsComplete());
        }
    }
}
