/*
 * Holds a level's name, its waves and a bonus flag; the setters are protected, so outside code
 * sets them only through the constructor.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Levels
{
    public class Level
    {
        public Level(string name, List<Wave> waves, bool bonus)
        {
            Name = name;
            Waves = waves;
            Bonus = bonus;
        }

        public string Name { get; protected set; }
        public List<Wave> Waves { get; protected set; }
        public bool Bonus { get; protected set; }
    }
}
