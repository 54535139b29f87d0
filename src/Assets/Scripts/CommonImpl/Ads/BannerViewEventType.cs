namespace Assets.Scripts.CommonImpl.Ads
{
    public enum BannerViewEventType
    {
        Undefined = 0,

        Show,
        Hide
    }
}
