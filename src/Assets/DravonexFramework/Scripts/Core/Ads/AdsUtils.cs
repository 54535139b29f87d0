namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    /// <summary>
    /// Conversions between the ad kind enums.
    /// </summary>
    public static class AdsUtils
    {
        /// <summary>
        /// Both rewarded outcomes are the Rewarded kind.
        /// </summary>
        public static AdsKind ConvertAdsKindFromExt(AdsKindExt adsKindExt)
        {
            switch (adsKindExt)
            {
                case AdsKindExt.Banner:
                    return AdsKind.Banner;

                case AdsKindExt.Interstitial:
                    return AdsKind.Interstitial;

                case AdsKindExt.RewardedComplete:
                case AdsKindExt.RewardedFailed:
                    return AdsKind.Rewarded;
            }

            return AdsKind.Undefined;
        }
    }
}
