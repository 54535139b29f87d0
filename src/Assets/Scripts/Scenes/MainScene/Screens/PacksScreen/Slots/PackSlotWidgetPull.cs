/*
 * Pools pack slot widgets with 35 prepared up front. TakeSlot re-parents the widget and resets its
 * local scale to one and its position to the parent's origin.
 */
using Assets.PriteLor.Scripts.Core.Collections;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.Slots
{
    public class PackSlotWidgetPull : ArgoPoolController<PackSlotWidget>
    {
        public PackSlotWidgetPull() : base(false)
        {

        }

        public override int GetInitialPoolSize()
        {
            return 35;
        }

        public PackSlotWidget TakeSlot(Transform parent)
        {
            PackSlotWidget result = slotsPool.TakeSlot();
            result.transform.parent = parent;
            result.transform.localScale = new Vector3(1, 1, 1);
            result.transform.localPosition = new Vector3(0, 0, 0);

            return result;
        }
    }
}
