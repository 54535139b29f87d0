/*
 * Appodeal setup: app key, banner placement, test and log switches, and for each network the list
 * of ad kinds to disable.
 */
using System.Collections.Generic;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public interface IAppodealSettings
    {
        string AppKey { get; }

        BannerPlacementType BannerPlacement { get; }

        bool TestMode { get; }

        bool LogMode { get; }

        Dictionary<AppodealNetworkType, List<AppodealAdsKind>> DisabledNetworks { get; }
    }
}
