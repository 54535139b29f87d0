/*
 * Adds one result object to a social response's success flag and platform; it is stored as given
 * and exposed read-only.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses
{
    public class SocialResponseWithItem<T> : SocialResponse where T : class
    {
        private readonly T item;

        public SocialResponseWithItem(bool isSuccess, SocialPlatformType platformType, T item)
            : base(isSuccess, platformType)
        {
            this.item = item;
        }

        public T Item
        {
            get { return item; }
        }
    }
}
