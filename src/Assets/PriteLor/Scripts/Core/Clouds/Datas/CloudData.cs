/*
 * Base for keyed cloud values; IsEmpty flags a missing value and cannot be changed after
 * construction.
 */
namespace Assets.PriteLor.Scripts.Core.Clouds.Datas
{
    public abstract class CloudData
    {
        protected CloudData(string key, bool isEmpty)
        {
            Key = key;
            IsEmpty = isEmpty;
        }

        public string Key { get; private set; }
        public bool IsEmpty { get; private set; }
    }
}
