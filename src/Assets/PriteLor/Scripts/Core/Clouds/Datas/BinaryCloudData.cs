/*
 * Holds a byte-array value for a key, with the key and empty flag kept in CloudData.
 */
namespace Assets.PriteLor.Scripts.Core.Clouds.Datas
{
    public sealed class BinaryCloudData : CloudData
    {
        public BinaryCloudData(string key, byte[] value, bool isEmpty = false) : base(key, isEmpty)
        {
            Value = value;
        }

        public byte[] Value { get; set; }
    }
}
