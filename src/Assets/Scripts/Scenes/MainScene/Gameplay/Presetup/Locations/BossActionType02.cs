/*
 * Thirty-six implicitly numbered members, from Empty at 0 through D9_Small13_fight_1 at 35;
 * declaration order sets each value, so inserting or reordering a member renumbers all that follow
 * it.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations
{
    public enum BossActionType02
    {
	    Empty,
	    Shape,
	    D0_big_show,

        D0_Small0_fight,

        D0_Small1_fight_0,

        D0_Small1_fight_1,

        D1_Small2_fight_0,

        D1_Small2_fight_1,

        D2_Small2_fight_0,

        D2_Small3_fight_1,

        D2_Small3_fight_2,

        D3_Small7_fight_0,

        D3_Small8_fight_0,

        D3_Small9_fight_0,

        D3_Small10_fight_0,

        D4_Small2_fight_0,

        D4_Small2_fight_1,

        D4_Small2_fight_2,

        D4_Bullet1_fight_0,

        D4_Bullet1_fight_1,

        D5_Small4_fight_0,

        D5_Small5_fight_0,

        D5_Small6_fight_0,

        /// <summary>
        /// D6_Medium0_1_fight_0 lands at 23, so any stored number depends on every member above it.
        /// </summary>
        D6_Medium0_1_fight_0,

        D6_Medium0_2_fight_0,

        D6_Small11_fight_0,

        D6_Small11_fight_1,

        D6_Small12_fight_0,

        D6_Small12_fight_1,

        D7_Medium1_fight_0,

        D8_Medium2_fight_0,

        D8_Small3_fight_0,

        D8_Small3_fight_1,

        /// <summary>
        /// D9_big_fight_0 is 33, counting from Empty at 0.
        /// </summary>
        D9_big_fight_0,

        D9_Small13_fight_0,

        D9_Small13_fight_1
    }
}
