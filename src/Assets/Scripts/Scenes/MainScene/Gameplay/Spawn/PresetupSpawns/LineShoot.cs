namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// One laser of a shoot step: the line it fires on and its delay from the start of the step.
    /// A mark or shoot duration of 0 takes the boss's laser settings instead.
    /// </summary>
    public class LineShoot
    {
        public LineShoot(int lifeIndex, float startDelay = 0f, float markDuration = 0f, float shootDuration = 0f, float repeatFreeze = 0f, float repeatDelay = 0f)
        {
            LineIndex = lifeIndex;
            Delay = startDelay;
            MarkDuration = markDuration;
            ShootDuration = shootDuration;
            RepeatFreeze = repeatFreeze;
            RepeatDelay = repeatDelay;
        }

        public int LineIndex { get; protected set; }
        public float Delay { get; protected set; }
        public float MarkDuration { get; protected set; }
        public float ShootDuration { get; protected set; }
        public float RepeatFreeze { get; protected set; }
        public float RepeatDelay { get; protected set; }
    }
}
