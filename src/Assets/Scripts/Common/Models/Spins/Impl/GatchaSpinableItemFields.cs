/*
 * Field keys for gatcha spin items; only Undefined is declared.
 */
namespace Assets.Scripts.Common.Models.Spins.Impl
{
    public enum GatchaSpinableItemFields
    {
        Undefined = 0
    }
}
