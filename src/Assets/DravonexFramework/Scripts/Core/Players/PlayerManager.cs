using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using DravonexFramework;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Players
{
    /// <summary>
    /// Holds the profiles saved on this device and the current one. The current player is loaded
    /// on first use from the default profile, saved when the application pauses or quits, and
    /// replaced by the profile of a social account that signs in, merged with it unless the current
    /// one is untouched.
    /// </summary>
    public abstract class PlayerManager<TManager, TPlayer, TPlayerData> : Singleton<TManager>, ILogContext
        where TManager : PlayerManager<TManager, TPlayer, TPlayerData>
        where TPlayer : class, IPlayer
        where TPlayerData : class, IPlayerData
    {
        public delegate void PlayerChangedEventHandler(bool playerDataChanged);

        /// <summary>
        /// Raised when the current player is replaced; playerDataChanged tells whether the current
        /// profile entry changed with it.
        /// </summary>
        public event PlayerChangedEventHandler OnPlayerChanged;

        protected readonly List<TPlayerData> PlayerDatas = new List<TPlayerData>();

        private TPlayer currentPlayer;
        private TPlayerData currentPlayerData;

        public TPlayer CurrentPlayer
        {
            get
            {
                if (currentPlayer == null)
                    loadCurrentPlayer();
                return currentPlayer;
            }
        }

        protected int NotDefaultPlayerDatasCount
        {
            get { return PlayerDatas.FindAll(playerData => !playerData.IsDefault).Count; }
        }

        /// <summary>
        /// The pause handler is added after onAfterInit, so a subclass's own pause handling runs
        /// before the player is saved.
        /// </summary>
        protected override void Init(GameObject root)
        {
            onAfterInit();
            Singleton<ArgoApp>.Instance.ApplicationPause += onApplicationPause;
            GetSocialManager().CurrentUserChanged += onCurrentUserChanged;
        }

        public void SaveCurrentPlayer()
        {
            var player = CurrentPlayer;
            SavePlayerData(currentPlayerData);
            SavePlayer(player, currentPlayerData);
        }

        protected virtual void onAfterInit()
        {
        }

        protected abstract void LoadPlayerDatas();
        protected abstract TPlayerData GetDefaultPlayerData();
        protected abstract TPlayerData CreateNewPlayerData(SocialPlatformType platformType, string id);
        protected abstract TPlayer LoadPlayer(TPlayerData playerData);
        protected abstract void SavePlayer(TPlayer player, TPlayerData playerData);
        protected abstract void SavePlayerData(TPlayerData playerData);
        protected abstract void RemovePlayer(TPlayerData playerData);
        protected abstract void AddData(TPlayerData baseData, TPlayerData needAddData);
        /// <summary>
        /// Merges the players and passes the index of the one that holds the result.
        /// </summary>
        protected abstract IEnumerator MergePlayers(TPlayer[] players, Action<int> callback);
        /// <summary>
        /// Passes whether the player saved for a signed-in account belongs to the person playing.
        /// </summary>
        protected abstract IEnumerator IsYou(TPlayer player, Action<bool> callback);
        protected abstract ISocialManager GetSocialManager();
        protected abstract void Deauthorize(params SocialPlatformType[] platformTypes);

        /// <summary>
        /// The default profile is the current one at start; it stays marked default when saved.
        /// </summary>
        private void loadCurrentPlayer()
        {
            LoadPlayerDatas();
            currentPlayerData = GetDefaultPlayerData();
            currentPlayerData.IsDefault = true;
            currentPlayer = LoadPlayer(currentPlayerData);
        }

        private void onApplicationPause(bool pause)
        {
            if (pause && currentPlayer != null)
                SaveCurrentPlayer();
        }

        protected virtual void OnApplicationQuit()
        {
            if (currentPlayer != null)
                SaveCurrentPlayer();
        }

        private void onCurrentUserChanged(SocialPlatformType platformType)
        {
            StartCoroutine(changeUser(platformType));
        }

        /// <summary>
        /// An account seen for the first time gets its own profile that continues the current
        /// player. An account with a saved profile takes it over, if IsYou confirms it, merged
        /// with the current player unless that one is untouched; a linked profile left behind is
        /// folded into it and removed.
        /// An account that is not confirmed is signed out.
        /// </summary>
        private IEnumerator changeUser(SocialPlatformType platformType)
        {
            var user = GetSocialManager().GetCurrentUser(platformType);
            // A sign-out keeps the current profile.
            if (user == null)
                yield break;

            var current = CurrentPlayer;
            if (currentPlayerData.ContainsID(platformType, user.ID))
                yield break;

            var playerData = PlayerDatas.Find(data => data.ContainsID(platformType, user.ID));
            if (playerData == null)
            {
                playerData = CreateNewPlayerData(platformType, user.ID);
                SavePlayer(current, playerData);
                setCurrentPlayer(current, playerData);
                yield break;
            }

            var player = LoadPlayer(playerData);
            var isYou = false;
            yield return StartCoroutine(IsYou(player, result => isYou = result));
            if (!isYou)
            {
                Deauthorize(platformType);
                yield break;
            }

            var players = new[] { player, current };
            var mergedIndex = 0;
            if (!current.IsEmpty)
                yield return StartCoroutine(MergePlayers(players, index => mergedIndex = index));

            if (!currentPlayerData.IsDefault)
            {
                AddData(playerData, currentPlayerData);
                RemovePlayer(currentPlayerData);
            }

            SavePlayerData(playerData);
            SavePlayer(players[mergedIndex], playerData);
            setCurrentPlayer(players[mergedIndex], playerData);
        }

        private void setCurrentPlayer(TPlayer player, TPlayerData playerData)
        {
            var playerDataChanged = playerData != currentPlayerData;
            currentPlayer = player;
            currentPlayerData = playerData;

            if (OnPlayerChanged != null)
                OnPlayerChanged(playerDataChanged);
        }
    }
}
