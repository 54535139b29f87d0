/*
 * Tweens a track's volume through a value provider whose getter and setter read and write
 * source.Volume, so the base class never sees the audio source itself.
 */
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Tweens the volume of a track.
    /// </summary>
    public class AudioTween : FloatTweenObject
    {
        public AudioTween(ArgoAudioSource source, float endVolume, float duration, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : this(source, endVolume, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }

        /// <summary>
        /// The lambdas capture source, so each read or write goes to source.Volume at the moment it
        /// runs and follows any volume change made elsewhere meanwhile.
        /// </summary>
        public AudioTween(ArgoAudioSource source, float endVolume, float duration, EaseFunction easeFunction, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(new ValueProvider<float>(() => source.Volume, volume => source.Volume = volume), TweenType.Audio, endVolume, duration, easeFunction, endValueType, onComplete)
        {
        }
    }
}
