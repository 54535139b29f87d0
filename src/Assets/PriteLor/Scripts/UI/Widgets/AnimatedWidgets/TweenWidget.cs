/*
 * Base for inspector-configured tweens: a subclass supplies the start value and the tween item,
 * both driven by the serialized functionData. Play snaps to the start value, plays the item, and
 * hands it to WaitOperations on this component.
 */
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;

namespace Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets
{
    public abstract class TweenWidget : MonoBehaviour
    {
        [SerializeField]
        protected BoundedFloatFunction functionData;

        public abstract void SetStartValue();

        public abstract ISyncScenarioItem GetScenarioItem();


        [ContextMenu("Play")]

        public void Play()
        {
            // Setting the start value first means every Play begins from the same state, whatever
            // the previous run left behind.
            SetStartValue();
            this.WaitOperations(GetScenarioItem().PlayAndReturnSelf());
        }
    }
}
