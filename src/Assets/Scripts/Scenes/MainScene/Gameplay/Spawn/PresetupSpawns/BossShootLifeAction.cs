using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Fires lasers from the boss's bottom creeps. With no line list it fires one shot from a
    /// random bottom creep.
    /// </summary>
    public class BossShootLifeAction : BossLifeAction
    {
        public BossShootLifeAction()
            : this(new List<LineShoot>())
        {
        }

        public BossShootLifeAction(List<LineShoot> lineShoots)
        {
            LineShoots = lineShoots;
        }

        public List<LineShoot> LineShoots { get; protected set; }
    }
}
