/*
 * Keeps a fixed copy of a sequence together with a cursor that wraps around. The cursor starts at
 * the last index, so the first GetNext returns item 0; equality and the hash depend on the items
 * only, not on the cursor.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Helpers;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Collections
{
    public class FixatedCollection<T>
    {
        protected readonly List<T> Items;
        protected int currentIndex;

        public FixatedCollection(IEnumerable<T> items)
        {
            Items = new List<T>(items);
            // With 3 items the cursor starts at 2 and GetNext moves it to 0; with no items it is
            // -1, and Current throws ArgumentOutOfRangeException.
            currentIndex = Items.Count - 1;
        }

        public int CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                // Negative values become 0, and out-of-range values reset to 0 without taking a
                // modulo: with Count 3, setting 5 gives 0 and setting -2 gives 0.
                currentIndex = Mathf.Max(value, 0);
                if (currentIndex >= Items.Count)
                {
                    currentIndex = 0;
                }
            }
        }

        public virtual T GetNext()
        {
            IncrementCurrent();
            return Current;
        }

        /// <summary>
        /// Moves the cursor by one and wraps from the last index back to 0.
        /// </summary>
        protected void IncrementCurrent()
        {
            currentIndex++;
            if (currentIndex >= Items.Count)
            {
                currentIndex = 0;
            }
        }

        public T Current
        {
            get { return Items[currentIndex]; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FixatedCollection<T>);
        }


        protected bool Equals(FixatedCollection<T> collection)
        {
            // Only the item lists are compared through ListHelper; the cursor position plays no
            // part.
            return collection != null && ListHelper.Equals(Items, collection.Items);
        }

        /// <summary>
        /// Combines the element hashes without regard to order, so equal collections hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            foreach (T item in Items)
            {
                // Unchecked lets the sum wrap around instead of throwing when the hashes overflow.
                unchecked
                {
                    hash += item == null ? 0 : item.GetHashCode();
                }
            }
            return hash;
        }


        /// <summary>
        /// Returns the internal list itself, so changes made through it also change this
        /// collection.
        /// </summary>
        public IList<T> OriginCollection
        {
            get { return Items; }
        }
    }
}
