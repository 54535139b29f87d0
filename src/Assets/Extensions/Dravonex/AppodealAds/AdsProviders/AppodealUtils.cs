/*
 * Translates the framework's network and ad-kind enums into the string aliases and integer codes
 * the Appodeal SDK takes. Unknown values are logged as errors and fall back to an empty alias or a
 * zero code instead of throwing, and the list overload combines several kinds into one bitmask.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Helpers;
using AppodealAds.Unity.Api;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public static class AppodealUtils
    {
        /// <summary>
        /// Each listed network type maps to one fixed alias; values not listed fall through the
        /// switch to the error log.
        /// </summary>
        public static string GetNetworkAlias(AppodealNetworkType networkType)
        {
            switch (networkType)
            {
                case AppodealNetworkType.AmazonAds:
                    return "amazon_ads";

                case AppodealNetworkType.Applovin:
                    return "applovin";

                case AppodealNetworkType.Chartboost:
                    return "chartboost";

                case AppodealNetworkType.Mopub:
                    return "mopub";

                case AppodealNetworkType.UnityAds:
                    return "unity_ads";

                case AppodealNetworkType.Mailru:
                    return "mailru";

                case AppodealNetworkType.Facebook:
                    return "facebook";

                case AppodealNetworkType.Adcolony:
                    return "adcolony";

                case AppodealNetworkType.Vungle:
                    return "vungle";

                case AppodealNetworkType.Yandex:
                    return "yandex";

                case AppodealNetworkType.Startapp:
                    return "startapp";

                case AppodealNetworkType.Avocarrot:
                    return "avocarrot";

                case AppodealNetworkType.Flurry:
                    return "flurry";

                case AppodealNetworkType.Pubnative:
                    return "pubnative";

                case AppodealNetworkType.Cheetah:
                    return "cheetah";

                case AppodealNetworkType.InnerActive:
                    return "inner-active";

                case AppodealNetworkType.Revmob:
                    return "revmob";
            }

            DebugController.LogError($"Error! AppodealUtils.GetNetworkAlias({networkType}) - unknown network type");
            return string.Empty;
        }

        /// <summary>
        /// Banner has no fixed code here: the caller's currentBannerType is returned, so with a Top
        /// placement a banner maps to BANNER_TOP. An unknown kind returns 0, which adds no bits
        /// when combined.
        /// </summary>
        public static int GetAdsKindCode(AppodealAdsKind adsKind, int currentBannerType)
        {
            switch (adsKind)
            {
                case AppodealAdsKind.Banner:
                    return currentBannerType;

                case AppodealAdsKind.Interstitial:
                    return Appodeal.INTERSTITIAL;

                case AppodealAdsKind.RewardedVideo:
                    return Appodeal.REWARDED_VIDEO;

                case AppodealAdsKind.SkippableVideo:
                    return Appodeal.SKIPPABLE_VIDEO;

                case AppodealAdsKind.NoneSkippableVideo:
                    return 128;
            }

            DebugController.LogError($"Error! AppodealUtils.GetAdsKindCode({adsKind}) - unknown ads kind");
            return 0;
        }

        /// <summary>
        /// Kinds are ORed together starting from the first element, so [Interstitial,
        /// RewardedVideo] gives INTERSTITIAL | REWARDED_VIDEO; a repeated kind sets the same bit
        /// again and leaves the mask unchanged.
        /// </summary>
        public static int GetAdsKindCode(IList<AppodealAdsKind> adsKinds, int currentBannerType)
        {
            // Null or empty input forms no mask, so it logs and returns 0; AppodealProvider
            // handles that case itself before calling here.
            if (adsKinds == null || ListHelper.IsEmpty(adsKinds))
            {
                DebugController.LogError($"Error! AppodealUtils.GetAdsKindCode(empty) - unsupported operation");
                return 0;
            }
            int adsKindCode = GetAdsKindCode(adsKinds[0], currentBannerType);
            for (int i = 1; i < adsKinds.Count; i++)
            {
                adsKindCode |= GetAdsKindCode(adsKinds[i], currentBannerType);
            }
            return adsKindCode;
        }
    }
}
