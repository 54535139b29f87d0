/*
 * Loads Advertisement assets from every asset bundle file in the directories returned by
 * AllDirectoryInfos. It publishes them as both a list and a FixatedCollection, then raises
 * OnAdsLoaded. On Awake it first runs Executing on whatever is already on disk, then passes itself
 * to ServerAssetsManager.UpdateAssets, which either queues a background update or calls Execute
 * directly.
 */
using Assets.DravonexFramework.Scripts.Core.Analytics;
using System;
using System.Linq;
using System.Collections.Generic;
using DravonexFramework;
using System.Collections;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.Collections;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.ServerAssets.Updaters;

namespace Assets.PriteLor.Scripts.Core.ServerAssets.Updaters.Ads
{
    public class AdsUpdater : ServerAssetsUpdater
    {
        public event Action OnAdsLoaded;

        public FixatedCollection<Advertisement> FixatedAdvertisements =
            new FixatedCollection<Advertisement>(new List<Advertisement>());

        public List<Advertisement> Advertisements = new List<Advertisement>();

        protected override void Awake()
        {
            base.Awake();
            // The load from local files completes before the updater is handed to the server asset
            // manager.
            StartCoroutine(executeAndUpdate());
        }

        private IEnumerator executeAndUpdate()
        {
            yield return StartCoroutine(Executing());
            ServerAssetsManager.Instance.UpdateAssets(this);
        }

        protected override IEnumerator Executing()
        {
            DebugController.Log(GetType(), "StartExecute");
            // Loading fills a new list, so the published Advertisements list stays unchanged until
            // the swap below.
            var advertisements = new List<Advertisement>();

            var loaders = new List<Coroutine>();
            foreach (var directory in AllDirectoryInfos())
            {
                DebugController.Log(string.Format("Load from {0}", directory.FullName));
                foreach (var file in directory.GetFiles())
                {
                    // All files start loading at once. Every coroutine adds to the same list, so
                    // the order of ads follows the order in which the loads complete.
                    loaders.Add(StartCoroutine(load(file, advertisements)));
                }
            }
            // Waiting on each loader in turn only finishes after all of them have finished.
            foreach (var loader in loaders)
            {
                yield return loader;
            }

            Advertisements = advertisements;
            // The fixated view is rebuilt over the new list. Holders of the old instance keep the
            // old ads.
            FixatedAdvertisements = new FixatedCollection<Advertisement>(Advertisements);
            if (OnAdsLoaded != null)
                OnAdsLoaded();
            DebugController.Log(GetType(), "End Execute");
        }

        private IEnumerator load(FileInfo fileInfo, List<Advertisement> advertisements)
        {
            var www = new WWW(("file://" + fileInfo.FullName));
            DebugController.Log(GetType(), string.Format("Load file {0}", www.url));
            yield return www;
            var assetBundle = www.assetBundle;
            // Files that are not asset bundles are skipped without adding anything.
            if (assetBundle == null)
                yield break;
            foreach (var asset in assetBundle.LoadAllAssets())
            {
                var advertisement = asset as Advertisement;
                if (advertisement != null)
                    advertisements.Add(advertisement);
            }
            // Unload(false) frees the bundle but keeps the assets already loaded, so the collected
            // Advertisement objects remain usable.
            assetBundle.Unload(false);
        }
    }
}
