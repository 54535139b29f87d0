/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    public class BossViewLib
    {
        public BossViewLib()
        {
        }
    }
}
