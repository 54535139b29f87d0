using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization.Fields;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization
{
    /// <summary>
    /// An object whose state is the list of fields the subclass gives, TKey naming its field ids;
    /// each field reads and writes its own entry of the dictionary.
    /// </summary>
    public abstract class DicObject<TKey> : IDicObject where TKey : struct, IFormattable, IConvertible, IComparable
    {
        private readonly List<IDicField> fields;

        protected DicObject(List<IDicField> fields)
        {
            this.fields = fields;
        }

        public void ParseDic(Dictionary<int, object> dic)
        {
            foreach (var field in fields)
                field.LoadFromDic(dic);
        }

        public Dictionary<int, object> ToDic()
        {
            var dic = new Dictionary<int, object>();
            foreach (var field in fields)
                field.WriteToDic(dic);
            return dic;
        }
    }
}
