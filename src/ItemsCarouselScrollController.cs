/*
 * Carousel version of the items scroll controller: the item closest to the carousel centre is
 * scaled up to maxScale, and the one before it is scaled back to normalScale. Init resets every
 * item to normalScale and subscribes to drag, momentum, centring and finish events; each of these
 * calls changeCentered, which picks the closest item and raises OnCentered. scaleScenarioItems
 * runs parallel to Items, holding one scale scenario per index, so any running scale on an item
 * can be stopped before a new one starts.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.DravonexMath;
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators;
using UnityEngine;

public abstract class ItemsCarouselScrollController<T> : ItemsScrollController<T> where T : MonoBehaviour
{
    public Carousel.AbstractCarousel Carousel;
    public Carousel.InertialMotor InertialMotor;

    public Carousel.CarouselCenterOnChild CenterOnChild;
    [SerializeField] private Vector3 normalScale = Vector3.one * 100f;
    [SerializeField] private Vector3 maxScale = Vector3.one * 150f;
    [SerializeField] private float scaleInTime = 0.5f;
    [SerializeField] private float scaleOutTime = 0.5f;
    [SerializeField] private SimulateFunctionProvider scaleInFunction;
    [SerializeField] private SimulateFunctionProvider scaleOutFunction;
    [ChooseFromRegisteredList(typeof(UISounds))]
    [SerializeField]
    private string soundOnChange;
    private Transform lastCentered;

    /// <summary>
    /// Holds one entry per item, with the same indexes as Items; null means no scale scenario has
    /// been started for that item.
    /// </summary>
    private List<ISyncScenarioItem> scaleScenarioItems = new List<ISyncScenarioItem>();

    public override void Init()
    {
        base.Init();

        scaleScenarioItems.Clear();
        // The parallel list is filled with nulls here, so it must be rebuilt whenever Items
        // changes before CurrentIndex can index into it.
        for (int i = 0; i < Items.Count; i++)
        {
            Items[i].transform.localScale = normalScale;
            scaleScenarioItems.Add(null);
        }

        // The carousel is initialised and sorted only after the items are created and scaled, so
        // it works with the final item set.
        Carousel.Init(true);

        Carousel.Sort();

        InertialMotor.OnDragStarted += OnDragStarted;
        InertialMotor.OnMomentumMove += () => changeCentered(false);

        CenterOnChild.onCenter += OnCenter;
        CenterOnChild.onFinished += OnFinished;
    }

    /// <summary>
    /// Stops every running scale scenario and snaps all items to normalScale without animating.
    /// </summary>
    public void RefreshAll()
    {
        for (int i = 0; i < Items.Count; i++)
        {
            if (scaleScenarioItems[i] != null)
            {
                scaleScenarioItems[i].Stop();
            }
            scaleScenarioItems[i] = null;
            Items[i].transform.localScale = normalScale;
        }
    }

    private void OnDragStarted()
    {
        if (OnScrollStarted != null)
            OnScrollStarted();
    }

    private void OnCenter(GameObject centeredObject)
    {
        changeCentered(true);
    }

    /// <summary>
    /// Always acts on the item at CurrentIndex, so callers scale the old item out before changing
    /// the index and scale the new one in afterwards.
    /// </summary>
    private void setNewScenarioForCurrentItem(Vector3 scale, float scaleTime, Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions.ISimulateFunction simulateFunction)
    {
        if (scaleScenarioItems[CurrentIndex] != null)
        {
            scaleScenarioItems[CurrentIndex].Stop();
        }

        scaleScenarioItems[CurrentIndex] =
                new SyncScenario(new ScaleTween(CurrentItem.gameObject, scale, scaleTime, simulateFunction));
        scaleScenarioItems[CurrentIndex].Play();
    }

    private void OnFinished()
    {
        // Finishing without a centred object is ignored.
        if (CenterOnChild.CenteredObject == null)
        {
            return;
        }
        CurrentItem = CenterOnChild.CenteredObject.GetComponent<T>();
        changeCentered(true);
    }

    /// <summary>
    /// While the user drags, the closest item is rechecked every frame, so the scaling follows the
    /// finger before any snap.
    /// </summary>
    private void Update()
    {
        if (InertialMotor.IsDragging)
        {
            changeCentered(false);
        }
    }

    private void changeCentered(bool finished) 
    {
        int index = Carousel.GetClosestToCenterIndex(Vector3.zero);
        var centerItem = Items[index];

        // The same item is still closest, so no scaling or sound runs; OnCentered(true) is raised
        // only once centring has finished.
        if (lastCentered != null && lastCentered.gameObject == centerItem.gameObject)
        {
            if (finished && OnCentered != null)
            {
                OnCentered(true);
            }
            return;
        }
        setNewScenarioForCurrentItem(normalScale, scaleOutTime, scaleOutFunction.SimulateFunction);
        lastCentered = centerItem.transform;
        CurrentItem = centerItem;
        setNewScenarioForCurrentItem(maxScale, scaleInTime, scaleInFunction.SimulateFunction);

        UIAudioPlayer.Instance.PlaySound(soundOnChange);

        if (OnCentered != null)
        {
            OnCentered(finished);
        }
    }

    /// <summary>
    /// Scales the old item out only when the index changes; the new current item is scaled up
    /// whether or not the carousel animates to it.
    /// </summary>
    public override void SetCurrent(int index, bool animated)
    {
        if (index != currentIndex)
        {
            setNewScenarioForCurrentItem(normalScale, scaleOutTime, scaleOutFunction.SimulateFunction);
        }
        currentIndex = index;

        if (animated)
        {
            CenterOnChild.CenterOn(CurrentItem.gameObject);
        }

        setNewScenarioForCurrentItem(maxScale, scaleInTime, scaleInFunction.SimulateFunction);
    }

    /// <summary>
    /// Only the scale-out happens here; the scale-up and sound come later, when CenterOnChild
    /// reports the centring and changeCentered runs.
    /// </summary>
    public override void Scroll(int index)
    {
        if (index != currentIndex)
        {
            setNewScenarioForCurrentItem(normalScale, scaleOutTime, scaleOutFunction.SimulateFunction);
        }
        currentIndex = index;
        CenterOnChild.CenterOn(CurrentItem.gameObject);
    }
}
