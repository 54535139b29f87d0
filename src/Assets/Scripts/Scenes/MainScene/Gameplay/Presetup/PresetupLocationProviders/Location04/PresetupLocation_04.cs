using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04
{
    /// <summary>
    /// Seven dungeons; 3 to 6 have their own boss scripts, the others end with a falling shape.
    /// </summary>
    public class PresetupLocation_04 : PresetupLocationProvider
    {
        /// <summary>
        /// Debug switch: cuts every level of the location short so its bosses come at once.
        /// </summary>
        public static bool BossTestMode = false;

        protected override List<PresetupDungeonProvider> getDungeons()
        {
            return new List<PresetupDungeonProvider>
            {
                new PresetupDungeon_04_Simple(10f, BossViewType04.Shape0, new Index2(0, 0), 50f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
                new PresetupDungeon_04_Simple(10f, BossViewType04.Shape1, new Index2(0, 0), 52f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
                new PresetupDungeon_04_Simple(10f, BossViewType04.Shape2, new Index2(0, 0), 54f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
                new PresetupDungeon_04_03(20f, 55f, 0.5f, 1.3f, 1.0f, 1.3f, 1.0f),
                new PresetupDungeon_04_04(20f, 56f, 0.5f, 1.2f, 1.0f, 1.2f, 1.0f),
                new PresetupDungeon_04_05(25f, 58f, 0.5f, 1.2f, 1.0f, 1.2f, 1.0f),
                new PresetupDungeon_04_06(35f, 60f, 0.5f, 1.2f, 1.0f, 1.2f, 1.0f),
            };
        }
    }
}
