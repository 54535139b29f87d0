/*
 * Sign selector for string helpers: plus or minus.
 */
namespace Assets.DravonexFramework.Scripts.Core.Helpers
{
    public enum StringHelperSign
    {
        PLUS, MINUS
    }
}
