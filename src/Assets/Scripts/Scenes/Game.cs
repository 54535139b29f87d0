/*
 * Singleton that exposes the current player from CreepPlayerManager and re-raises the manager's
 * OnPlayerChanged through its own event, subscribing in Init. On application pause it logs the
 * status and calls ActualizeDailyWord on the current player.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Players;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Players;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Scenes
{
    public class Game : Singleton<Game>
    {
        public const bool TestMode = false;

        public static readonly TimeSpan NotificationTimeSpan = TimeSpan.FromDays(1);

        public Game()
        {
        }

        public Player Player
        {
            get { return CreepPlayerManager.Instance.CurrentPlayer; }
        }

        public event PlayerManager<CreepPlayerManager, Player, PlayerMetaData>.PlayerChangedEventHandler OnPlayerChanged;

        protected override void Init(GameObject root)
        {
            CreepPlayerManager.Instance.OnPlayerChanged += onPlayerChanged;
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // This runs for both pausing and resuming, with pauseStatus true and false
            // respectively.
            DebugController.LogWarning(string.Format("Application paused. pauseStatus = {0}", pauseStatus));
            CreepPlayerManager.Instance.CurrentPlayer.ActualizeDailyWord();
        }

        private void onPlayerChanged(bool playerDataChanged)
        {
            // With no subscribers, the change is not forwarded anywhere.
            if (OnPlayerChanged != null)
            {
                OnPlayerChanged(playerDataChanged);
            }
        }
    }
}
