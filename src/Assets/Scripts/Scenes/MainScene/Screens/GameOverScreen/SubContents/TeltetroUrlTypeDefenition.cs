/*
 * Maps each TeltetroUrlType to the address of its social page, opened by
 * SubscribeTeltetroSubscreen; any other value, such as Undefined, returns an empty string.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public static class TeltetroUrlTypeDefenition
    {
        public static string GetUrl(TeltetroUrlType urlType)
        {
            switch (urlType)
            {
                case TeltetroUrlType.Facebook: return @"https://www.facebook.com/teltetronow";
                case TeltetroUrlType.Twitter: return @"https://twitter.com/teltetronow";
                case TeltetroUrlType.Instagram: return @"https://www.instagram.com/teltetronow/";
                case TeltetroUrlType.Vk: return @"https://vk.com/teltetronow";
                default: return string.Empty;
            }
        }
    }
}
