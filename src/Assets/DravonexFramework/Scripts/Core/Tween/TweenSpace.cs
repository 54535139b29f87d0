/*
 * Local is 1 and Global is 2; no member is 0, so an unset field holds a value that names neither.
 */
namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    public enum TweenSpace
    {
        Local = 1,
        Global = 2,
    }
}
