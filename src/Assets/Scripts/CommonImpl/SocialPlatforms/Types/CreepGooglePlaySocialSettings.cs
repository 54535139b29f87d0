/*
 * Provides fixed Google Play settings for the game: app id, bundle id, a 10 authorize timeout, one
 * score leaderboard id, and a flag supplied by the caller. Leaderboards are exposed two ways:
 * keyed by LeaderboardType through the public LeaderBoardIDs used by ICreepSocialSettings, and
 * keyed by prefixed strings through the explicit IGooglePlaySocialSettings members. No
 * achievements are configured. ApplicationUrl is built from the platform settings singleton, not
 * from this class's fields.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders;

namespace Assets.Scripts.CommonImpl.SocialPlatforms.Types
{
    public class CreepGooglePlaySocialSettings : IGooglePlaySocialSettings, ICreepSocialSettings, ISocialSettings
    {
        private readonly string appID;
        private readonly string bungleID;
        private readonly float authorizeTimeout;

        /// <summary>
        /// Only LeaderboardType.Score is registered. CreepSocialManager's score sync skips any
        /// settings that lack this key.
        /// </summary>
        private readonly Dictionary<LeaderboardType, string> leaderBoardIDs;
        private readonly bool _saveResolvingError;

        /// <summary>
        /// saveResolvingError is only stored and handed back through SaveResolvingError.
        /// </summary>
        public CreepGooglePlaySocialSettings(bool saveResolvingError)
        {
            appID = "YOUR_GOOGLE_PLAY_APP_ID";
            bungleID = "com.ellarix.pixeldrop";
            leaderBoardIDs = new Dictionary<LeaderboardType, string>{
                    {LeaderboardType.Score, "YOUR_SCORE_LEADERBOARD_ID"},
            };

            _saveResolvingError = saveResolvingError;

            authorizeTimeout = 10F;
        }

        public float AuthorizeTimeout
        {
            get { return authorizeTimeout; }
        }

        public string AppID
        {
            get { return appID; }
        }

        public string BundleID
        {
            get { return bungleID; }
        }

        /// <summary>
        /// Keys are built from the leaderboard type in lower case, so LeaderboardType.Score maps to
        /// "com_ellarix_pixeldrop_gc_leaderboard_score".
        /// </summary>
        Dictionary<string, string> IGooglePlaySocialSettings.LeaderBoardIDs
        {
            get
            {
                // A new dictionary is built on each read. Indexer assignment means two types whose
                // lowered names match would overwrite each other instead of throwing.
                var ids = new Dictionary<string, string>();
                foreach (var pair in leaderBoardIDs)
                {
                    ids["com_ellarix_pixeldrop_gc_leaderboard_" + pair.Key.ToString().ToLower()] = pair.Value;
                }
                return ids;
            }
        }

        Dictionary<string, string> IGooglePlaySocialSettings.AchievementsIDs
        {
            get
            {
                // A new empty map is returned, so no achievements are configured for this
                // platform.
                return new Dictionary<string, string>();
            }
        }

        public bool SaveResolvingError
        {
            get
            {
                return _saveResolvingError;
            }
        }

        /// <summary>
        /// The same dictionary instance is returned on every read, not a copy. CreepSocialManager
        /// matches fetched leaderboard ids against its Score entry.
        /// </summary>
        public Dictionary<LeaderboardType, string> LeaderBoardIDs 
        { 
            get 
            { 
                return leaderBoardIDs; 
            } 
        }

        public string ApplicationUrl
        {
            get
            {
                // The id comes from the PlatformSettings singleton's BungleID, not from this
                // class's bundleID field.
                return AppPathHelper.GetPath(
                    SocialPlatformType.GooglePlay, 
                    AppPathHelper.TemplateType.HTTP,
                    SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration.BungleID
                );
            }
        }
    }
}
