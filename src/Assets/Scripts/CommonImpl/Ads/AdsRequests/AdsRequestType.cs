namespace Assets.Scripts.CommonImpl.Ads.AdsRequests
{
    public enum AdsRequestType
    {
        Undefined = 0,

        ShowBanner = 1,
        HideBanner = 2,
    }
}
