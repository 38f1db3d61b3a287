/*
 * Identifies one mail by its source file path, an entry id, a numeric Nid and a file format with a
 * sub-format. It serializes these as attributes of a MailLink XML element. MailHeader overrides
 * the XML methods and shares the writer and reader settings declared here. Packing writes one or
 * more elements into a string without an XML declaration, and unpacking reads such a string as a
 * fragment and rebuilds one MailLink per element.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Zaltenor.Mail
{

	public class MailLink
	{

		#region Type XML settings

		/// <summary>
		/// Auto conformance with no declaration lets several elements be written one after another;
		/// CheckCharacters makes the writer throw on characters XML does not allow.
		/// </summary>
		internal static XmlWriterSettings _xmlWriteSettings = new XmlWriterSettings()
		{
			ConformanceLevel = ConformanceLevel.Auto,
			OmitXmlDeclaration = true,
			CheckCharacters = true,
			Indent = true,
		};

		/// <summary>
		/// Fragment level lets the reader accept more than one top-level element.
		/// </summary>
		internal static XmlReaderSettings _xmlReadSettings = new XmlReaderSettings()
		{
			ConformanceLevel = ConformanceLevel.Fragment,
		};
		#endregion

		#region Type construction and innit

		public MailLink()
		{
		}
		/// <summary>
		/// The format is taken from the path's extension by Helper.GetFileTypeByExtension; the
		/// constructors with a format parameter set it explicitly instead.
		/// </summary>
		public MailLink(string path)
		{
			_src_path = path;
			_format = Helper.GetFileTypeByExtension(path);
		}
		public MailLink(string path, string entryId)
		{
			_src_path = path;
			_entry_id = entryId;
			_format = Helper.GetFileTypeByExtension(path);
		}
		public MailLink(string path, MailFileFormat format)
		{
			_src_path = path;
			_format = format;
		}
		public MailLink(string path, string entryId, MailFileFormat format)
		{
			_src_path = path;
			_entry_id = entryId;
			_format = format;
		}
		#endregion

		#region Props

		internal MailFileFormat _format;
		internal MailFileFormat _subformat;
		internal int _nid;
		/// <summary>
		/// Start as empty strings, so a new link has non-null EntryId and SourcePath.
		/// </summary>
		internal string _entry_id = string.Empty;
		internal string _src_path = string.Empty;

		public string EntryId
		{
			get { return _entry_id; }
			set { _entry_id = value; }
		}
		public int Nid
		{
			get { return _nid; }
			set { _nid = value; }
		}
		public string SourcePath
		{
			get { return _src_path; }
			set { _src_path = value; }
		}
		public string Filename
		{
			get { return Path.GetFileName(_src_path); }
		}
		public MailFileFormat SourceFormat
		{
			get { return _format; }
			set { _format = value; }
		}

		public MailFileFormat SourceSubFormat
		{
			get { return _subformat; }
			set { _subformat = value; }
		}
		public string FileNameForSaving
		{
			get
			{
				return Helper.PrepareMailFilename(this);
			}
		}
		#endregion

		#region XML Serialization

		/// <summary>
		/// Moves forward to the next MailLink element when the reader is on any other node, such as
		/// whitespace. A missing or non-numeric Nid leaves Nid unchanged, but a missing format
		/// attribute throws, because Enum.Parse rejects null.
		/// </summary>
		public virtual void LoadFromXML(XmlReader reader)
		{
			if (reader.Name != "MailLink")
				reader.ReadToFollowing("MailLink");
			SourcePath = reader.GetAttribute("SourcePath");
			EntryId = reader.GetAttribute("EntryId");
			string str = reader.GetAttribute("Nid");
			int nid;
			if (int.TryParse(str, out nid))
				Nid = nid;
			SourceFormat = (MailFileFormat)System.Enum.Parse(typeof(MailFileFormat), reader.GetAttribute("SourceFormat"));
			SourceSubFormat = (MailFileFormat)System.Enum.Parse(typeof(MailFileFormat), reader.GetAttribute("SourceSubFormat"));

		}
		/// <summary>
		/// All five attributes are written in every case, so an empty EntryId still appears as an
		/// empty attribute.
		/// </summary>
		public virtual void SaveToXML(XmlWriter writer)
		{
			writer.WriteStartElement("MailLink");
			writer.WriteAttributeString("SourcePath", SourcePath);
			writer.WriteAttributeString("EntryId", EntryId);
			writer.WriteAttributeString("SourceFormat", SourceFormat.ToString());
			writer.WriteAttributeString("SourceSubFormat", SourceSubFormat.ToString());
			writer.WriteAttributeString("Nid", Nid.ToString());

			writer.WriteEndElement();
		}

		public string PackLinkToString()
		{
			var sb = new System.Text.StringBuilder();
			using (var writer = XmlWriter.Create(sb, _xmlWriteSettings))
			{
				this.SaveToXML(writer);
				writer.Flush();
			}

			return sb.ToString();
		}
		public static string PackLinksToString(MailLink[] links)
		{
			var sb = new System.Text.StringBuilder();
			using (var writer = XmlWriter.Create(sb, _xmlWriteSettings))
			{
				foreach (MailLink link in links)
					link.SaveToXML(writer);

				writer.Flush();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Reads only the first MailLink element found in the string.
		/// </summary>
		public static MailLink UnpackLinkFromString(string s)
		{
			var sr = new StringReader(s);
			var result = new MailLink();
			using (var reader = XmlReader.Create(sr, _xmlReadSettings))
				result.LoadFromXML(reader);

			return result;
		}
		/// <summary>
		/// Each Read advances past the element just loaded, and LoadFromXML then moves on to the
		/// next MailLink element. Reading stops when Read returns false.
		/// </summary>
		public static MailLink[] UnpackLinksFromString(string s)
		{
			var sr = new StringReader(s);
			var result = new List<MailLink>();

			using (var reader = XmlReader.Create(sr, _xmlReadSettings))
				while (reader.Read())
				{
					var link = new MailLink();
					link.LoadFromXML(reader);
					result.Add(link);
				}

			return result.ToArray();
		}


		#endregion

	}
}
