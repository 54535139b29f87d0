/*
 * Thirty-five implicitly numbered members in declaration order, Big at 0 to Shape9 at 34.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations
{
    public enum BossViewType02
    {
	    Big,

        Big_Skeleton,

        /// <summary>
        /// Small0 is 2, so each SmallN holds N plus 2; Small13 is 15.
        /// </summary>
        Small0,
        Small1,
        Small2,
        Small3,
        Small4,
        Small5,
        Small6,
        Small7,
        Small8,
        Small9,
        Small10,
        Small11,
        Small12,
        Small13,

        /// <summary>
        /// Medium0_1 follows Small13 at 16.
        /// </summary>
        Medium0_1,
        Medium0_2,

        Medium1,
        Medium2,
        Medium3,

        Bullet0,
        Bullet1,
        Bullet2,
        Bullet3,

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
