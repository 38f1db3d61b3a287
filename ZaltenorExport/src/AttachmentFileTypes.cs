/*
 * Reads and writes the named attachment filters as XML through one shared XmlSerializer. Load
 * reads the whole file and passes the text to LoadString. Save writes through a StreamWriter,
 * which replaces any existing file.
 */
using System.IO;
using System.Xml.Serialization;
using Zaltenor.Toys;

namespace Zaltenor.Export
{
    /// <summary>The attachment filters by name, each a list of patterns such as "*.jpg;*.png".</summary>
    public class AttachmentFileTypes
    {
        /// <summary>
        /// The initializer gives a new instance an empty dictionary rather than null, so it saves
        /// as an empty list.
        /// </summary>
        public SerializableDictionary<string, string> AttachmentTypesList { get; set; } = new SerializableDictionary<string, string>();
    }

    public class AttachmentFileTypesSerializator
    {
        /// <summary>
        /// Building a serializer for a type is costly, so one is built per process and every
        /// instance shares it.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(AttachmentFileTypes));

        public void Load(string path, out AttachmentFileTypes types)
        {
            LoadString(File.ReadAllText(path), out types);
        }

        public void LoadString(string xml, out AttachmentFileTypes types)
        {
            using (StringReader reader = new StringReader(xml))
                types = (AttachmentFileTypes)serializer.Deserialize(reader);
        }

        public void Save(string path, AttachmentFileTypes types)
        {
            using (StreamWriter writer = new StreamWriter(path))
                serializer.Serialize(writer, types);
        }
    }
}
