/*
 * Adds a result item to CloudResponse; CloudManager passes null as the item when a get fails.
 */
namespace Assets.PriteLor.Scripts.Core.Clouds.Responses
{
    public class CloudResponseWithItem<T> : CloudResponse where T : class
    {
        private readonly T item;

        public CloudResponseWithItem(bool isSuccess, T item) : base(isSuccess)
        {
            this.item = item;
        }

        public T Item
        {
            get { return item; }
        }
    }
}
