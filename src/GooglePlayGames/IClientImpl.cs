/*
 * Builds a PlatformConfiguration from client configuration, fetches player stats for a native api
 * client pointer into a status-and-stats callback, and creates a TokenClient given a reset flag.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;
using UnityEngine;


namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        void GetPlayerStats(
    IntPtr apiClientPtr,
    System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        TokenClient CreateTokenClient(bool reset);
    }
}
