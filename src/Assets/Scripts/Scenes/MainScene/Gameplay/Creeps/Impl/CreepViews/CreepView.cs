/*
 * Base creep view: it reports the Normal view type and ignores the context passed to Refresh,
 * while subclasses override both.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews
{
    public class CreepView : MonoBehaviour
    {
        public virtual CreepViewType ViewType { get { return CreepViewType.Normal; } }

        public virtual void Refresh(object context)
        {

        }
    }
}
