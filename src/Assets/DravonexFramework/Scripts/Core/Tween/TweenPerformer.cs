using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    /// <summary>
    /// Holds the ease function of every EaseType and starts the common tweens in one call.
    /// </summary>
    public class TweenPerformer
    {
        private static readonly TweenPerformer instance = new TweenPerformer();

        /// <summary>
        /// The ease function of each EaseType, as EaseFunctions holds them.
        /// </summary>
        public static readonly IDictionary<EaseType, EaseFunction> Ease = EaseFunctions.ByType;

        private TweenPerformer()
        {
        }

        public static TweenPerformer Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Plays an alpha tween of the target to the given alpha and returns it.
        /// </summary>
        public ISyncOperation Fade(GameObject target, float alpha, float duration, EaseType easeType)
        {
            return AlphaTween.Play(target, alpha, duration, easeType);
        }

        /// <summary>
        /// Plays a move of the target to the given position and returns it.
        /// </summary>
        public ISyncOperation MoveTo(GameObject target, Vector3 position, float duration, EaseType easeType, TweenSpace tweenSpace)
        {
            return MoveTween.Play(target, position, duration, easeType, tweenSpace);
        }
    }
}
