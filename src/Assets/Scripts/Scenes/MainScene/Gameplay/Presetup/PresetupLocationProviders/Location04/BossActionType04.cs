/*
 * Eighteen implicitly numbered members, Empty at 0 to D6_big_fight at 17; declaration order sets
 * every value, so inserting one renumbers the rest.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04
{
    public enum BossActionType04
    {
        Empty, 
        Shape, 
        D0_big_show, 
        D0_medium0_fight, 
        D0_medium1_fight, 
        D0_small0_fight0, 
        D0_small1_fight0, 
        D1_medium1_fight,
        D1_bulet0_fight, 
        D2_medium2_fight,

        D3_Medium_3_fight,

        D4_Medium_4_fight,
        D4_Small_2_fight,

        /// <summary>
        /// These three take 13, 14 and 15.
        /// </summary>
        D5_Medium_5_0_fight,
        D5_Medium_5_1_fight,
        D5_Medium_5_2_fight,

        D5_Medium_6_fight, 
        D6_big_fight
    }
}
