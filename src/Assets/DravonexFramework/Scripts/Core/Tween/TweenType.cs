using System;

namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    /// <summary>
    /// Serializable and implicitly numbered, so inserting a member shifts every later value; append
    /// new types at the end.
    /// </summary>
    [Serializable]
    public enum TweenType
    {
        /// <summary>
        /// Undefined tween type.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Tweens a transform’s global position.
        /// </summary>
        Move,
        /// <summary>
        /// Tweens a transform’s local position.
        /// </summary>
        MoveLocal,
        /// <summary>
        /// Tweens a UI.Graphic's alpha. Also works on a Canvas Group.
        /// </summary>
        Alpha,
        /// <summary>
        /// Tweens a transform’s scale.
        /// </summary>
        Scale,
        /// <summary>
        /// Tweens a RectTransform's width/height.
        /// </summary>
        Size2D,
        /// <summary>
        /// Tweens an AudioSource's volume.
        /// </summary>
        Audio,
        /// <summary>
        /// Tweens a Graphic's color.
        /// </summary>
        Color,
        /// <summary>
        /// Tweens a transform’s global rotation using quaternions.
        /// </summary>
        Rotation,
        /// <summary>
        /// Tweens a transform’s localrotation using quaternions.
        /// </summary>
        RotationLocal,
        /// <summary>
        /// Tweens a RectTransform's anchoredPosition.
        /// </summary>
        MoveRectPosition,
        /// <summary>
        /// Tweens a transform’s global rotation over the shortest distance (get's the direction of the shortest rotation).
        /// </summary>
        ShortestRotation,
        /// <summary>
        /// Tweens a transform’s local rotataion over the shortest distance (get's the direction of the shortest rotation).
        /// </summary>
        ShortestRotationLocal,
        /// <summary>
        /// Tweens a float value. Will get send back while animating via tween.OnPlayerTween.
        /// </summary>
        FloatNumber,
        /// <summary>
        /// Tweens an int value. Will get send back while animating via tween.OnPlayerTween.
        /// </summary>
        IntNumber,

        /// <summary>
        /// Tweens a Camera's orthographic size.
        /// </summary>
        CameraOrthoSize,

        /// <summary>
        /// Tweens an Image's fill amount.
        /// </summary>
        FillAmount
    }
}
