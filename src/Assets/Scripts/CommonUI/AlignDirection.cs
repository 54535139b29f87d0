/*
 * Layout axis: Horizontal or Vertical, with Undefined at zero.
 */
namespace Assets.Scripts.CommonUI
{
    public enum AlignDirection
    {
        Undefined = 0,

        Horizontal = 1,
        Vertical = 2
    }
}
