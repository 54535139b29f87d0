/*
 * Base for controllers that create a list of MonoBehaviour items from a prefab and track which one
 * is current. Init instantiates itemsCount copies under this object and lets the subclass set each
 * one up; subclasses decide how SetCurrent and Scroll move between items. The A and D keys step
 * backward and forward through ScrollToNext.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using UnityEngine;

public abstract class ItemsScrollController<T> : MonoBehaviour where T : MonoBehaviour
{
    public T Prefab;

    protected List<T> items;
    protected int currentIndex;

    public Action<bool> OnCentered;
    public Action OnScrollStarted;

    protected abstract int itemsCount { get; }

    protected abstract void initializeItem(int number, T item);

    public abstract void SetCurrent(int index, bool animated);

    public abstract void Scroll(int index);

    public int CurrentIndex
    {
        get
        {
            return currentIndex;
        }
        set
        {
            // The value is clamped to the valid range first, so with 5 items setting 7 selects
            // index 4 and setting -2 selects 0.
            SetCurrent(Mathf.Clamp(value, 0, items.Count - 1), false);
        }
    }

    public T CurrentItem {
        get {
            return items[currentIndex];
        }
        protected set {
            // A value that is not in the list is ignored and leaves the current item unchanged.
            int index = items.IndexOf(value);
            if (index >= 0)
                SetCurrent(index, false);
        }
    }

    public List<T> Items { get { return items; } }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            ScrollToNext(false);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            ScrollToNext(true);
        }
    }

    public virtual void Init()
    {
        items = new List<T>();
        for (int i = 0; i < itemsCount; i++)
        {
            var item = PrefabHelper.Instantiate<T>(Prefab, gameObject, true);
            // items.Count equals i before the add, so the i-th copy's name gets the suffix i.
            item.gameObject.name += items.Count;
            initializeItem(i, item);
            items.Add(item);
        }
    }

    public void ScrollToNext(bool right)
    {
        // right moves to the previous index; the clamp keeps the first and last items in place, so
        // from index 0 a right step stays at 0.
        Scroll(Mathf.Clamp(currentIndex + (right ? -1 : 1), 0, items.Count - 1));
    }
}
