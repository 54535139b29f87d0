// Stands in for the Appodeal Unity plugin (old 2.x API): AppodealAds.Unity.Api.Appodeal. No ad network
// is reached: after initialize each ad type it was given counts as loaded, and show plays the
// listener's callbacks out over the following frames.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        /// <summary>
        /// Ad types are bit flags, so several can be passed at once.
        /// </summary>
        public const int INTERSTITIAL = 1;
        public const int SKIPPABLE_VIDEO = 2;
        public const int BANNER_BOTTOM = 8;
        public const int BANNER_TOP = 16;
        public const int REWARDED_VIDEO = 128;

        private const int BANNER = BANNER_BOTTOM | BANNER_TOP;

        private static int loadedAdTypes;
        private static bool testing;
        private static bool logging;

        private static IInterstitialAdListener interstitialListener;
        private static IRewardedVideoAdListener rewardedVideoListener;
        private static IBannerAdListener bannerListener;

        private static AppodealCallbacksRunner runner;

        public static void initialize(string appKey, int adTypes)
        {
            log(string.Format("initialize(appKey: {0}, adTypes: {1})", appKey, adTypes));

            loadedAdTypes |= adTypes;

            if ((adTypes & INTERSTITIAL) != 0)
            {
                post(() => interstitialListener?.onInterstitialLoaded());
            }
            if ((adTypes & REWARDED_VIDEO) != 0)
            {
                post(() => rewardedVideoListener?.onRewardedVideoLoaded());
            }
            if ((adTypes & BANNER) != 0)
            {
                post(() => bannerListener?.onBannerLoaded());
            }
        }

        public static void setTesting(bool test)
        {
            testing = test;
        }

        public static void setLogging(bool enabled)
        {
            logging = enabled;
        }

        public static void disableNetwork(string network)
        {
            log(string.Format("disableNetwork({0})", network));
        }

        public static void disableNetwork(string network, int adTypes)
        {
            log(string.Format("disableNetwork({0}, adTypes: {1})", network, adTypes));
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            interstitialListener = listener;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static void setBannerCallbacks(IBannerAdListener listener)
        {
            bannerListener = listener;
        }

        public static bool isLoaded(int adTypes)
        {
            return (loadedAdTypes & adTypes) != 0;
        }

        /// <summary>
        /// Shows one ad of the given types: a rewarded video, else an interstitial, else a banner.
        /// Gives false when none of them is loaded. A shown ad stays loaded, as the next one is
        /// cached in its place.
        /// </summary>
        public static bool show(int adTypes)
        {
            int shownAdTypes = loadedAdTypes & adTypes;
            log(string.Format("show(adTypes: {0}) - {1}", adTypes, shownAdTypes == 0 ? "not loaded" : testing ? "test ad shown" : "shown"));

            if ((shownAdTypes & REWARDED_VIDEO) != 0)
            {
                post(() => rewardedVideoListener?.onRewardedVideoShown());
                // No reward is set up for the placement, so it reports an amount of 0 and no name.
                post(() => rewardedVideoListener?.onRewardedVideoFinished(0, string.Empty));
                post(() => rewardedVideoListener?.onRewardedVideoClosed());
                return true;
            }
            if ((shownAdTypes & INTERSTITIAL) != 0)
            {
                post(() => interstitialListener?.onInterstitialShown());
                post(() => interstitialListener?.onInterstitialClosed());
                return true;
            }
            if ((shownAdTypes & BANNER) != 0)
            {
                post(() => bannerListener?.onBannerShown());
                return true;
            }
            return false;
        }

        public static void hide(int adTypes)
        {
            log(string.Format("hide(adTypes: {0})", adTypes));
        }

        private static void log(string message)
        {
            if (logging)
            {
                Debug.Log("Appodeal " + message);
            }
        }

        /// <summary>
        /// Queues a callback for a later frame; callbacks run one a frame, in order.
        /// </summary>
        private static void post(Action callback)
        {
            if (runner == null)
            {
                GameObject runnerObject = new GameObject("AppodealCallbacksRunner");
                runnerObject.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(runnerObject);
                runner = runnerObject.AddComponent<AppodealCallbacksRunner>();
            }
            runner.Callbacks.Enqueue(callback);
        }

        /// <summary>
        /// Hidden component whose Update runs the next queued callback, one a frame.
        /// </summary>
        private class AppodealCallbacksRunner : MonoBehaviour
        {
            public readonly Queue<Action> Callbacks = new Queue<Action>();

            private void Update()
            {
                if (Callbacks.Count > 0)
                {
                    Callbacks.Dequeue().Invoke();
                }
            }
        }
    }
}
