using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03.Dungeons;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03
{
    /// <summary>
    /// Seven dungeons; 4 and 6 have their own boss scripts, the others end with a falling shape.
    /// </summary>
    public class PresetupLocation_03 : PresetupLocationProvider
    {
        /// <summary>
        /// Debug switch: cuts every level of the location short so its bosses come at once.
        /// </summary>
        public static bool BossTestMode = false;

        protected override List<PresetupDungeonProvider> getDungeons()
        {
            return new List<PresetupDungeonProvider>
            {
                new PresetupDungeon_03_Simple(10f, BossViewType03.Shape0, new Index2(0, 0), 40f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_03_Simple(10f, BossViewType03.Shape1, new Index2(0, 0), 42f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_03_Simple(10f, BossViewType03.Shape2, new Index2(0, 0), 44f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_03_Simple(10f, BossViewType03.Shape3, new Index2(0, 0), 46f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_03_04(20f, 48f, 0.5f, 1.4f, 1.1f, 1.4f, 1.1f),
                new PresetupDungeon_03_Simple(10f, BossViewType03.Shape4, new Index2(0, 0), 48f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
                new PresetupDungeon_03_06(35f, 50f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
            };
        }
    }
}
