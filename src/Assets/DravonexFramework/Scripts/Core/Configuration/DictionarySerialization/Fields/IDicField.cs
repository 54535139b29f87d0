/*
 * Dictionary field bound to one integer key, which loads its Value from an int-keyed dictionary
 * and writes it back into one.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization.Fields
{
    public interface IDicField
    {
        void LoadFromDic(IDictionary<int, object> dic);
        void WriteToDic(IDictionary<int, object> dic);

        int Key { get; }
        object Value { get; set; }
    }
}
