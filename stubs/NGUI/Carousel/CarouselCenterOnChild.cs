// Stands in for CarouselCenterOnChild of the NGUI carousel scripts pack (namespace Carousel, not
// here): remembers the object it is told to centre on and reports it through onCenter, then
// onFinished once centring is done. Nothing is moved.
using System;
using UnityEngine;

namespace Carousel
{
    public class CarouselCenterOnChild : MonoBehaviour
    {
        public Action<GameObject> onCenter;
        public Action onFinished;

        public GameObject CenteredObject { get; private set; }

        public void CenterOn(GameObject target)
        {
            CenteredObject = target;
            if (onCenter != null) onCenter(target);
            if (onFinished != null) onFinished();
        }
    }
}
