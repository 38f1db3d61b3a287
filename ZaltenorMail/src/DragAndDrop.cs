/*
 * Moves mail references between a Windows Forms IDataObject and the mail types, both when filling
 * a drag or clipboard object and when reading one dropped on a target. Outgoing data can go out in
 * up to three forms at once: a file drop list of source paths, custom string formats holding XML
 * packed by MailLink or MailHeader, and, for headers, that same XML as text. Reading looks for the
 * custom formats and hands their strings back to the Unpack methods with the caller's date format.
 * Both ends must therefore use the same format names and XML layout.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;

namespace Zaltenor.Mail
{
	public static class DragAndDrop
	{
		/// <summary>
		/// Custom clipboard format names; data set under one name is only found again under that
		/// exact string, so readers and writers must share these values.
		/// </summary>
		public static string HeaderDropFormat = "Zaltenor.Mail.Header";
		public static string LinkDropFormat = "Zaltenor.Mail.Link";

		public static MailLink[] ParseLinks(IDataObject data, string dateFormat)
		{
			return ParseLinks(data, true, dateFormat);
		}
		/// <summary>
		/// The link format wins when both are present; without it and with try_get_headers true,
		/// header XML is parsed and the MailHeader array is returned as links. Returns null when
		/// neither format is present.
		/// </summary>
		public static MailLink[] ParseLinks(IDataObject data, bool try_get_headers, string dateFormat)
		{
			MailLink[] links = null;
			if (data.GetDataPresent(LinkDropFormat))
			{
				string s = data.GetData(LinkDropFormat) as string;
				links = MailLink.UnpackLinksFromString(s);
			}
			else if (try_get_headers && data.GetDataPresent(HeaderDropFormat))
			{
				string s = data.GetData(HeaderDropFormat) as string;
				links = MailHeader.UnpackHeadersFromString(s, dateFormat);
			}
			return links;
		}
		public static MailHeader[] ParseHeaders(IDataObject data, string dateFormat)
		{
			MailHeader[] headers = null;
			if (data.GetDataPresent(HeaderDropFormat))
			{
				string s = data.GetData(HeaderDropFormat) as string;
				headers = MailHeader.UnpackHeadersFromString(s, dateFormat);
			}
			return headers;
		}
		/// <summary>
		/// The object is cast to DataObject, so the caller must pass one. Returns null when there
		/// is no file drop list, and otherwise only the paths Helper.IsMailFile accepts, which can
		/// be an empty array.
		/// </summary>
		public static string[] ParseFiles(IDataObject data)
		{
			DataObject _d = data as DataObject;
			string[] paths = null;
			if (_d.ContainsFileDropList())
			{
				List<string> temp = new List<string>();
				foreach (string s in _d.GetFileDropList())
					if (Helper.IsMailFile(s))
						temp.Add(s);
				paths = temp.ToArray();
			}
			return paths;
		}

		public static void GenerateLinks(IDataObject data, MailLink link)
		{
			MailLink[] links = new MailLink[] { link };
			GenerateLinks(data, links);
		}

		public static void GenerateLinks(IDataObject data, MailLink[] links)
		{
			string s = MailLink.PackLinksToString(links);
			// Nothing is set when packing gives an empty string, for example for an empty array.
			if (!String.IsNullOrEmpty(s))
				data.SetData(LinkDropFormat, s);
		}
		public static void GenerateHeaders(IDataObject data, MailHeader header)
		{
			MailHeader[] headers = new MailHeader[] { header };
			GenerateHeaders(data, headers);
		}
		public static void GenerateHeaders(IDataObject data, MailHeader[] headers)
		{
			string s = MailHeader.PackHeadersToString(headers);
			if (!String.IsNullOrEmpty(s))
				data.SetData(HeaderDropFormat, s);
		}
		
		public static void GenerateFiles(IDataObject data, MailLink link)
		{
			MailLink[] links = new MailLink[] { link };
			GenerateFiles(data, links);
		}

		public static void GenerateFiles(IDataObject data, MailLink[] links)
		{
			GenerateFiles(data, links, true);
		}

		/// <summary>
		/// Source paths are appended to the drop list already on the object, so repeated calls add
		/// up. With check_unique, Contains also sees paths added earlier in this loop: links with
		/// paths A, A, B on an empty list yield A, B.
		/// </summary>
		public static void GenerateFiles(IDataObject data, MailLink[] links, bool check_unique)
		{
			DataObject _d = data as DataObject;
			StringCollection col = _d.GetFileDropList();
			if (!check_unique)
			{
				foreach (MailLink link in links)
					col.Add(link.SourcePath);
			}
			else
			{
				foreach (MailLink link in links)
					if (!col.Contains(link.SourcePath))
						col.Add(link.SourcePath);
			}
			_d.SetFileDropList(col);
		}

		public static void Generate(IDataObject data, MailLink[] links)
		{
			GenerateFiles(data, links, true);
			GenerateLinks(data, links);
		}

		public static void Generate(IDataObject data, MailHeader[] headers)
		{
			// A MailHeader array converts to MailLink[] by array covariance, so the header paths
			// also go into the file drop list.
			GenerateFiles(data, headers as MailLink[], true);
			var _h = MailHeader.PackHeadersToString(headers);
			if (!String.IsNullOrEmpty(_h))
			{
				data.SetData(HeaderDropFormat, _h);
				
				// The header XML is also offered as text, wrapped in a Zaltenor.Mail.Headers root
				// so that text targets get one document. WriteRaw inserts it without escaping.
				var sb = new StringBuilder();
				var xw = XmlWriter.Create(sb);
				xw.WriteStartElement("Zaltenor.Mail.Headers");
				xw.WriteRaw(_h);
				xw.WriteEndElement();
				xw.Flush();

				var _d = data as DataObject;
				// SetText offers the text in both the Unicode and the plain text formats.
				_d.SetText(sb.ToString());
			}
		}
	}
}
