/*
 * Base for one platform's achievement, exposing an ID, a type and a progress value, and it passes
 * the platform type to SocialItem.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements
{
    public abstract class SocialAchievement : SocialItem
    {
        public abstract string ID { get; }

        public abstract AchievementType Type { get; }

        public abstract float Progress { get; }

        /// <summary>
        /// These are the bounds of the progress scale, 0 to 100; nothing in this class clamps
        /// Progress to them.
        /// </summary>
        public const float PROGRESS_MAX_VALUE = 100f;

        public const float PROGRESS_MIN_VALUE = 0f;

        protected SocialAchievement(SocialPlatformType platformType) 
            : base(platformType)
        {
        }
    }
}
