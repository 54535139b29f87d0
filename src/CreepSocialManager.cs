/*
 * Runs the game's social actions on top of the SocialManager base: authorize, deauthorize, show
 * leaderboards, post, rate, and keep the score leaderboard in step with local progress. The public
 * methods start coroutines. authorizeCoroutine either reads current users or runs full
 * authorization, then passes the platforms that yielded a user to updateScoreCoroutine. That
 * coroutine keeps platforms whose settings define a Score leaderboard, fetches the matching
 * leaderboards, reads the player's scores in parallel, and sends the local progress where needed.
 * Leaderboard and post requests run inside an overlay waiting request that ends when the coroutine
 * exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.CommonImpl.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Singletons;

using Assets.Scripts.Scenes;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms;

public class CreepSocialManager : SocialManager<CreepSocialManager>
{
    /// <summary>
    /// Covers every available platform and passes no callback. With onlyValidate true, it only
    /// reads current users instead of running the authorize flow.
    /// </summary>
    public void Authorize(bool onlyValidate)
    {
        StartCoroutine(
            authorizeCoroutine(onlyValidate, null, GetAvailablePlatforms())
        );
    }

    private IEnumerator authorizeCoroutine(
        bool onlyValidate,
        Action<SocialResponseWithItem<SocialUser>> action,
        params SocialPlatformType[] platformTypes)
    {
        var authorizeSuccess = new Dictionary<SocialPlatformType, SocialUser>();
        // GetCurrentUsers results are treated as parallel to platformTypes, so users[i] belongs to
        // platformTypes[i].
        if (onlyValidate)
        {
            var users = GetCurrentUsers(platformTypes);
            for (var i = 0; i < users.Length; i++)
            {
                var user = users[i];
                // A platform with no current user is reported to the callback as a failure
                // carrying a null user.
                if (action != null)
                {
                    action(
                        new SocialResponseWithItem<SocialUser>(
                            user != null, 
                            platformTypes[i], 
                            user
                        )
                    );
                }

                if (user != null)
                {
                    authorizeSuccess[platformTypes[i]] = user;
                }
            }
        }
        else
        {
            // The base Authorize delivers all platform responses in one callback. Successful ones
            // are collected for the score sync.
            yield return StartCoroutine(
                Authorize((SocialResponseWithItem<SocialUser>[] responses) =>
                {
                    DebugController.Log(string.Format("Try authorize on {0} platforms", responses.Length));
                    foreach (var response in responses)
                    {
                        DebugController.Log(
                            string.Format(
                                "authorize[{0}] is {1}",
                                response.PlatformType,
                                response.IsSuccess
                                    ? "succeeded"
                                    : "failed"
                            )
                        );
                        if (action != null)
                        {
                            action(response);
                        }

                        if (response.IsSuccess)
                        {
                            authorizeSuccess.Add(response.PlatformType, response.Item);
                        }
                    }
                },
                    true, 
                    platformTypes
                )
            );
        }

        // With no authorized platform there is nothing to sync.
        if (authorizeSuccess.Count == 0)
            yield break;
        
        // The sync is started without yielding, so anything waiting on authorizeCoroutine resumes
        // before the scores are checked.
        StartCoroutine(
            updateScoreCoroutine(authorizeSuccess)
        );
    }

    /// <summary>
    /// Responses are only logged; no local state changes on deauthorization.
    /// </summary>
    public void Deauthorize(params SocialPlatformType[] platformTypes)
    {
        StartCoroutine(
            Deauthorize((SocialResponse[] responses) =>
                {
                    DebugController.Log(string.Format("Try deautorize on {0} platforms", responses.Length));
                    foreach (var response in responses)
                    {
                        DebugController.Log(
                            string.Format(
                                "deauthorize[{0}] is {1}",
                                response.PlatformType,
                                response.IsSuccess
                                    ? "succeeded"
                                    : "failed"
                            )
                        );
                    }
                },
                platformTypes
            )
        );
    }

    public void ShowLeaderboards()
    {
        StartCoroutine(
            showLeaderboardsCoroutine(MainPlatformType)
        );
    }

    private IEnumerator showLeaderboardsCoroutine(SocialPlatformType platformType)
    {
        // The using block keeps the overlay's waiting request open across every yield until the
        // coroutine finishes or exits early, and disposing it closes the request.
        using (var waitingReuest = IoCContainer.GetInstance<IOverlieController>().WaitingRequest())
        {
            DebugController.Log(
                String.Format("Try showLeaderboard on {0}", platformType)
            );
            // For this single platform the flag ends up holding that platform's authorize result.
            // A success also starts a score sync.
            bool authorizeSuccess = false;
            yield return StartCoroutine(
                authorizeCoroutine(false, (response) =>
                {
                    authorizeSuccess = response.IsSuccess;
                },
                    new[] { platformType }
                )
            );
            // On failure the coroutine stops here, and leaving the using block still ends the
            // waiting request.
            if (!authorizeSuccess)
                yield break;

            yield return StartCoroutine(
                ShowLeaderboards((SocialResponse response) =>
                {
                    DebugController.Log(
                    string.Format(
                        "showLeaderboard[{0}] is {1}",
                        response.PlatformType,
                        response.IsSuccess
                            ? "succeeded"
                            : "failed"
                    )
                );
                },
                    platformType
                )
            );
        }
    }

    public void Post(string text, Texture2D screenshot)
    {
        StartCoroutine(
            postCoroutine(text, screenshot, MainPlatformType)
        );
    }
    
    /// <summary>
    /// Unlike the leaderboard path, posting does not authorize first. It calls the base Post
    /// directly for the given platform.
    /// </summary>
    private IEnumerator postCoroutine(
        string text, 
        Texture2D screenshot,             
        SocialPlatformType platformType)
    {
        using (var waitingReuest = IoCContainer.GetInstance<IOverlieController>().WaitingRequest())
        {
            yield return StartCoroutine(
                Post(text, screenshot, (SocialResponse response) =>
                {
                    DebugController.Log(
                        string.Format(
                            "post[{0}] is {1}",
                            response.PlatformType,
                            response.IsSuccess
                                ? "succeeded"
                                : "failed"
                        )
                    );
                },
                    platformType
                )
            );
        }
    }

    private IEnumerator updateScoreCoroutine(Dictionary<SocialPlatformType, SocialUser> authorizeSuccess)
    {
        var settingses = new Dictionary<SocialPlatformType, ICreepSocialSettings>();
        foreach (var platformType in authorizeSuccess.Keys)
        {
            var settings = GetSettings(platformType) as ICreepSocialSettings;
            // Platforms whose settings are not ICreepSocialSettings, or that have no Score id, are
            // dropped before any request.
            if (settings == null || !settings.LeaderBoardIDs.ContainsKey(LeaderboardType.Score))
                continue;

            settingses[platformType] = settings;
        }
        
        if(settingses.Count == 0)
            yield break;

        var leaderboards = new List<SocialLeaderboard>();
        yield return StartCoroutine(
            GetLeaderboards((responses) =>
            {
                foreach (var response in responses)
                {
                    DebugController.Log(
                        string.Format(
                            "getLeaderboards[{0}] is {1}",
                            response.PlatformType,
                            response.IsSuccess
                                ? "succeeded"
                                : "failed"
                        )
                    );
                    if (!response.IsSuccess)
                        continue;

                    foreach (var item in response.Items)
                    {
                        // Only leaderboards whose id equals the platform's Score id are kept. The
                        // settingses lookup relies on responses coming only for the requested
                        // platforms, all of which are its keys.
                        if(item.LeaderboardID == settingses[response.PlatformType].LeaderBoardIDs[LeaderboardType.Score])
                            leaderboards.Add(item);
                    }
                }
            },
                new List<SocialPlatformType>(settingses.Keys).ToArray()
            )
        );

        if (leaderboards.Count == 0)
            yield break;

        var needUpdateScore = new List<SocialLeaderboard>();
        // There is one operation per leaderboard. Each is started at once with Play, and
        // WaitOperations then waits for all of them together.
        var operations = new ISyncOperation[leaderboards.Count];
        for (var i = 0; i < leaderboards.Count; i++)
        {
            var leaderboard = leaderboards[i];
            var operation = new CoroutineScenarioItem(
                GetScores(leaderboard, (response) =>
                {
                    DebugController.Log(
                        string.Format(
                            "getScores[{0}] is {1}",
                            response.PlatformType,
                            response.IsSuccess
                                ? "succeeded"
                                : "failed"
                        )
                    );
                    // If several score items arrive, the last one is used.
                    long? score = null;
                    if (response.IsSuccess)
                    {
                        foreach (var item in response.Items)
                        {
                            score = item.Value;
                            DebugController.Log(
                                    string.Format(
                                    "score[{0}] = {1}",
                                    leaderboard.PlatformType,
                                    score
                                )
                            );
                        }
                    }

                    // If TryUpdateProgress accepts the remote score, every leaderboard is queued
                    // for an update. Otherwise this leaderboard is queued when it has no remote
                    // score or its score is below the local code. For example, a local code of 120
                    // and a remote 90 that TryUpdateProgress rejects queues this leaderboard,
                    // since 90 < 120.
                    if (score.HasValue && 
                        Singleton<Game>.Instance.Player.TryUpdateProgress(score.Value))
                    {
                        // This assigns the leaderboards list itself, so later callbacks see equal
                        // counts and skip the else branch.
                        needUpdateScore = leaderboards;
                    }
                    else if (needUpdateScore.Count < leaderboards.Count)
                    {
                        if (!score.HasValue ||
                            (score.HasValue && score.Value < Singleton<Game>.Instance.Player.LastDungeonPosition.ToCode()))
                            needUpdateScore.Add(leaderboard);
                    }
                },
                    authorizeSuccess[leaderboard.PlatformType].ID
                )
            );
            operation.Play();
            operations[i] = operation;
        }
        yield return this.WaitOperations(operations);
        if(needUpdateScore.Count == 0)
            yield break;
        
        // Every queued leaderboard gets the current LastDungeonPosition.ToCode(). The updates are
        // started without waiting for each other.
        foreach (var leaderboard in needUpdateScore)
        {
            StartCoroutine(
                UpdateScore(
                leaderboard.LeaderboardID, 
                Singleton<Game>.Instance.Player.LastDungeonPosition.ToCode(), 
                (response) => DebugController.Log(
                    string.Format(
                        "updateScore[{0}] is {1}",
                        response.PlatformType,
                        response.IsSuccess
                            ? "succeeded"
                            : "failed"
                    )
                ), 
                leaderboard.PlatformType)
            ); 
        }
    }

    /// <summary>
    /// The Coroutine is returned so callers can yield until the rating request completes.
    /// </summary>
    public Coroutine Rate()
    {
        return StartCoroutine(
            rateCoroutine(MainPlatformType)
        );
    }

    private IEnumerator rateCoroutine(SocialPlatformType platformType)
    {
        // Rated is set before the request and then overwritten by the response's success, so it
        // stays true while the request is pending. The base Rate enumerator is returned directly
        // rather than wrapped.
        Singleton<Game>.Instance.Player.Rated = true;
        return Rate((response) =>
        {
            Singleton<Game>.Instance.Player.Rated = response.IsSuccess;
            DebugController.Log(
                string.Format(
                    "Rate[{0}] is {1}",
                    response.PlatformType,
                    response.IsSuccess
                        ? "succeeded"
                        : "failed"
                )
            );
        },
            platformType
        );
    }
}
