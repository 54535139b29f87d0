/*
 * WriteXml writes each entry as an item element holding a key element and a value element, each
 * filled by an XmlSerializer for TKey or TValue. ReadXml walks the same layout back and fills the
 * dictionary. On write, the enclosing dictionary element is written by the calling serializer, but
 * ReadXml must consume that element's start and end tags itself.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// A dictionary that XmlSerializer can read and write, as
    /// &lt;dictionary&gt;&lt;item&gt;&lt;key&gt;...&lt;/key&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt;...&lt;/dictionary&gt;,
    /// where key and value hold the XmlSerializer form of each.
    /// </summary>
    [XmlRoot("dictionary")]
    public class XmlSerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        private const string ItemTag = "item";
        private const string KeyTag = "key";
        private const string ValueTag = "value";

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty <dictionary/> holds no items and has no end tag to read.
            var isEmpty = reader.IsEmptyElement;
            reader.Read();
            if (isEmpty)
                return;

            reader.MoveToContent();
            // The loop ends at the dictionary's end tag. MoveToContent after each item skips
            // whitespace, so this check sees either the next item or that end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Each item must hold exactly item, then key, then value, in this order;
                // ReadStartElement throws on any other element name.
                reader.ReadStartElement(ItemTag);

                reader.ReadStartElement(KeyTag);
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement(ValueTag);
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // A key listed twice keeps its last value.
                this[key] = value;

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            // Consumes the dictionary's end tag, leaving the reader just after it as the enclosing
            // serializer expects.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (var pair in this)
            {
                writer.WriteStartElement(ItemTag);

                writer.WriteStartElement(KeyTag);
                keySerializer.Serialize(writer, pair.Key);
                writer.WriteEndElement();

                writer.WriteStartElement(ValueTag);
                valueSerializer.Serialize(writer, pair.Value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
