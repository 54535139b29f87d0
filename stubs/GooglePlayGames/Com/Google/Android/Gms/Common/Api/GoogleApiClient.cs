// Stands in for the Google Play Games plugin's Android wrapper Com.Google.Android.Gms.Common.Api.GoogleApiClient.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Connection to Google Play services.
    /// </summary>
    public class GoogleApiClient
    {
    }
}
