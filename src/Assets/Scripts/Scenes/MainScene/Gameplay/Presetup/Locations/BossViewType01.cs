/*
 * Nineteen implicitly numbered members: Big_0 is 0, Medium_0 2, Small_0 3, bullet_0 10 and Shape4
 * 18.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations
{
    public enum BossViewType01
    {
        Big_0,

        Big_0_skeleton,

        Medium_0,

        Small_0,
        Small_1,
        Small_2,
        Small_3,
        Small_4,
        Small_5,
        Small_6,

        bullet_0,
        bullet_1,
        bullet_2,
        bullet_3,

        Shape0,
        Shape1,
        Shape2,
        Shape3,
        Shape4
    }
}
