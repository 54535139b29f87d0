/*
 * Skin pose: Stand, Fly or Walk; with no explicit values, Stand is 0 and the default.
 */
namespace Assets.Scripts.Common.Skins
{
    public enum SkinMode
    {
        Stand,
        Fly,
        Walk
    }
}
