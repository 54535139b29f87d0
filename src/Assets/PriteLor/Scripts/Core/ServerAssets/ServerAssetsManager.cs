/*
 * Runs server asset updates on one background thread fed by a queue, then calls each updater's
 * Execute back on Unity's main thread from a coroutine. UpdateAssets either calls Execute at once,
 * when the updater has already tried updating, or enqueues the updater under a lock and starts a
 * new worker thread if the current one is not alive. The worker dequeues and runs updaters until
 * the queue is empty, then its thread ends. For each queued updater, a coroutine polls every frame
 * until that updater reports UpdatingTried or the worker has stopped, and then calls Execute.
 */
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.ServerAssets.Updaters;
using Assets.PriteLor.Scripts.Core.ServerAssets.Updaters.Ads;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;
using System.Collections;
using DravonexFramework;
using System.Collections.Generic;
using System.Threading;

namespace Assets.PriteLor.Scripts.Core.ServerAssets
{
    public class ServerAssetsManager : Singleton<ServerAssetsManager>
    {
        /// <summary>
        /// The worker thread. A .NET Thread cannot be restarted, so a fresh one replaces it once it
        /// has finished.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Guards the queue, which is shared between the main thread and the worker.
        /// </summary>
        private readonly object sync = new object();
        private readonly Queue<ServerAssetsUpdater> updaters = new Queue<ServerAssetsUpdater>();
        public ServerAssetsManager()
        {
        }
        protected override void Init(GameObject root)
        {
            // The thread is created but not started. IsAlive is false for an unstarted thread, so
            // the first UpdateAssets call replaces it and starts a new one.
            thread = createThread();
        }

        private Thread createThread()
        {
            return new Thread(() =>
            {
                // The worker ends once the queue has been drained; a later UpdateAssets call
                // starts a new worker.
                while (updaters.Count > 0)
                {
                    ServerAssetsUpdater updater;
                    lock (sync)
                        updater = updaters.Dequeue();
                    DebugController.Log(GetType(), string.Format("start update {0}", updater.GetType().Name));
                    // This runs on the worker thread, not on Unity's main thread.
                    updater.UpdateAssets();
                }
            });
        }

        public void UpdateAssets(ServerAssetsUpdater updater)
        {
            DebugController.Log(GetType(), string.Format("start UpdateAssets"));
            if (updater.UpdatingTried)
            {
                DebugController.Log(GetType(), string.Format("updater.UpdatingTried, try Execute"));
                updater.Execute();
                return;
            }
            DebugController.Log(GetType(), string.Format("!updater.UpdatingTried, try Update"));
            lock (sync)
            {
                updaters.Enqueue(updater);
                // Only one worker runs at a time. A live worker picks up the new item in its own
                // loop.
                if (!thread.IsAlive)
                {
                    thread = createThread();
                    thread.Start();
                    DebugController.Log(GetType(), string.Format("start thread"));
                }
            }
            StartCoroutine(waitUpdate(updater));
        }

        private IEnumerator waitUpdate(ServerAssetsUpdater updater)
        {
            // Checked once per frame. Waiting also ends when the worker has stopped, so Execute
            // still runs after the queue has finished.
            while (!updater.UpdatingTried && thread.IsAlive)
                yield return null;
            DebugController.Log(GetType(), string.Format("updater.UpdatingTried, try Execute"));
            updater.Execute();
        }
    }
}
