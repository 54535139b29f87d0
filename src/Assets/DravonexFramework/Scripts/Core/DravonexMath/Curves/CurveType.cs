/*
 * Curve kinds: Bezier or linear interpolation.
 */
namespace Assets.DravonexFramework.Scripts.Core.DravonexMath.Curves
{
    public enum CurveType
    {
        Bezier, LinearInterpol
    }
}
