/*
 * Holds a float value for a key, with the key and empty flag kept in CloudData.
 */
namespace Assets.PriteLor.Scripts.Core.Clouds.Datas
{
    public sealed class FloatCloudData : CloudData
    {
        public FloatCloudData(string key, float value, bool isEmpty = false) : base(key, isEmpty)
        {
            Value = value;
        }

        public float Value { get; set; }
    }
}
