/*
 * Extends a mail link with the header fields of a message and turns them into and out of one XML
 * element per header. Each field is written as an attribute only when it holds a value, and every
 * attribute string first passes through Fix, which swaps control characters for underscores. Times
 * are kept in UTC and stored as Windows file times. The date format given to the constructor is
 * used only when filling text templates. The pack and unpack methods wrap SaveToXML and
 * LoadFromXML around a string, using the XML settings declared in MailLink.
 */
using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace Zaltenor.Mail
{
	public class MailHeader : MailLink
	{
		#region Props

		private Dictionary<string, string> _dictionary;

		/// <summary>
		/// -1 means no cache id; SaveToXML writes CacheId only when it is zero or more.
		/// </summary>
		private int _cache_id = -1;
		private long _size;
		private string _subject;
		private MailAddress _from;
		private MailAddresses _to;
		private MailAddresses _cc;
		private MailAddresses _bcc;
		private DateTime _delivery_time = NullTime;
		private DateTime _submit_time = NullTime;
		private string _int_path;
		private bool _has_att;

		private string dateFormat;

		#region Virtuals

		public static string DataStringFormat = "d MM yyyy";
		public static string TimeStringFormat = "HH mm ss";
		/// <summary>
		/// Times with a year of 1900 or earlier count as unset; NullTime has year 1, so it reads as
		/// no time.
		/// </summary>
		public static int MinValidTimeYear = 1900;
		public static DateTime NullTime = DateTime.MinValue;

		/// <summary>
		/// Matches each character from 0x00 to 0x1F; the regex is built on the first call to Fix.
		/// </summary>
		private static Lazy<Regex> ControlChars = new Lazy<Regex>(
			() => new Regex(@"[\x00-\x1F]", RegexOptions.Compiled));

		public virtual int CacheId
		{
			get { return _cache_id; }
			set { _cache_id = value; }
		}
		public virtual long Size
		{
			get { return _size; }
			set { _size = value; }
		}

		private decimal? _sizeKB;
		/// <summary>
		/// Computed once from Size on first read and cached, e.g. Size 2500 gives 2.5. A cached
		/// value does not follow later changes to Size, and the setter overrides it.
		/// </summary>
		public virtual decimal SizeKB
		{
			get
			{
				if (!_sizeKB.HasValue)
					_sizeKB = _size > 0 ? (decimal)_size / 1000 : 0;
				return _sizeKB.Value;
			}
			set { _sizeKB = value; }
		}

		public virtual string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}
		public virtual MailAddress From
		{
			get { return _from; }
			set { _from = value; }
		}
		public virtual MailAddresses To
		{
			get { return _to; }
			set { _to = value; }
		}
		public virtual MailAddresses CC
		{
			get { return _cc; }
			set { _cc = value; }
		}
		public virtual MailAddresses BCC
		{
			get { return _bcc; }
			set { _bcc = value; }
		}

		public virtual bool HasDeliveryTime
		{
			get { return _delivery_time.Year > MinValidTimeYear; }
		}
		/// <summary>
		/// The field holds UTC; the getter converts to local time and the setter converts the
		/// incoming value to UTC.
		/// </summary>
		public virtual DateTime DeliveryTime
		{
			get { return _delivery_time.ToLocalTime(); ; }
			set { _delivery_time = value.ToUniversalTime(); }
		}
		public virtual DateTime DeliveryTimeUTC
		{
			get { return _delivery_time; }
			set { _delivery_time = value; }
		}
		public virtual bool HasSubmitTime
		{
			get { return _submit_time.Year > MinValidTimeYear; }
		}
		public virtual DateTime SubmitTime
		{
			get { return _submit_time.ToLocalTime(); ; }
			set { _submit_time = value.ToUniversalTime(); }
		}

		public virtual DateTime SubmitTimeUTC
		{
			get { return _submit_time; }
			set { _submit_time = value; }
		}

		public virtual bool HasAttachments
		{
			get { return _has_att; }
			set { _has_att = value; }
		}
		public virtual string InternalPath
		{
			get { return _int_path; }
			set { _int_path = value; }
		}
		#endregion
		#endregion

		#region Extra properties

		public IDictionary<string, string> ExtraProperties
		{
			get
			{
				if (_dictionary == null)
					_dictionary = new Dictionary<string, string>();
				return _dictionary;
			}
		}

		#endregion

		#region Type construction

		public MailHeader(string dateFormat)
		{
			this.dateFormat = dateFormat;
		}

		#endregion

		#region XML Serialization

		/// <summary>
		/// Reads attributes from whatever element the reader is on after MoveToContent, without
		/// checking its name. An absent attribute leaves its field unchanged. Numbers, booleans and
		/// enum names are parsed strictly, so a malformed value throws.
		/// </summary>
		public override void LoadFromXML(XmlReader reader)
		{
			// The attributes are read on the element itself, so the reader stays on it until the end.
			reader.MoveToContent();

			string tmp;

			if ((tmp = reader.GetAttribute("CacheId")) != null) CacheId = Int32.Parse(tmp);
			if ((tmp = reader.GetAttribute("Size")) != null) Size = Int64.Parse(tmp);
			if ((tmp = reader.GetAttribute("Subject")) != null) Subject = tmp;
			if ((tmp = reader.GetAttribute("From")) != null) From = MailAddress.UnpackFromString(tmp);
			if ((tmp = reader.GetAttribute("To")) != null) To = MailAddresses.UnpackFromString(tmp);
			if ((tmp = reader.GetAttribute("CC")) != null) CC = MailAddresses.UnpackFromString(tmp);
			if ((tmp = reader.GetAttribute("BCC")) != null) BCC = MailAddresses.UnpackFromString(tmp);
			// FromFileTimeUtc yields a UTC value, which the setter's ToUniversalTime leaves as it
			// is.
			if ((tmp = reader.GetAttribute("DeliveryTime")) != null) DeliveryTime = DateTime.FromFileTimeUtc(Int64.Parse(tmp));
			if ((tmp = reader.GetAttribute("SubmitTime")) != null) SubmitTime = DateTime.FromFileTimeUtc(Int64.Parse(tmp));
			if ((tmp = reader.GetAttribute("EntryId")) != null) EntryId = tmp;
			if ((tmp = reader.GetAttribute("HasAttachments")) != null) HasAttachments = Boolean.Parse(tmp);
			if ((tmp = reader.GetAttribute("SourcePath")) != null) SourcePath = tmp;
			if ((tmp = reader.GetAttribute("InternalPath")) != null) InternalPath = tmp;
			if ((tmp = reader.GetAttribute("SourceFormat")) != null) SourceFormat = (MailFileFormat)System.Enum.Parse(typeof(MailFileFormat), tmp);
			if ((tmp = reader.GetAttribute("SourceSubFormat")) != null) SourceSubFormat = (MailFileFormat)System.Enum.Parse(typeof(MailFileFormat), tmp);

			// Skip moves past the element whether it is self-closed or not.
			reader.Skip();
		}

		/// <summary>
		/// Size is written unless negative, and HasAttachments and both formats in all cases. The
		/// other attributes are written only when they hold a value, matching the null checks in
		/// LoadFromXML.
		/// </summary>
		public override void SaveToXML(XmlWriter writer)
		{
			writer.WriteStartElement("MailHeader");

			if (CacheId >= 0)
				_WriteXMLAttribute(writer, "CacheId", CacheId.ToString());

			if (Size >= 0)
				_WriteXMLAttribute(writer, "Size", Size.ToString());

			if (!String.IsNullOrEmpty(Subject))
				_WriteXMLAttribute(writer, "Subject", Subject);

			if (From != null)
				_WriteXMLAttribute(writer, "From", From.PackToString());

			if (To != null)
				_WriteXMLAttribute(writer, "To", To.PackToString());

			if (CC != null)
				_WriteXMLAttribute(writer, "CC", CC.PackToString());

			if (BCC != null)
				_WriteXMLAttribute(writer, "BCC", BCC.PackToString());

			DateTime dt;
			// The local value is tested against MinValidTimeYear, and ToFileTimeUtc converts it
			// back to a UTC file time.
			if ((dt = DeliveryTime).Year > MinValidTimeYear)
				_WriteXMLAttribute(writer, "DeliveryTime", DeliveryTime.ToFileTimeUtc().ToString());

			if ((dt = SubmitTime).Year > MinValidTimeYear)
				_WriteXMLAttribute(writer, "SubmitTime", SubmitTime.ToFileTimeUtc().ToString());

			if (!String.IsNullOrEmpty(EntryId))
				_WriteXMLAttribute(writer, "EntryId", EntryId);

			_WriteXMLAttribute(writer, "HasAttachments", HasAttachments.ToString());

			if (!String.IsNullOrEmpty(SourcePath))
				_WriteXMLAttribute(writer, "SourcePath", SourcePath);

			if (!String.IsNullOrEmpty(InternalPath))
				_WriteXMLAttribute(writer, "InternalPath", InternalPath);

			_WriteXMLAttribute(writer, "SourceFormat", SourceFormat.ToString());
			_WriteXMLAttribute(writer, "SourceSubFormat", SourceSubFormat.ToString());

			writer.WriteEndElement();
		}

		#endregion

		#region Packing / Unpacking

		public string PackHeaderToString()
		{
			var sb = new System.Text.StringBuilder();
			var writer = XmlWriter.Create(sb, _xmlWriteSettings);

			this.SaveToXML(writer);

			writer.Flush();
			return sb.ToString();
		}
		/// <summary>
		/// Writes the headers one after another with no root element; an empty array writes nothing
		/// and gives an empty string.
		/// </summary>
		public static string PackHeadersToString(MailHeader[] headers)
		{
			var sb = new System.Text.StringBuilder();
			var writer = XmlWriter.Create(sb, _xmlWriteSettings);

			foreach (MailHeader h in headers)
				h.SaveToXML(writer);

			writer.Flush();

			return sb.ToString();
		}

		/// <summary>
		/// Uses default reader settings, so the string must hold a single element.
		/// </summary>
		public static MailHeader UnpackHeaderFromString(string s, string dateFormat)
		{
			var sr = new StringReader(s);
			var reader = XmlReader.Create(sr);

			var result = new MailHeader(dateFormat);
			result.LoadFromXML(reader);

			return result;
		}

		/// <summary>
		/// Fragment settings accept several top-level elements. Each LoadFromXML starts with
		/// MoveToContent, which skips whitespace between elements, and ends with Skip, which moves
		/// past the element until EOF is reached.
		/// </summary>
		public static MailHeader[] UnpackHeadersFromString(string s, string dateFormat)
		{
			var sr = new StringReader(s);
			var reader = XmlReader.Create(sr, _xmlReadSettings);

			var result = new List<MailHeader>();

			while (!reader.EOF)
			{
				var mh = new MailHeader(dateFormat);
				mh.LoadFromXML(reader);
				result.Add(mh);
			}

			return result.ToArray();
		}
		#endregion

		#region Utils

		/// <summary>
		/// From, To, CC and BCC must be set, since ToString is called on each. Both times are
		/// formatted with the constructor's date format, and the pairs go to
		/// Toys.FieldReplacer.Process together with the template.
		/// </summary>
		public string FillStringTemplate(string template)
		{
			var pairs = new NameValueCollection();

			pairs.Add("subject", Subject);
			pairs.Add("size", Size.ToString());
			pairs.Add("from", From.ToString());
			pairs.Add("to", To.ToString());
			pairs.Add("cc", CC.ToString());
			pairs.Add("bcc", BCC.ToString());
			pairs.Add("deliveryTime", DeliveryTime.ToString(dateFormat));
			pairs.Add("submitTime", SubmitTime.ToString(dateFormat));
			pairs.Add("hasAttachments", HasAttachments.ToString());

			return Toys.FieldReplacer.Process(template, pairs);
		}

		/// <summary>
		/// Keeps tab, line feed and carriage return and turns every other matched control character
		/// into an underscore: a, character 1, b becomes a_b.
		/// </summary>
		private static string FixData_Replace(Match match)
		{
			if (match.Value.Equals("\t") || match.Value.Equals("\n") || match.Value.Equals("\r"))
				return match.Value;
			else
				return "_";
		}

		/// <summary>
		/// This fixes some emails people sent to us, so no excetptions happen if any foreign symbols
		/// are found
		/// </summary>
		/// <param name="data"></param>
		public static string Fix(object data, MatchEvaluator replacer = null)
		{
			if (data == null) return null;

			string str;
			// A caller-supplied evaluator replaces the default one; data that is not a string is
			// converted with ToString first.
			if (replacer != null)
				str = ControlChars.Value.Replace(data.ToString(), replacer);
			else
				str = ControlChars.Value.Replace(data.ToString(), FixData_Replace);

			return str;
		}

		private void _WriteXMLAttribute(XmlWriter writer, string attr_name, string attr_value)
		{
			// The MailLink writer settings turn on CheckCharacters, which makes the writer throw
			// on most control characters, so values are cleaned first.
			attr_value = Fix(attr_value);

			writer.WriteAttributeString(attr_name, attr_value);
		}

		#endregion
	}

}
