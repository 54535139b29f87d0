/*
 * Twenty-six implicitly numbered members, from Big at 0 to Shape9 at 25.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03
{
    public enum BossViewType03
    {
        /// <summary>
        /// Big and Big_Skeleton share one line but still take 0 and 1.
        /// </summary>
        Big, Big_Skeleton,

        Medium0,
        Medium1,
        Medium2,
        Medium3,
        Medium4,

        Small0,
        Small1,
        Small2,
        Small3,


        Bullet0,
        Bullet1,
        Bullet2,
        Bullet3,
        Bullet4,


        Shape0,
        Shape1,
        Shape2,
        Shape3,
        Shape4,
        Shape5,
        Shape6,
        Shape7,
        Shape8,
        Shape9
    }
}
