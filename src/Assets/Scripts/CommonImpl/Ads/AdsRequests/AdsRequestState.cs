namespace Assets.Scripts.CommonImpl.Ads.AdsRequests
{
    public enum AdsRequestState
    {
        NotStarted = 0,

        Processing = 1,

        Complete = 2
    }
}
