/*
 * Exposes a track's Speed as a float provider, reading and writing it on each access.
 * ValueProviderBuilder passes a provider target through as it is, so a FloatTween aimed at one
 * changes playback speed directly.
 */
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders
{
    /// <summary>
    /// The playback speed of a track, for a FloatTween.
    /// </summary>
    public class AudioSourceSpeedProvider : IValueProvider<float>
    {
        private readonly ArgoAudioSource source;

        public AudioSourceSpeedProvider(ArgoAudioSource source)
        {
            this.source = source;
        }

        public float Value
        {
            get { return this.source.Speed; }
            set { this.source.Speed = value; }
        }
    }
}
