using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup
{
    /// <summary>
    /// All locations in play order, the list index being the location index, and the walk over
    /// their dungeons from (0,0) to MaxPosition.
    /// </summary>
    public class PresetupLocations
    {
        private static PresetupLocations instance;

        private List<PresetupLocationProvider> locations = new List<PresetupLocationProvider>
        {
            new PresetupLocation_02(),
            new PresetupLocation_03(),
            new PresetupLocation_04()
        };

        public static PresetupLocations Instance
        {
            get
            {
                if (instance == null)
                    instance = new PresetupLocations();
                return instance;
            }
        }

        /// <summary>
        /// The last dungeon of the last location.
        /// </summary>
        public DungeonPosition MaxPosition
        {
            get
            {
                int locationIndex = locations.Count - 1;
                return new DungeonPosition(locationIndex, locations[locationIndex].Dungeons.Count - 1);
            }
        }

        public PresetupLocationProvider GetLocation(int locationIndex)
        {
            return locations[NormalizePosition(new DungeonPosition(locationIndex, 0)).LocationIndex];
        }

        public PresetupDungeon GetDungeon(DungeonPosition position)
        {
            position = NormalizePosition(position);
            return locations[position.LocationIndex].Dungeons[position.DungeonIndex].GetDungeon(position.LocationIndex, position.DungeonIndex);
        }

        /// <summary>
        /// Brings a position into the existing ones: null gives (0,0), a position past the last
        /// location gives MaxPosition, and a dungeon index past its location's last dungeon gives
        /// that last dungeon.
        /// </summary>
        public DungeonPosition NormalizePosition(DungeonPosition position)
        {
            if (position == null)
                return new DungeonPosition(0, 0);

            if (position.LocationIndex >= locations.Count)
                return MaxPosition;

            int lastDungeonIndex = locations[position.LocationIndex].Dungeons.Count - 1;
            return new DungeonPosition(position.LocationIndex, position.DungeonIndex > lastDungeonIndex ? lastDungeonIndex : position.DungeonIndex);
        }

        /// <summary>
        /// The next dungeon of the location, else the first of the next location; null after
        /// MaxPosition.
        /// </summary>
        public DungeonPosition GetNextPosition(DungeonPosition position)
        {
            position = NormalizePosition(position);

            if (position.DungeonIndex + 1 < locations[position.LocationIndex].Dungeons.Count)
                return new DungeonPosition(position.LocationIndex, position.DungeonIndex + 1);

            if (position.LocationIndex + 1 < locations.Count)
                return new DungeonPosition(position.LocationIndex + 1, 0);

            return null;
        }

        /// <summary>
        /// The position's place in the walk from (0,0), counting from 0; the game shows it as the
        /// level number.
        /// </summary>
        public int GetPositionIndex(DungeonPosition position)
        {
            position = NormalizePosition(position);

            int index = position.DungeonIndex;
            for (int i = 0; i < position.LocationIndex; i++)
                index += locations[i].Dungeons.Count;

            return index;
        }
    }
}
