/*
 * Supplies location 02's dungeon scripts, which PresetupLocationProvider builds once through
 * Dungeons and then keeps. PresetupLocations lists this location first, so its dungeons open the
 * whole walk at positions (0,0) to (0,9).
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02.Dungeons;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02
{
    /// <summary>
    /// Ten dungeons; 5 and 9 have their own boss scripts, the others end with a falling shape.
    /// </summary>
    public class PresetupLocation_02 : PresetupLocationProvider
    {
        /// <summary>
        /// Debug switch: cuts every level of the location short so its bosses come at once.
        /// </summary>
        public static bool BossTestMode = false;

        /// <summary>
        /// Only the Dungeons getter calls this, so the list is built once per instance. List order
        /// is the dungeon index, so inserting or reordering entries shifts every later position and
        /// its level number from GetPositionIndex.
        /// </summary>
        protected override List<PresetupDungeonProvider> getDungeons()
        {
            // With ten entries, NormalizePosition clamps a dungeon index above 9 to 9, and
            // GetNextPosition moves from (0,9) to (1,0).
            return new List<PresetupDungeonProvider>
            {
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape0, new Index2(0, 0), 30f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f, false),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape1, new Index2(0, 0), 32f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f, false),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape2, new Index2(0, 0), 34f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape3, new Index2(0, 0), 36f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape4, new Index2(0, 0), 38f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f),
                new PresetupDungeon_02_05(27f, 40f, 0.5f, 1.5f, 1.2f, 1.5f, 1.2f),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape5, new Index2(0, 0), 40f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape6, new Index2(0, 0), 42f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_02_Simple(10f, BossViewType02.Shape7, new Index2(0, 0), 44f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_02_09(35f, 45f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
            };
        }
    }
}
