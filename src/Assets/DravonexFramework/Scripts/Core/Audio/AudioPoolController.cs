using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// Pool of track sources made from SlotPrefab under SlotsContainer; a taken source stays with
    /// its taker until it is released.
    /// </summary>
    public class AudioPoolController : ArgoPoolController<ArgoAudioSource>
    {
        public int InitialPoolSize = 2;

        public override int GetInitialPoolSize()
        {
            return InitialPoolSize;
        }

        /// <summary>
        /// A source comes back stopped and at normal speed.
        /// </summary>
        protected override void onBeforeRelease(ArgoAudioSource slot)
        {
            slot.Stop();
            slot.Speed = 1.0f;
        }
    }
}
