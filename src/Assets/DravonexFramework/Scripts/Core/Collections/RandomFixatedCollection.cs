/*
 * Fixed collection whose GetNext reshuffles the items whenever the index is 0 after
 * IncrementCurrent, then returns the current item.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.DravonexFramework.Scripts.Core.Collections {
    public class RandomFixatedCollection<T> : FixatedCollection<T> {
        public RandomFixatedCollection(IEnumerable<T> items) : base(items) {
        }

        public override T GetNext() {
            IncrementCurrent();
            if (this.currentIndex == 0) {
                // The shuffle runs before Current is read, so the item returned comes from the new
                // order.
                this.Items.Shuffle();
            }
            return this.Current;
        }
    }
}
