// Stands in for the Google Play Games plugin's Android wrapper Com.Google.Android.Gms.Common.Api.PendingResult<R>.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// A result of a Google Play services call that has not arrived yet.
    /// </summary>
    public class PendingResult<R>
    {
    }
}
