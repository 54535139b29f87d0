/*
 * Receives Appodeal SDK callbacks for all three ad kinds, queues them, and replays them from
 * Update, so listeners run on the thread that calls Update and not on the thread that raised the
 * event. Each on* method only appends an AppodealCallback to a shared list under a lock; Update
 * takes the same lock, looks up each entry's handler in the table built by Init, and clears the
 * list. Every handler logs, then notifies the general AppodealListener and the listener for its ad
 * kind, skipping whichever is null.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver
{
    public class AppodealCallbackResolver : Singleton<AppodealCallbackResolver>, IAppodealListener, IInterstitialAdListener, IRewardedVideoAdListener, IBannerAdListener
    {
        /// <summary>
        /// Maps each callback type to the delegate that forwards it; filled once in Init and only
        /// read afterwards.
        /// </summary>
        private Dictionary<AppodealCallbackType, Action<object[]>> callbackHandlers;
        /// <summary>
        /// Pending callbacks in arrival order; written by the SDK-facing methods and drained by
        /// Update, always under appodealCallbacksLock.
        /// </summary>
        private List<AppodealCallback> appodealCallbacks = new List<AppodealCallback>();
        /// <summary>
        /// Shared by the enqueue methods and Update; Update holds it while handlers run, so an
        /// enqueue from another thread waits until the whole batch is delivered.
        /// </summary>
        private object appodealCallbacksLock = new object();

        /// <summary>
        /// Receives every callback of every kind, before the kind-specific listener; null means no
        /// general listener.
        /// </summary>
        public IAppodealListener AppodealListener { get; set; }
        /// <summary>
        /// The listener properties are read when Update delivers an event, not when it is queued,
        /// so swapping a listener also affects events still waiting.
        /// </summary>
        public IInterstitialAdListener InterstitialAdListener { get; set; }
        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        public IBannerAdListener BannerAdListener { get; set; }

        /// <summary>
        /// Clears the general listener and builds the handler table; the kind-specific listeners
        /// keep whatever was assigned to them.
        /// </summary>
        protected override void Init(GameObject root)
        {
            AppodealListener = null;
            // Adding a callback type needs both an entry here and an enqueue method, otherwise the
            // queued entry fails the lookup in Update and is only logged.
            callbackHandlers = new Dictionary<AppodealCallbackType, Action<object[]>>
            {
                    { AppodealCallbackType.OnInterstitialLoaded, args =>
                        {
                            // Every handler follows this shape: log whether the kind listener is
                            // set, then call the general listener first and the kind listener
                            // second; only the rewarded-finished handler reads args.
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnInterstitialLoaded(): InterstitialAdListener is {InterstitialAdListener != null}");
                            AppodealListener?.onInterstitialLoaded();
                            InterstitialAdListener?.onInterstitialLoaded();
                        }
                    },
                    { AppodealCallbackType.OnInterstitialFailedToLoad, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnInterstitialFailedToLoad(): InterstitialAdListener is {InterstitialAdListener != null}");
                            AppodealListener?.onInterstitialFailedToLoad();
                            InterstitialAdListener?.onInterstitialFailedToLoad();
                        }
                    },
                    { AppodealCallbackType.OnInterstitialShown, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnInterstitialShown(): InterstitialAdListener is {InterstitialAdListener != null}");
                            AppodealListener?.onInterstitialShown();
                            InterstitialAdListener?.onInterstitialShown();
                        }
                    },
                    { AppodealCallbackType.OnInterstitialClosed, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnInterstitialClosed(): InterstitialAdListener is {InterstitialAdListener != null}");
                            AppodealListener?.onInterstitialClosed();
                            InterstitialAdListener?.onInterstitialClosed();
                        }
                    },
                    { AppodealCallbackType.OnInterstitialClicked, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnInterstitialClicked(): InterstitialAdListener is {InterstitialAdListener != null}");
                            AppodealListener?.onInterstitialClicked();
                            InterstitialAdListener?.onInterstitialClicked();
                        }
                    },


                    { AppodealCallbackType.OnRewardedVideoLoaded, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnRewardedVideoLoaded(): RewardedVideoAdListener is {RewardedVideoAdListener != null}");
                            AppodealListener?.onRewardedVideoLoaded();
                            RewardedVideoAdListener?.onRewardedVideoLoaded();
                        }
                    },
                    { AppodealCallbackType.OnRewardedVideoFailedToLoad, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnRewardedVideoFailedToLoad(): RewardedVideoAdListener is {RewardedVideoAdListener != null}");
                            AppodealListener?.onRewardedVideoFailedToLoad();
                            RewardedVideoAdListener?.onRewardedVideoFailedToLoad();
                        }
                    },
                    { AppodealCallbackType.OnRewardedVideoShown, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnRewardedVideoShown(): RewardedVideoAdListener is {RewardedVideoAdListener != null}");
                            AppodealListener?.onRewardedVideoShown();
                            RewardedVideoAdListener?.onRewardedVideoShown();
                        }
                    },
                    { AppodealCallbackType.OnRewardedVideoFinished, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnRewardedVideoFinished(): RewardedVideoAdListener is {RewardedVideoAdListener != null}");
                            // args comes from onRewardedVideoFinished as { amount, name }, so
                            // index 0 is cast to int and index 1 to string; other arguments for
                            // this type would throw here and be logged by Update.
                            AppodealListener?.onRewardedVideoFinished((int)args[0], (string)args[1]);
                            RewardedVideoAdListener?.onRewardedVideoFinished((int)args[0], (string)args[1]);
                        }
                    },
                    { AppodealCallbackType.OnRewardedVideoClosed, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnRewardedVideoClosed(): RewardedVideoAdListener is {RewardedVideoAdListener != null}");
                            AppodealListener?.onRewardedVideoClosed();
                            RewardedVideoAdListener?.onRewardedVideoClosed();
                        }
                    },


                    { AppodealCallbackType.OnBannerLoaded, args =>
                        {
                            // Banner events are limited to loaded, failed, shown and clicked; no
                            // close or finish type is routed for banners.
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnBannerLoaded(): BannerAdListener is {BannerAdListener != null}");
                            AppodealListener?.onBannerLoaded();
                            BannerAdListener?.onBannerLoaded();
                        }
                    },
                    { AppodealCallbackType.OnBannerFailedToLoad, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnBannerFailedToLoad(): BannerAdListener is {BannerAdListener != null}");
                            AppodealListener?.onBannerFailedToLoad();
                            BannerAdListener?.onBannerFailedToLoad();
                        }
                    },
                    { AppodealCallbackType.OnBannerShown, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnBannerShown(): BannerAdListener is {BannerAdListener != null}");
                            AppodealListener?.onBannerShown();
                            BannerAdListener?.onBannerShown();
                        }
                    },
                    { AppodealCallbackType.OnBannerClicked, args =>
                        {
                            DebugController.Log($"#ads #{AdsProviderType.Appodeal} AppodealCallbackResolver.OnBannerClicked(): BannerAdListener is {BannerAdListener != null}");
                            AppodealListener?.onBannerClicked();
                            BannerAdListener?.onBannerClicked();
                        }
                    },
            };
        }

        /// <summary>
        /// Delivers everything queued since the previous call in arrival order, then empties the
        /// list; holding the lock during delivery serializes handlers with the enqueue methods.
        /// </summary>
        private void Update()
        {
            lock (appodealCallbacksLock)
            {
                // An empty queue returns without iterating or clearing.
                if (!ListHelper.IsEmpty(appodealCallbacks))
                {
                    foreach (var appodealCallback in appodealCallbacks)
                    {
                        try
                        {
                            // A type missing from callbackHandlers, or a table not yet built by
                            // Init, throws here and lands in the catch, so that entry is dropped
                            // after logging.
                            callbackHandlers[appodealCallback.CallbackType].Invoke(appodealCallback.Args);
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                    }
                    // Clear runs only after the loop. A handler that throws is logged and the rest
                    // of the batch is still delivered, so no entry is replayed on the next Update.
                    appodealCallbacks.Clear();
                }
            }
        }

        /// <summary>
        /// Entry points like this one only record the event under the lock and return, whatever
        /// thread the SDK calls them on; the matching handler runs on a later Update.
        /// </summary>
        public void onInterstitialLoaded()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnInterstitialLoaded));
            }
        }

        /// <summary>
        /// A failed load is queued like any other event; nothing here retries, and the listeners
        /// decide how to react.
        /// </summary>
        public void onInterstitialFailedToLoad()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnInterstitialFailedToLoad));
            }
        }

        public void onInterstitialShown()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnInterstitialShown));
            }
        }

        public void onInterstitialClosed()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnInterstitialClosed));
            }
        }

        public void onInterstitialClicked()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnInterstitialClicked));
            }
        }


        /// <summary>
        /// Rewarded entry points follow the same enqueue pattern; only onRewardedVideoFinished
        /// carries arguments.
        /// </summary>
        public void onRewardedVideoLoaded()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnRewardedVideoLoaded));
            }
        }

        public void onRewardedVideoFailedToLoad()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnRewardedVideoFailedToLoad));
            }
        }

        public void onRewardedVideoShown()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnRewardedVideoShown));
            }
        }

        /// <summary>
        /// amount and name are boxed into the args array in this order, matching the casts in the
        /// OnRewardedVideoFinished handler.
        /// </summary>
        public void onRewardedVideoFinished(int amount, string name)
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnRewardedVideoFinished, new object[] { amount, name }));
            }
        }

        /// <summary>
        /// Closed is queued as its own entry apart from Finished, so listeners receive both in the
        /// order the SDK raised them.
        /// </summary>
        public void onRewardedVideoClosed()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnRewardedVideoClosed));
            }
        }


        /// <summary>
        /// Banner entry points queue the four banner events that the handler table covers.
        /// </summary>
        public void onBannerLoaded()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnBannerLoaded));
            }
        }

        public void onBannerFailedToLoad()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnBannerFailedToLoad));
            }
        }

        public void onBannerShown()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnBannerShown));
            }
        }

        public void onBannerClicked()
        {
            lock (appodealCallbacksLock)
            {
                appodealCallbacks.Add(new AppodealCallback(AppodealCallbackType.OnBannerClicked));
            }
        }
    }
}
