/*
 * Exposes a container Transform, MoveAbsolute offsets, and drag start, drag end, momentum and stop
 * notifications.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget.Core
{
    public interface IMotorMoveable
    {
        Transform ContainerTransform { get; }
        void MoveAbsolute(Vector3 offset);
        void OnDragStarted();
        void OnDragFinished();
        void OnMomentumMove();

        void OnStoppedMoving();
    }
}
