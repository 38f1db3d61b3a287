/*
 * Holds a list of activation records and converts it to and from an XML string with XmlSerializer.
 * ActivationInfo owns the list, which Items creates on first access. Each ActivationInfoItem is a
 * flat set of public fields that become child elements. Saving writes through a private XmlWriter
 * over a StringBuilder. Loading parses the string with DTDs prohibited and returns a new
 * ActivationInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.XPath;

namespace QLM
{
    /// <summary>
    /// Stores the list of activation infos.
    /// </summary>
    [ComVisible(false)]
    public class ActivationInfo
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivationInfo()
        {
        }
        #endregion

        #region Data Memebers
        /// <summary>
        /// Because XmlElement is applied to the list itself, there is no wrapper element: each
        /// ActivationInfoItem is written as its own sibling Items element under the root. The Item
        /// root name on that class is not used here.
        /// </summary>
        [XmlElementAttribute("Items")]
        public List<ActivationInfoItem> m_Items;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the list of activation info items.
        /// </summary>
        public IList<ActivationInfoItem> Items
        {
            get
            {
                // Creates the list lazily, so Items never returns null. The same object is
                // returned each time, so adding to it changes m_Items directly.
                if (m_Items == null)
                    m_Items = new List<ActivationInfoItem>();
                return m_Items;
            }
        }
        #endregion

        #region Xml Serialization

        /// <summary>
        /// Serialize the class to XML stream.
        /// </summary>
        public string SaveToXmlString()
        {
            return SaveToXmlString(this);
        }

        /// <summary>
        /// Serialize the class to XML stream.
        /// </summary>
        public static string SaveToXmlString(ActivationInfo info)
        {
            // Serializes the instance.
            return _SaveToXmlString(info);
        }

        /// <summary>
        /// Deserialize the class from XML stream.
        /// </summary>
        public static ActivationInfo LoadFromXmlString(string xml)
        {
            return _LoadFromXmlString(xml);
        }

        /// <summary>
        /// Serialize the class to XML stream.
        /// </summary>
        private static String _SaveToXmlString(ActivationInfo info)
        {
            // Creates an instance of the XmlSerializer class; specifies the type of object to serialize.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.OmitXmlDeclaration = false;
            settings.Indent = true;
            XmlWriter writer;
            StringBuilder sb = new StringBuilder();
            writer = XmlWriter.Create(sb, settings);
            try
            {
                // Creates an instance of the XmlSerializer class; specifies the type of object to serialize.
                XmlSerializer serializer = new XmlSerializer(typeof(ActivationInfo));
                // Serializes the instance.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                ns.Add(string.Empty, string.Empty);
                serializer.Serialize(writer, info, ns);
            }
            finally
            {
                // Disposing the writer flushes any buffered output into sb, which is why the
                // string is read only after the finally block.
                if(writer != null)
                    writer.Dispose();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Deserialize the class from XML stream.
        /// </summary>
        private static ActivationInfo _LoadFromXmlString(string xml)
        {
            ActivationInfo info = null;

            // A null string throws from the StringReader constructor, and XML that does not match
            // the ActivationInfo shape throws from Deserialize.
            StringReader reader = new StringReader(xml);
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ActivationInfo));
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With DTD processing prohibited, any DOCTYPE in the input makes the reader throw,
                // and a null resolver keeps the reader from fetching external resources.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
                {
                    info = (ActivationInfo)serializer.Deserialize(xmlReader);
                }
            }
            finally
            {
                // The StringReader is closed even when parsing throws, and the exception still
                // reaches the caller.
                reader.Dispose();
            }
            return info;
        }
        #endregion
    }

    /// <summary>
    /// Stores the activation info.
    /// </summary>
    [ComVisible(false)]
    [XmlRootAttribute("Item")]
    public class ActivationInfoItem
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivationInfoItem()
        {
            // XmlSerializer and new records both start from this state: strings are empty, numbers
            // are 0 and ActivationDate is the local time at construction. Elements missing from
            // the XML keep these values.
            _Init(String.Empty, String.Empty, String.Empty, String.Empty, 0, 0, DateTime.Now, String.Empty, String.Empty, 0, String.Empty);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivationInfoItem(string ActivationKey, string ComputerKey, string ComputerID, string ComputerName)
        {
            // This constructor takes the activation and computer keys first, which is a different
            // order from _Init, so it rearranges them when forwarding. The product fields get the
            // same defaults as the parameterless constructor.
            _Init(ComputerName, ComputerID, ActivationKey, ComputerKey, 0, 0, DateTime.Now, String.Empty, String.Empty, 0, String.Empty);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivationInfoItem(string ComputerName, string ComputerID, string ActivationKey, string ComputerKey, int ProductVersionMajor, int ProductVersionMinor, DateTime ActivationDate, string UserEmail, string UserFullName, int ProductID, string ProductGUIDPersistenceKey)
        {
            _Init(ComputerName, ComputerID, ActivationKey, ComputerKey, ProductVersionMajor, ProductVersionMinor, ActivationDate, UserEmail, UserFullName, ProductID, ProductGUIDPersistenceKey);
        }

        /// <summary>
        /// This is the single place where every field is assigned, and all three constructors go
        /// through it.
        /// </summary>
        private void _Init(string ComputerName, string ComputerID, string ActivationKey, string ComputerKey, int ProductVersionMajor, int ProductVersionMinor, DateTime ActivationDate, string UserEmail, string UserFullName, int ProductID, string ProductGUIDPersistenceKey)
        {
            this.ComputerName = ComputerName;
            this.ComputerID = ComputerID;
            this.ActivationKey = ActivationKey;
            this.ComputerKey = ComputerKey;
            this.ProductVersionMajor = ProductVersionMajor;
            this.ProductVersionMinor = ProductVersionMinor;
            this.ActivationDate = ActivationDate;
            this.UserEmail = UserEmail;
            this.UserFullName = UserFullName;
            this.ProductID = ProductID;
            this.ProductGUIDPersistenceKey = ProductGUIDPersistenceKey;
        }
        #endregion

		#region Data Members
		/// <summary>
		/// Each public field is written as a child element with the given name, and a string field
		/// that is null is left out of the XML.
		/// </summary>
		[XmlElementAttribute("ComputerName")]
		public string ComputerName;

		[XmlElementAttribute("ComputerID")]
		public string ComputerID;

		[XmlElementAttribute("ActivationKey")]
		public string ActivationKey;

		[XmlElementAttribute("ComputerKey")]
		public string ComputerKey;

		[XmlElementAttribute("ProductVersionMajor")]
		public int ProductVersionMajor;

		[XmlElementAttribute("ProductVersionMinor")]
		public int ProductVersionMinor;

		[XmlElementAttribute("ActivationDate")]
		public DateTime ActivationDate;

		[XmlElementAttribute("UserEmail")]
		public string UserEmail;

		[XmlElementAttribute("UserFullName")]
		public string UserFullName;

		[XmlElementAttribute("ProductID")]
		public int ProductID;

		[XmlElementAttribute("ProductGUIDPersistenceKey")]
		public string ProductGUIDPersistenceKey;
		#endregion
	}
}
