/*
 * Thirteen implicitly numbered members run from Empty at 0 to D5_big_fight at 12; inserting one
 * shifts every later value.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations
{
    public enum BossActionType01
    {
        Empty,
        Shape,
        D0_big_show,

        D0_small0_fight,

        D1_big_show,

        D1_small1_fight,

        D1_small2_fight,

        D2_medium_fight,

        D3_small3_fight,

        D3_small4_fight_0,

        D3_small4_fight_1,

        D4_small6_fight,

        D5_big_fight
    }
}
