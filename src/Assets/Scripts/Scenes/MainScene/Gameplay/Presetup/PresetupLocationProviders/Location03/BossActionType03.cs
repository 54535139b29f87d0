/*
 * Fifteen implicitly numbered members, Empty at 0 to D6_big_fight at 14; D3_small0_fight0 is 7,
 * and inserting a member renumbers those after it.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03
{
    public enum BossActionType03
    {
        Empty,
        Shape,
        D0_big_show,
        D0_medium0_fight,
        D0_small1_fight,

        D1_medium1_fight,

        D2_medium2_fight,


        D3_small0_fight0,
        D3_small1_fight0,
        D3_small2_fight0,

        D4_medium3_fight0,

        D5_medium4_fight0,
        D5_small3_fight0,
        D5_small3_fight1,

        D6_big_fight
    }
}
