// Stands in for the Google Play Games plugin's Android wrapper Com.Google.Android.Gms.Common.Api.Status.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Status of a Google Play services call.
    /// </summary>
    public class Status
    {
    }
}
