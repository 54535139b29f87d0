// Stands in for AbstractCarousel of the NGUI carousel scripts pack (namespace Carousel, not here):
// keeps the carousel's child objects as its items and finds the one nearest a point. Nothing is
// laid out or drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Carousel
{
    public abstract class AbstractCarousel : MonoBehaviour
    {
        protected List<Transform> items = new List<Transform>();

        /// <summary>
        /// Takes the children of this object as the items, in sibling order; inactive ones only
        /// when includeInactive is set.
        /// </summary>
        public virtual void Init(bool includeInactive)
        {
            items.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (includeInactive || child.gameObject.activeSelf)
                {
                    items.Add(child);
                }
            }
        }

        /// <summary>
        /// Sorting only sets the draw order, and nothing is drawn here.
        /// </summary>
        public virtual void Sort()
        {
        }

        /// <summary>
        /// Index of the item nearest center, in this object's local space; -1 with no items.
        /// </summary>
        public int GetClosestToCenterIndex(Vector3 center)
        {
            int closest = -1;
            float closestDistance = float.MaxValue;
            for (int i = 0; i < items.Count; i++)
            {
                float distance = (transform.InverseTransformPoint(items[i].position) - center).sqrMagnitude;
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = i;
                }
            }
            return closest;
        }
    }
}
