/*
 * Pool controller that tracks the slots currently taken, adding each on take and removing it on
 * release, so subclasses can walk the live slots.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.DravonexFramework.Scripts.Core.Collections {
    public abstract class WatchingDravonexPoolController<T> : ArgoPoolController<T> where T : MonoBehaviour {
        protected List<T> takenSlots = new List<T>();

        protected WatchingDravonexPoolController(bool withoutChangeActive = false)
            : base(withoutChangeActive) {
        }

        protected override void onAfterTake(T slot) {
            takenSlots.Add(slot);
            base.onAfterTake(slot);
        }

        protected override void onAfterRelease(T slot) {
            takenSlots.Remove(slot);
            base.onAfterRelease(slot);
        }

        /// <summary>
        /// Returns a copy, so callers can release slots while iterating it. With invert set, the
        /// most recently taken slot comes first.
        /// </summary>
        protected List<T> getTakenSlots(bool invert = false) {
            if (invert) {
                var slots = new List<T>(takenSlots);
                slots.Reverse();
                return slots;
            } else {
                return new List<T>(takenSlots);
            }
        }
    }
}
