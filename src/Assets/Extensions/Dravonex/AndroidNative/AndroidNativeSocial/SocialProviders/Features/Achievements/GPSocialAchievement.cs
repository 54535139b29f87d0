/*
 * Represents a Google Play achievement whose properties ignore any state and return fixed values:
 * a null ID, the non-incremental type and zero progress. Only the platform type, GooglePlay, is
 * passed to the base class.
 */
using System;
using GooglePlayGames.BasicApi;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements
{
    public class GPSocialAchievement : SocialAchievement
    {
        public GPSocialAchievement()
	    : base(SocialPlatformType.GooglePlay)
        {}

        /// <summary>
        /// Code that matches or looks up achievements by ID receives null for every instance.
        /// </summary>
        public override string ID
        {
            get
            {
                return null;
            }
        }

        public override AchievementType Type
        {
            get
            {
			    return AchievementType.NotIncremental;
            }
        }

        public override float Progress
        {
            get
            {
                return 0;
            }
        }
    }
}
