/*
 * A named server variable holding its serialized value, a geo string, a value name, and a nullable
 * last-modified time. ApplyLoadedValue receives freshly loaded data with a non-null date and
 * returns a bool.
 */
using System;

namespace Assets.Extensions.Dravonex.DravonexVarServer.ServerVars
{
    public interface IServerVar
    {
        string Name { get; }

        string SerializedValue { get; }

        string ValueGeo { get; }

        string ValueName { get; }

        DateTime? LastModified { get; }

        bool ApplyLoadedValue(string serializedValue, string valueGeo, string valueName, DateTime valueDate);
    }
}
