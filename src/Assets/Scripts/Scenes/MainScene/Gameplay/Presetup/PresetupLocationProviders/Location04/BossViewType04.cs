/*
 * Twenty-nine implicitly numbered members, Big at 0 to Shape9 at 28.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04
{
    public enum BossViewType04
    {
        Big, 
        Big_Skeleton,

        Medium0_1, 
        Medium0_2, 
        Medium_1, 
        Medium_2, 
        Medium_3, 
        Medium_4, 
        Medium_5_0, 
        Medium_5_1,
        Medium_5_2, 
        Medium_6, 

        /// <summary>
        /// Small_0 is 12, after the ten medium members starting at 2.
        /// </summary>
        Small_0, 
        Small_1, 
        Small_2, 

        /// <summary>
        /// Bulet_0 through Bulet_3 take 15 to 18.
        /// </summary>
        Bulet_0, 
        Bulet_1, 
        Bulet_2,
        Bulet_3, 

        /// <summary>
        /// Shape0 is 19.
        /// </summary>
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
