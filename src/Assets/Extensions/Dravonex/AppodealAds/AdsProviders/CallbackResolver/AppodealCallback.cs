/*
 * One queued SDK callback: its type plus optional arguments, left null for callbacks that carry
 * none.
 */
namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver
{
    public class AppodealCallback
    {
        public AppodealCallback(AppodealCallbackType callbackType, object[] args = null)
        {
            CallbackType = callbackType;
            Args = args;
        }

        public AppodealCallbackType CallbackType { get; private set; }
        public object[] Args { get; private set; }
    }
}
