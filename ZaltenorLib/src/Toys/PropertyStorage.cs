using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Zaltenor.Toys
{
    /// <summary>
    /// A dictionary XmlSerializer can write: each pair becomes
    /// &lt;item&gt;&lt;key&gt;...&lt;/key&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt;.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keys = new XmlSerializer(typeof(TKey));
            XmlSerializer values = new XmlSerializer(typeof(TValue));
            bool empty = reader.IsEmptyElement;
            reader.Read();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keys.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)values.Deserialize(reader);
                reader.ReadEndElement();
                Add(key, value);
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keys = new XmlSerializer(typeof(TKey));
            XmlSerializer values = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keys.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                values.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// A setting held as text, with the kind of editor it needs and, for a choice, the values it
    /// may take.
    /// </summary>
    public class Property
    {
        /// <summary>Directory and File are older names of vtFolder and vtFileSave.</summary>
        public enum ValueType
        {
            vtString,
            vtStringArray,
            vtCheck,
            vtFolder,
            vtFileSave,
            Directory = vtFolder,
            File = vtFileSave
        }

        /// <summary>For XmlSerializer.</summary>
        public Property()
            : this(string.Empty)
        {
        }

        public Property(string value)
            : this(value, ValueType.vtString, string.Empty)
        {
        }

        public Property(string value, string description)
            : this(value, ValueType.vtString, description)
        {
        }

        public Property(bool value, string description)
            : this(value.ToString(), ValueType.vtCheck, description)
        {
        }

        /// <summary>A choice among possibleValues, starting at the one with that index.</summary>
        public Property(int index, string[] possibleValues, string description)
            : this(possibleValues[index], ValueType.vtStringArray, description)
        {
            PossibleValues = possibleValues;
        }

        public Property(string value, ValueType type, string description)
        {
            Value = value;
            Type = type;
            Description = description;
        }

        public string Value { get; set; }

        public string Description { get; set; }

        public ValueType Type { get; set; }

        public string[] PossibleValues { get; set; }

        /// <summary>The value as a list whose items are separated by ";".</summary>
        public string[] ValueToArray()
        {
            return (Value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal Property Copy()
        {
            return (Property)MemberwiseClone();
        }
    }

    /// <summary>Named properties; the indexer gives null for a name not held.</summary>
    [XmlRoot("properties")]
    public class PropertyStorage : SerializableDictionary<string, Property>, ICloneable
    {
        public new Property this[string name]
        {
            get
            {
                Property property;
                return TryGetValue(name, out property) ? property : null;
            }
            set { base[name] = value; }
        }

        /// <summary>The value, or null when no property has that name.</summary>
        public string GetPropertyValue(string name)
        {
            Property property = this[name];
            return property == null ? null : property.Value;
        }

        /// <summary>Sets the value, adding a plain text property when none has that name.</summary>
        public void SetPropertyValue(string name, string value)
        {
            Property property = this[name];
            if (property == null)
                Add(name, new Property(value));
            else
                property.Value = value;
        }

        /// <summary>A copy whose properties can change without touching these.</summary>
        public object Clone()
        {
            PropertyStorage copy = new PropertyStorage();
            foreach (KeyValuePair<string, Property> pair in this)
                copy.Add(pair.Key, pair.Value.Copy());
            return copy;
        }
    }
}
