namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// One step of a boss routine. The boss spawn turns each step into scenario items and runs the
    /// steps in list order.
    /// </summary>
    public abstract class BossLifeAction
    {
    }
}
