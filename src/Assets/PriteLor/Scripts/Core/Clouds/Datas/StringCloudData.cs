/*
 * Holds a string value for a key, with the key and empty flag kept in CloudData.
 */
namespace Assets.PriteLor.Scripts.Core.Clouds.Datas
{
    public sealed class StringCloudData : CloudData
    {
        public StringCloudData(string key, string value, bool isEmpty = false) : base(key, isEmpty)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
