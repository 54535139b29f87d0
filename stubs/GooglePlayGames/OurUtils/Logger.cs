// Stands in for the Google Play Games plugin's GooglePlayGames.OurUtils.Logger: the plugin's log lines.
namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg)
        {
            UnityEngine.Debug.Log(" [Play Games Plugin] " + msg);
        }
    }
}
