/*
 * Object that converts itself to and from a dictionary keyed by integers.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization
{
    public interface IDicObject
    {
        void ParseDic(Dictionary<int, object> dic);
        Dictionary<int, object> ToDic();
    }
}
