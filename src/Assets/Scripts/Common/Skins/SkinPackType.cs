/*
 * Skin pack themes numbered 1 to 11 after Undefined at 0; ProductType uses the same names one
 * higher.
 */
namespace Assets.Scripts.Common.Skins
{
    public enum SkinPackType
    {
        Undefined = 0,
        Forest,
        Famous,
        Jungles,
        Monsters,
        Indie,
        Turtles,
        Invaders,
        Adventure,
        Space,
        Console,
        Plumber
    }
}
