/*
 * Hands out items picked at random from a batch obtained through the provider, asking the provider
 * for a fresh batch whenever the held list is empty.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Common.Models.Spins;

namespace Assets.Scripts.Common {
    public class ShufleLoopCollection<T> {
        private Func<List<T>> itemsProvider;
        private List<T> items = new List<T>();

        public ShufleLoopCollection(Func<List<T>> itemsProvider) {
            this.itemsProvider = itemsProvider;
        }

        public T TakeItem() {
            if (items.IsEmpty()) {
                items = itemsProvider();
            }

            return items.TakeRandomElement();
        }
    }
}
