/*
 * Billing stores with explicit integer values; zero means undefined.
 */
namespace Assets.DravonexFramework.Scripts.Core.Billing
{
    public enum BillingType
    {
        Undefined = 0, IOS = 1, GooglePlay = 2, Amazon = 3, Vendor = 4
    }
}
