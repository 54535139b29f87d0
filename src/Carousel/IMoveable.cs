/*
 * Exposes a container Transform and accepts absolute offsets through MoveAbsolute.
 */
using UnityEngine;

namespace Carousel
{
    public interface IMoveable
    {
        Transform ContainerTransform { get; }

        void MoveAbsolute(Vector3 offset);
    }
}
