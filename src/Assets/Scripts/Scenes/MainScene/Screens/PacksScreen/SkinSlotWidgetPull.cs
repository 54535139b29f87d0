/*
 * Pools skin slot widgets with 35 prepared up front. Each taken slot gets a UIDragScrollView,
 * added only once, so dragging over a slot scrolls the shared scroll view. TakeSlot re-parents the
 * slot and resets its transform.
 */
using Assets.PriteLor.Scripts.Core.Collections;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
    public class SkinSlotWidgetPull : ArgoPoolController<SkinSlotWidget>
    {
        [SerializeField]
        private UIScrollView scrollView;

        public SkinSlotWidgetPull() : base(false)
        {
            
        }

        public override int GetInitialPoolSize()
        {
            return 35;
        }

        protected override void onAfterTake(SkinSlotWidget slot)
        {
            if(null==slot.GetComponent<UIDragScrollView>())
            slot.gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;
        }

        public SkinSlotWidget TakeSlot(Transform parent)
        {
            SkinSlotWidget result = slotsPool.TakeSlot();
            // Setting transform.parent keeps world placement, so local scale and position are
            // reset to sit at the parent's origin at unit scale.
            result.transform.parent = parent;
            result.transform.localScale = new Vector3(1, 1, 1);
            result.transform.localPosition = new Vector3(0, 0, 0);

            return result;
        }

    }
}
