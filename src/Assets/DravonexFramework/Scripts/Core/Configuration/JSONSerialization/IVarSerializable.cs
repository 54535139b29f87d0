/*
 * Object that converts itself to and from a string-keyed dictionary of values.
 */
using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization
{
    public interface IVarSerializable
    {
        Dictionary<String, Object> ToDictionary();
        void FromDictionary(Dictionary<String, Object> dic);
    }
}
