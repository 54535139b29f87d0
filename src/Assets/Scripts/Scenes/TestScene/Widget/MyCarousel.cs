/*
 * Lays items in a row spaced by offset inside this transform, which a motor moves as the user
 * drags. While motor or recenter movement runs, Update finds the item nearest centerPoint. It
 * reports selection changes through onChangeSelectedItem and hands each item a CarouselItemState.
 * When movement stops, a 0.2 s tween moves the container so the nearest item sits at the
 * container's parent origin. Subclasses react through the protected hooks.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.Scenes.TestScene.Widget.Core;
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget
{
    /// <summary>
    /// Per-item view state: whether the item is selected, plus two distances measured in item
    /// spacings along x.
    /// </summary>
    public class CarouselItemState
    {
        public bool Sellected;
        public float CenterFactor;
        public float SelectFactor;
    }

    public abstract class MyCarousel<TItem> : MonoBehaviour, IMotorMoveable
        where TItem:MonoBehaviour
    {
        [SerializeField]
        private Vector3 centerPoint = Vector3.zero;
        [SerializeField]
        private Vector3 offset = new Vector3(150,0,0);
        protected List<TItem> items = new List<TItem>();
        private Vector3 startBound;
        private Vector3 endBound;
        private Vector3 sumDistanse;

        /// <summary>
        /// -1 means no selection yet, so the first state update always reports a change.
        /// </summary>
        private int selectedIndex = -1;

        public Transform ContainerTransform {get { return transform; }}

        private void Start()
        {
        }

        private void Update()
        {
            // States are recomputed only while something moves the container.
            if(MotorMoving || RecenterMoving)
            {
                ActualizeItemsStates();
            }
        }

        private SyncScenario recenterScenario;
        public bool RecenterMoving
        {
            get { return recenterScenario != null && !recenterScenario.IsComplete(); }
        }

        public bool MotorMoving { get; protected set; }

        public void OnDragStarted()
        {
            MotorMoving = true;
            // A new drag stops any recenter tween so the two don't move the container at once.
            if(recenterScenario != null)
            {
                recenterScenario.Stop();
            }
            onDragStarted();
        }

        public void OnDragFinished()
        {
            onDragFinished();
        }

        public void OnMomentumMove()
        {
            onMomentumMove();
        }

        public void OnStoppedMoving()
        {
            MotorMoving = false;

            int closestIndex = GetClosestToCenterIndex(ContainerTransform.localPosition);
            TItem closestObject = GetObjectByIndex(closestIndex);


            // Moving the container to the negative of the item's local position puts that item at
            // the parent origin; an item at (300,0,0) sends the container to (-300,0,0).
            recenterScenario = recenterScenario.RunScenarioInstance(
                () =>
                new SyncScenario(new MoveTween(ContainerTransform,
                                               -closestObject.transform.localPosition, 0.2F)));

            onStoppedMoving();
        }

        protected virtual void onChangeSelectedItem(TItem item, int previousIndex, int selectedIndex)
        {
        }

        protected virtual void onDragStarted() { }
        protected virtual void onDragFinished() { }
        protected virtual void onMomentumMove() { }
        protected virtual void onStoppedMoving(){}
        #region Baned Functional
        public void Init(List<TItem> items)
        {
            this.items = items;
            // Resetting the index makes the following state update report the selection for the
            // new list.
            selectedIndex = -1;
            AliginItems();

            ActualizeItemsStates();
        }

        public void MoveToIndex(int index)
        {
            if(items.IsValidIndex(index))
            {
                TItem targetObject = GetObjectByIndex(index);
                
                // Jumps at once, with no tween.
                ContainerTransform.localPosition = -targetObject.transform.localPosition;

                ActualizeItemsStates();

                onChangeSelectedItem(targetObject, selectedIndex, index);
                selectedIndex = index;
            }
        }

        public void MoveAbsolute(Vector3 offset)
        {
            transform.position += offset;
        }

        public void AliginItems()
        {
            for(int i = 0; i < items.Count; i++)
            {
                // With offset (150,0,0), item 2 lands at (300,0,0).
                items[i].transform.localPosition = (i*offset);
            }

            // Needs at least one item, because items[0] throws on an empty list. With 4 items and
            // offset 150 along x, sumDistanse is 450, startBound is 150 and endBound is -600.
            sumDistanse = (items.Count-1)*offset;
            startBound = items[0].transform.localPosition+offset;
            endBound = items[0].transform.localPosition-sumDistanse-offset;
        }

        public void ActualizeItemsStates()
        {
            // This local shadows the field, and the field is updated only when the two differ.
            int selectedIndex = GetClosestToCenterIndex(ContainerTransform.localPosition);
            TItem targetObj = items[selectedIndex];
            if (this.selectedIndex != selectedIndex)
            {
                onChangeSelectedItem(targetObj, this.selectedIndex, selectedIndex);
                this.selectedIndex = selectedIndex;
            }

            // Selected item's x in the container's parent space.
            float targetX = targetObj.transform.localPosition.x + ContainerTransform.transform.localPosition.x;

            for (int i = 0; i < items.Count; i++)
            {
                if(items.IsValidIndex(i))
                {
                    TItem item = items[i];
                    // The item's own x goes in as targetX, the selected item's x as selectedX, and
                    // the parent-space x as centerOffsetX.
                    CarouselItemState state = getTargetItemState(i, selectedIndex, item.transform.localPosition.x, targetObj.transform.localPosition.x, targetX);
                    actualizeItemState(item, state);
                }
            }
        }

        public int GetClosestToCenterIndex(Vector3 centerOffset)
        {
            // The centerOffset argument is not read; the container's current local position is
            // used instead.
            Vector3 fromStart = centerPoint - ContainerTransform.localPosition;
            // If the container has moved past the first item, against the offset direction, the
            // first item wins.
            if(Vector3.Dot(offset, fromStart) < 0)
                return 0;

            // The full vector length is divided by the spacing, so off-axis movement also counts.
            // Container at (-320,0,0) with spacing 150 gives 2.13, rounded to 2.
            float distance = fromStart.magnitude / offset.magnitude;

            // The result is clamped into the list. Container at -900 with 3 items gives 6, clamped
            // to 2.
            return Mathf.Clamp(Mathf.RoundToInt(distance),0, items.Count-1);
        }

        public virtual TItem GetObjectByIndex(int index)
        {
            return items.IsValidIndex(index) ? items[index] : null;
        }

        private CarouselItemState getTargetItemState(int targetIndex, int selectedIndex, float targetX, float selectedX, float centerOffsetX)
        {
            // Offset 150, item at 300, selected at 150 and centerOffsetX 10 give |150-300-10| =
            // 160, so SelectFactor is about 1.07 and CenterFactor about 0.067. An offset.x of zero
            // makes both factors infinite or NaN.
            float deltaSelected = Mathf.Abs(selectedX-targetX-centerOffsetX);

            return new CarouselItemState()
                {
                    Sellected = targetIndex == selectedIndex,
                    CenterFactor = centerOffsetX / offset.x,
                    SelectFactor = deltaSelected / offset.x,
                };
        }

        protected virtual void actualizeItemState(TItem targetItem, CarouselItemState targetItemState)
        {
        }
        #endregion
    }
}
