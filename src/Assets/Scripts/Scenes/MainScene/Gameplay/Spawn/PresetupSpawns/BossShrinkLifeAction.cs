using Assets.PriteLor.Scripts.Core.Structs;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Shrinks every boss creep toward the pivot cell, or with shrink false spreads them back.
    /// The boss does not wait for it, so the next step starts at once. A null duration and pivot
    /// leave the creep's own defaults.
    /// </summary>
    public class BossShrinkLifeAction : BossLifeAction
    {
        public BossShrinkLifeAction(bool shrink = true, bool premanent = false, float delay = 0f, float? duration = null, Index2? pivot = null)
        {
            TagetState = shrink;
            Premanent = premanent;
            Delay = delay;
            Duration = duration;
            Pivot = pivot;
        }

        public bool TagetState { get; protected set; }
        public bool Premanent { get; protected set; }
        public float Delay { get; protected set; }
        public float? Duration { get; protected set; }
        public Index2? Pivot { get; protected set; }
    }
}
