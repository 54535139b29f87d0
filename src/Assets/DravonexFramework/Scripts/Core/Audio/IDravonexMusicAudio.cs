/*
 * Music audio with a readable and writable volume adjustment value.
 */
namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    public interface IDravonexMusicAudio
    {
        float VolumeAdjusting { get; set; }
    }
}
