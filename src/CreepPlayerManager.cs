/*
 * Keeps players and their metadata records in the config store, under file names built from each
 * record's identifier. A separate saved list of metadata paths acts as the index that is read at
 * load time. Loading walks that index, saving a record adds its path to the index once, and
 * removing a player deletes both files and drops the path. Every loaded or created record is
 * marked as living on the device. Merging appends later players into the first one, and pause
 * changes update the current player before being forwarded to the AOP join point.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Players;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Players;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Players.Cloud;

public class CreepPlayerManager : PlayerManager<CreepPlayerManager, Player, PlayerMetaData>
{
    /// <summary>
    /// Config key of the saved list of metadata file paths; LoadPlayerDatas reads it, and
    /// SavePlayerData and RemovePlayer rewrite it.
    /// </summary>
    public const string PlayerDataPathsType = "PlayerDataPaths";

    /// <summary>
    /// The identifier replaces {0}: for an identifier "abc" the player file is "abc.player" and its
    /// metadata file is "abc.playerdata".
    /// </summary>
    private const string _PLAYER_FILE_TEMPLATE = "{0}.player";
    private const string _PLAYER_DATA_FILE_TEMPLATE = "{0}.playerdata";

    private const string _USER_CONNECTED_TO_SOCIAL_PLATFORMS_ANALYTIC_KEY = "Creeps:Players:ConnectedToSocialPlatforms";

    /// <summary>
    /// Shared templates: each load, save or remove sets Path just before its call, so a Path left
    /// over from an earlier call carries no meaning.
    /// </summary>
    private static ConfigInfo playerTemplate = new ConfigInfo { Format = "jsonNetPlayerPrefs", IsSystem = false, ObjectType = typeof(Player) };
    private static ConfigInfo playerDataTemplate = new ConfigInfo { Format = "versionedBinaryPlayerPrefs", IsSystem = false, ObjectType = typeof(PlayerMetaData) };

    /// <summary>
    /// In-memory copy of the saved index; it starts empty and is replaced in LoadPlayerDatas.
    /// </summary>
    private List<string> playerDataPaths = new List<string>();

    public CreepPlayerManager() :
        base()
    { }

    protected override void onAfterInit()
    {
        Singleton<ArgoApp>.Instance.ApplicationPause += onApplicationPause;
    }

    private void onApplicationPause(bool pause)
    {
        Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
        // Going to the background clears the first-session flag, and coming back lets the player
        // collect the storage award. In both cases the pause value is then passed to the AOP
        // advice.
        if (pause)
        {
            if (player.FirstApplicationSession)
            {
                player.FirstApplicationSession = false;
            }
        }
        else
        {
            player.TakeStorageAward();
        }

        AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.ApplicationPause, pause);
    }

    protected override void LoadPlayerDatas()
    {
        // A missing index gives an empty list, so nothing is loaded and the list can still be
        // added to later.
        playerDataPaths = ConfigManager.LoadConfig<List<string>>(PlayerDataPathsType) ?? new List<string>();

        foreach (string path in playerDataPaths)
        {
            playerDataTemplate.Path = path;

            // Entries whose file does not load as PlayerMetaData are skipped, but their path stays
            // in the index.
            PlayerMetaData playerData = ConfigManager.Load(playerDataTemplate) as PlayerMetaData;
            if (playerData != null)
            {
                playerData.PlayerPosition = PlayerPosition.Device;
                PlayerDatas.Add(playerData);
                DebugController.Log(string.Format("{0}: Loaded PlayerData: {1} {2}", typeof(CreepPlayerManager).Name, playerData.Identifier, playerData.IsDefault ? "default" : string.Empty));
            }
        }
    }

    protected override PlayerMetaData GetDefaultPlayerData()
    {
        // If no entry is default, a new default entry is created and added, but it is not saved
        // here.
        foreach (PlayerMetaData playerData in PlayerDatas)
        {
            // If several records are flagged as default, the first one in PlayerDatas is returned.
            if (playerData.IsDefault)
            {
                return playerData;
            }
        }

        DebugController.Log("create new Default PlayerData");
        PlayerMetaData newData = new PlayerMetaData();
        newData.PlayerPosition = PlayerPosition.Device;
        PlayerDatas.Add(newData);

        return newData;
    }

    protected override PlayerMetaData CreateNewPlayerData(SocialPlatformType platformType, string id)
    {
        // The record is saved before it joins PlayerDatas, which stamps the device ID and
        // registers its path in the index. The analytics event then reports
        // NotDefaultPlayerDatasCount plus one.
        PlayerMetaData data = new PlayerMetaData();
        data.AddID(platformType, id);

        SavePlayerData(data);

        PlayerDatas.Add(data);

        data.PlayerPosition = PlayerPosition.Device;
        Singleton<AnalyticsManager>.Instance.SendEvent(_USER_CONNECTED_TO_SOCIAL_PLATFORMS_ANALYTIC_KEY, NotDefaultPlayerDatasCount + 1);

        return data;
    }

    protected override Player LoadPlayer(PlayerMetaData playerData)
    {
        playerTemplate.Path = string.Format(_PLAYER_FILE_TEMPLATE, playerData.Identifier);

        Player player = ConfigManager.Load(playerTemplate) as Player;
        // A missing or unreadable player file yields a fresh Player reset to defaults; it is not
        // saved here.
        if (player == null)
        {
            DebugController.Log<CreepPlayerManager>(string.Format("player in: '{0}' not foud, create new player", playerTemplate.Path));

            player = new Player();
            player.ResetToDefault();
        }

        return player;
    }

    protected override void SavePlayer(Player player, PlayerMetaData playerData)
    {
        if (player != null)
        {
            playerTemplate.Path = string.Format(_PLAYER_FILE_TEMPLATE, playerData.Identifier);
            ConfigManager.Save(playerTemplate, player);
        }
    }

    protected override void SavePlayerData(PlayerMetaData playerData)
    {
        if (playerData == null)
            return;

        // The current device ID is written into the record before it is stored, so the saved file
        // names the device that last saved it.
        playerData.DeviceID = DeviceHelper.GetDeviceID();

        playerDataTemplate.Path = string.Format(_PLAYER_DATA_FILE_TEMPLATE, playerData.Identifier);
        ConfigManager.Save(playerDataTemplate, playerData);

        // The index is rewritten only when the path is new, so saving an existing record again
        // leaves the index untouched.
        if (!playerDataPaths.Contains(playerDataTemplate.Path))
        {
            playerDataPaths.Add(playerDataTemplate.Path);
            ConfigManager.SaveConfig(PlayerDataPathsType, playerDataPaths);
        }
    }

    protected override void RemovePlayer(PlayerMetaData playerData)
    {
        if (playerData == null)
            return;

        // Both files are removed by paths derived from the identifier, whether or not they were
        // ever saved.
        playerTemplate.Path = string.Format(_PLAYER_FILE_TEMPLATE, playerData.Identifier);
        ConfigManager.Remove(playerTemplate);
        playerDataTemplate.Path = string.Format(_PLAYER_DATA_FILE_TEMPLATE, playerData.Identifier);
        ConfigManager.Remove(playerDataTemplate);

        PlayerDatas.Remove(playerData);

        // This compares the metadata path set just above, which is the same form that
        // SavePlayerData adds to the index.
        if (playerDataPaths.Contains(playerDataTemplate.Path))
        {
            playerDataPaths.Remove(playerDataTemplate.Path);
            ConfigManager.SaveConfig(PlayerDataPathsType, playerDataPaths);
        }

        // Only non-default records send the event, and the count it reports is taken after the
        // record left PlayerDatas.
        if (!playerData.IsDefault)
        {
            Singleton<AnalyticsManager>.Instance.SendEvent(_USER_CONNECTED_TO_SOCIAL_PLATFORMS_ANALYTIC_KEY, NotDefaultPlayerDatasCount);
        }
    }

    protected override void AddData(PlayerMetaData baseData, PlayerMetaData needAddData)
    {
        baseData.AddData(needAddData);
    }

    protected override IEnumerator MergePlayers(Player[] players, Action<int> callback)
    {
        // Every later player is appended into players[0], which becomes the merge result, so at
        // least one player is required. The callback always receives 0, the position of that base
        // player.
        Player basePlayer = players[0];
        for (int i = 1; i < players.Length; i++)
        {
            basePlayer.Append(players[i]);
        }

        callback(0);
        yield break;
    }

    protected override IEnumerator IsYou(Player player, Action<bool> callback)
    {
        // Always reports true and finishes in one step, without waiting.
        callback(true);
        yield break;
    }

    protected override ISocialManager GetSocialManager()
    {
        return Singleton<CreepSocialManager>.Instance;
    }

    protected override void Deauthorize(params SocialPlatformType[] platformTypes)
    {
        // Deauthorization goes to the same social manager singleton that GetSocialManager returns.
        Singleton<CreepSocialManager>.Instance.Deauthorize(platformTypes);
    }
}
