/*
 * Extends a social response with a list of results that FriendScoresManager indexes into for
 * scores.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses
{
    using System.Collections.Generic;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public class SocialResponseWithItems<T> : SocialResponse where T : class
    {
        private readonly List<T> items;

        public SocialResponseWithItems(bool isSuccess, SocialPlatformType platformType, List<T> items)
            : base(isSuccess, platformType)
        {
            // The list reference is kept as given, so later changes by its creator show through
            // Items.
            this.items = items;
        }

        public List<T> Items
        {
            get { return items; }
        }
    }
}
