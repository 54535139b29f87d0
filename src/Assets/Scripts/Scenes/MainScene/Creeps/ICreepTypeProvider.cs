namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    /// <summary>
    /// Anything that can tell which kind of creep it is.
    /// </summary>
    public interface ICreepTypeProvider
    {
        CreepType CreepType { get; }
    }
}
