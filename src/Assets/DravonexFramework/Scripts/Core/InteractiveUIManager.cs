using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core
{
    /// <summary>
    /// Blocks the UI's input while something runs that must not be interrupted. Blocks nest: the
    /// colliders of the registered IOverlieController are locked by the first BlockUI and
    /// unlocked by the UnblockUI that matches it.
    /// </summary>
    public class InteractiveUIManager : Singleton<InteractiveUIManager>
    {
        private int blocks;

        protected override void Init(GameObject root)
        {
        }

        public void BlockUI()
        {
            blocks++;
            if (blocks == 1)
            {
                IoCContainer.GetInstance<IOverlieController>().LockAllColliders();
            }
        }

        public void UnblockUI()
        {
            blocks--;
            if (blocks == 0)
            {
                IoCContainer.GetInstance<IOverlieController>().UnlockAllColliders();
            }
        }
    }
}
