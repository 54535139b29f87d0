using System;
using System.Collections.Generic;
using System.Globalization;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization
{
    /// <summary>
    /// Text form of a server var value: an IVarSerializable as the JSON of its dictionary, a string
    /// as itself, a number, bool or enum as invariant text, anything else as MiniJSON writes it.
    /// </summary>
    public static class ServerVarSerializer
    {
        public static string SerializeValue(object value)
        {
            IVarSerializable serializable = value as IVarSerializable;
            if (serializable != null)
            {
                return MiniJSON.Serialize(serializable.ToDictionary());
            }
            if (value is IConvertible)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return MiniJSON.Serialize(value);
        }

        /// <summary>
        /// An IVarSerializable type needs a parameterless constructor. Text that doesn't fit the
        /// type throws.
        /// </summary>
        public static T DeserializeValue<T>(string serializedValue)
        {
            Type type = typeof(T);
            if (typeof(IVarSerializable).IsAssignableFrom(type))
            {
                T value = Activator.CreateInstance<T>();
                ((IVarSerializable)value).FromDictionary((Dictionary<string, object>)MiniJSON.Deserialize(serializedValue));
                return value;
            }
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, serializedValue);
            }
            if (typeof(IConvertible).IsAssignableFrom(type))
            {
                return (T)Convert.ChangeType(serializedValue, type, CultureInfo.InvariantCulture);
            }
            return (T)MiniJSON.Deserialize(serializedValue);
        }
    }
}
