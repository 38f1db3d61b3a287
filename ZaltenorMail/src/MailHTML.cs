/// <summary>
/// Zaltenor.Mail.Classes/MailHTML.cs
/// Functions to generate HTML header from MailHeader object
/// </summary>
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Text;

using Zaltenor.Mail.Properties;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    public class MailHTMLConfiguration
    {
        /// <summary>
        /// include addresses links in mailto format
        /// </summary>
        public bool AddressesLinks = false;

        /// <summary>
        /// include attachment list
        /// </summary>
        public bool IncludeAttachments = false;

        /// <summary>
        /// include icons for attachments with known files extensions
        /// </summary>
        public bool AttachmentIcons = false;

        /// <summary>
        /// attachment icon and names with link attachment://nnn
        /// </summary>
        public bool AttachmentLinks = false;

        /// <summary>
        /// Show empty fields (zero or empty strings)
        /// </summary>
        public bool IncludeEmptyFields = false;

        /// <summary>
        /// Show horizontal line in bottom of header
        /// </summary>
        public bool BottomLine = false;

        #region Colors

        /// <summary>
        /// Background color (CSS color format e.g. blue, #eee, rgb(255, 0, 0)
        /// </summary>
        public string BackgroundColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string BodyColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string SubjectColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string FromColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string FieldNameColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string FieldValueColor;

        /// <summary>
        /// Font color
        /// </summary>
        public string AttachmentTextColor; 
        #endregion


        /// <summary>
        /// Color of links
        /// </summary>
        public string LinkColor;

        

        /// <summary>
        /// Color of bootom line
        /// </summary>
        public string LineColor;

        /// <summary>
        /// Style of bootom line
        /// </summary>
        public string LineStyle;

        /// <summary>
        /// Is this HTML generated for printing
        /// If yes, we aren't using HTML forms elements.
        /// </summary>
        public bool PrintableConf = false;

        public static MailHTMLConfiguration Visible =
            new MailHTMLConfiguration
            {
                AddressesLinks = true,
                IncludeAttachments = true,
                AttachmentIcons = true,
                AttachmentLinks = true,
                IncludeEmptyFields = false,
                BottomLine = true,
                BackgroundColor = "white",
                BodyColor = "white",
                SubjectColor = "black",
                FromColor = "black",
                FieldNameColor = "#4971A6",
                FieldValueColor = "black",
                AttachmentTextColor = "black",
                LineColor = "#557EB4",
                LineStyle = "solid",
                LinkColor = "navy",
                PrintableConf = false
            };

        public static MailHTMLConfiguration Printable =
            new MailHTMLConfiguration
            {
                AddressesLinks = false,
                IncludeAttachments = true,
                AttachmentIcons = false,
                AttachmentLinks = false,
                IncludeEmptyFields = false,
                BottomLine = true,
                BackgroundColor = "white",
                BodyColor = "#FFFFFF",
                SubjectColor = "black",
                FromColor = "black",
                FieldNameColor = "black",
                FieldValueColor = "black",
                AttachmentTextColor = "black",
                LineColor = "#A0A0A0",
                LineStyle = "solid",
                PrintableConf = true,
                LinkColor = "black"
            };

    }

    public static class MailHTMLHeader
    {
        /// <summary>
        /// Default html header file name that used when url got with link .html or otherwise  
        /// </summary>
        public static string DefaultHtmlFileName = @"HtmlHeader.html";

        /// <summary>
        /// Save header image to temp folder
        /// </summary>
        /// <param name="item">Source object</param>
        /// <param name="config">Configuration options</param>
        /// <returns>Full path to saved file</returns>
        public static string Save(MailItem item, MailHTMLConfiguration config, string dateFormat)
        {
            // Builds a fresh temp folder, joins it with DefaultHtmlFileName, then passes the path
            // through Folders.GetUniquePathWithIndex. The header is written to that adjusted path,
            // and the same path is returned so the caller can open the file.
            string tmp_path = TempFolder.CreateFolder();
            string second_path = Path.Combine(tmp_path, MailHTMLHeader.DefaultHtmlFileName);
            second_path = Folders.GetUniquePathWithIndex(second_path);
            Save(item, config, second_path, dateFormat);
            return second_path;
        }


        /// <summary>
        /// Save header as html file
        /// </summary>
        /// <param name="item">Source</param>
        /// <param name="config">Generating configuration</param>
        /// <param name="path">Full save file path</param>
        public static void Save(MailItem item, MailHTMLConfiguration config, string path, string dateFormat)
        {
            // Only IOException is wrapped in ErrorException with the path. Other exceptions pass
            // through unchanged, such as UnauthorizedAccessException from File.Create or the
            // TimeoutException thrown by Generate.
            try
            {
                // The whole HTML string is built before File.Create runs. If generation fails, no
                // file is created or truncated at the target path.
                string content = Generate(item, config, dateFormat);

                using (FileStream fs = File.Create(path))
                {
                    // Encoding.UTF8 writes a byte order mark before the content, so the saved file
                    // starts with the UTF-8 preamble.
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        sw.Write(content);
                        sw.Flush();
                    }
                }
            }
            catch (IOException ex)
            {
                throw new ErrorException("Unable to save file " + path, ex);
            }
        }

        /// <summary>
        /// Generate header as html string
        /// </summary>
        /// <param name="item"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static string Generate(IMailItem item, MailHTMLConfiguration config, string dateFormat, DateTime? maxExportTimeOptional = null)
        {
            // Passes includeAttachments as true, so only config.IncludeAttachments decides whether
            // the attachments row is produced.
            return Generate(item, config, dateFormat, true, maxExportTimeOptional);
        }

        /// <param name="includeAttachments">false leaves the attachment row out, whatever the configuration says</param>
        public static string Generate(IMailItem item, MailHTMLConfiguration config, string dateFormat, bool includeAttachments, DateTime? maxExportTimeOptional)
{
  // A null deadline becomes DateTime.MaxValue, so the check against DateTime.Now below can never
  // trigger. The deadline is compared with local time.
  DateTime MaxExportTime = maxExportTimeOptional == null ? DateTime.MaxValue : maxExportTimeOptional.Value;
      // Keys added here are the field names FieldReplacer substitutes into the template.
      // PrepareValuesForElements and PrepareValuesForHeader each add a disjoint set of keys.
      var values = new NameValueCollection();

            PrepareValuesForElements(config, values);
            
            PrepareValuesForHeader(item.Header, config, values, dateFormat);
            
            // The "att" key is added only when both the configuration and the argument allow it.
            // Otherwise the key is absent from the collection rather than set to an empty string.
            if (config.IncludeAttachments && includeAttachments)
            {
                // If the deadline passes part way through the attachments, _GenerateAttachments
                // returns an empty string, and the check just below then throws.
                values.Add("att", _GenerateAttachments(item, config, MaxExportTime));
            }


  // The deadline is checked once, after the attachment work, which is the only loop that watches
  // it. A late call throws instead of returning a header.
  if (DateTime.Now > MaxExportTime)
  {
    throw new System.TimeoutException("Generate mail header timeout");
  }
            

            // PrintableConf picks the print template, which matches PrepareValuesForHeader
            // building subject and from as full table rows in that mode.
            string tpl = config.PrintableConf ?
                Resources.HeaderTemplatePrint
                : Resources.HeaderTemplate;

            var result_string = FieldReplacer.Process(tpl, values);

            return result_string;
        }

        /// <summary>
        /// Copies the colour strings into the template values exactly as given, with no escaping. A
        /// configuration whose colours were never set adds null values for those keys.
        /// </summary>
        public static void PrepareValuesForElements(
        MailHTMLConfiguration config,
            NameValueCollection target
        )
        {
            target.Add("bg_color", config.BackgroundColor);
            target.Add("field_name_color", config.FieldNameColor);
            target.Add("field_value_color", config.FieldValueColor);
            target.Add("body_color", config.BodyColor);
            target.Add("line_color", config.LineColor);
            target.Add("line_style", config.LineStyle);
            target.Add("link_color", config.LinkColor);
            // BottomLine only switches the line width between 1px and 0px. Colour and style are
            // always added, so the template can reference them either way.
            if (config.BottomLine)
                target.Add("line_width", "1px");
            else
                target.Add("line_width", "0px");
        }

        /// <summary>
        /// Fills subject, from, sent_time, delivery_time, to, cc and bcc. Each field after from
        /// follows the same three-way rule: a labelled row when the value exists, an empty labelled
        /// row when IncludeEmptyFields is set, otherwise an empty string so the placeholder renders
        /// as nothing.
        /// </summary>
        public static void PrepareValuesForHeader(
            MailHeader header,
            MailHTMLConfiguration config,
            NameValueCollection target,
            string dateFormat
        )
        {
            if (config.PrintableConf)
            {
                //Include the subject, if any.
                if (!string.IsNullOrEmpty(header.Subject))
                {
                    // In printable mode an empty subject adds no "subject" key at all. The other
                    // fields get an empty string instead.
                    target.Add("subject", _GenerateRow(Localizer.MailHeader_Subject, header.Subject));
                }

                // The value is passed unescaped because _GenerateAddress already escapes it. A
                // second pass would double-encode: "A & B" becomes "A &amp; B", then "A &amp;amp;
                // B".
                target.Add("from", _GenerateRow(Localizer.MailHeader_From, _GenerateAddress(header.From, config), false));


            }
            else
            {


            //Always include something for the subject.
            if (string.IsNullOrEmpty(header.Subject))
            {
                // In the on-screen layout the subject is bare escaped text, not a row. An empty
                // subject is replaced by the localized placeholder so the slot is never blank.
                target.Add("subject", EscapeString(Localizer.MailHeader_EmptySubject));
            }
            else
            {
                target.Add("subject", EscapeString(header.Subject));
            }

            // On-screen, from is the bare address markup without a label row. The template
            // supplies its placement.
            target.Add("from", _GenerateAddress(header.From, config));
            }

            if (header.HasSubmitTime)
            {
                // The two-argument _GenerateRow escapes the formatted time, so any HTML-special
                // characters produced by the date format are encoded.
                target.Add("sent_time", _GenerateRow(
                    Localizer.MailHeader_SentTime,
                    _GenerateTime(header.SubmitTime, dateFormat)
                ));
            }
            else if (config.IncludeEmptyFields)
            {
                target.Add("sent_time", _GenerateRow(
                    Localizer.MailHeader_SentTime,
                    String.Empty
                ));

            }
            else
            {
                // An empty string is still added so the template's placeholder resolves to nothing
                // instead of being missing.
                target.Add("sent_time", String.Empty);
            }

            if (header.HasDeliveryTime)
            {
                target.Add("delivery_time", _GenerateRow(
                    Localizer.MailHeader_DeliveryTime,
                    _GenerateTime(header.DeliveryTime, dateFormat)
                ));
            }
            else if (config.IncludeEmptyFields)
            {
                target.Add("delivery_time", _GenerateRow(
                    Localizer.MailHeader_DeliveryTime,
                    string.Empty
                ));
            }
            else
            {
                target.Add("delivery_time", string.Empty);
            }

            // A recipient list counts as empty when it is null or its ToString is empty. Otherwise
            // every address is rendered and joined by _GenerateAddresses.
            if (header.To != null && !string.IsNullOrEmpty(header.To.ToString()))
            {
                // escape_value is false because the joined addresses already contain escaped text
                // and, with AddressesLinks on, anchor markup.
                target.Add("to", _GenerateRow(
                    Localizer.MailHeader_To,
                    _GenerateAddresses(header.To, config),
                    false
                ));
            }
            else if (config.IncludeEmptyFields)
            {
                target.Add("to", _GenerateRow(
                    Localizer.MailHeader_To,
                    string.Empty
                ));
            }
            else
            {
                target.Add("to", string.Empty);
            }

            // Same rule as To, applied to the CC list.
            if (header.CC != null && !string.IsNullOrEmpty(header.CC.ToString()))
            {
                target.Add("cc", _GenerateRow(
                    Localizer.MailHeader_Cc,
                    _GenerateAddresses(header.CC, config),
                    false
                ));
            }
            else if (config.IncludeEmptyFields)
            {
                target.Add("cc", _GenerateRow(
                    Localizer.MailHeader_Cc,
                    string.Empty
                ));
            }
            else
            {
                target.Add("cc", string.Empty);
            }

            // Same rule as To, applied to the BCC list.
            if (header.BCC != null && !string.IsNullOrEmpty(header.BCC.ToString()))
            {
                target.Add("bcc", _GenerateRow(
                    Localizer.MailHeader_BCc,
                    _GenerateAddresses(header.BCC, config),
                    false
                ));
            }
            else if (config.IncludeEmptyFields)
            {
                target.Add("bcc", _GenerateRow(
                    Localizer.MailHeader_BCc,
                    String.Empty
                ));
            }
            else
            {
                target.Add("bcc", String.Empty);
            }
        }

        public static void PrepareAttachmentRow(MailItem item, MailHTMLConfiguration config, NameValueCollection target)
        {
        }

        #region Escape control characters
        /// <summary>
        /// Escape characters that would corrupt generated code
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string EscapeString(string src)
        {
            // The ampersand must be replaced first. Otherwise the entities added for < and > would
            // be escaped again: "<" would end up as "&amp;lt;". A null src throws
            // NullReferenceException.
            src = src.Replace("&", "&amp;");
            src = src.Replace("<", "&lt;");
            src = src.Replace(">", "&gt;");
            return src;
        }


        #endregion
        
        #region Extract icon files into TempFolder

        /// <summary>
        /// Folder to extract attachments icons
        /// </summary>
        internal static string _iconfolder = null;

        /// <summary>
        /// Folder to extract attachments icons
        /// </summary>
        internal static string _IconFolder
        {
            get
            {
                // The first access creates a temp folder and stores it in _iconfolder. Later calls
                // return the same folder, so every extracted icon lands in one place for the life
                // of the process.
                return _iconfolder == null ? _iconfolder = TempFolder.CreateFolder() : _iconfolder;
            }
        }


        #endregion

        #region Internal functions   

        #region Generate functions for attachment, time, addresses, row
        

        /// <summary>
        /// Generate attachment htlm sequence
        /// </summary>
        /// <param name="mail">Observable mail</param>
        /// <param name="config">Generating configuration</param>
        /// <returns>Sequence for autoreplace in header</returns>
        internal static string _GenerateAttachments(IMailItem mail, MailHTMLConfiguration config, DateTime? maxExportTimeOptional = null)
        {
            // Same deadline rule as Generate: null means no limit.
            DateTime MaxExportTime = maxExportTimeOptional == null ? DateTime.MaxValue : maxExportTimeOptional.Value;
            string result = string.Empty;

            StringBuilder sattachs = new StringBuilder();
            // The attachment count is read once into j before the loop starts.
            for (int i = 0, j = mail.AttachmentCount; i < j; i++)
            {
                // When the deadline passes, everything built so far is discarded and an empty
                // string is returned, so no partial attachments row is produced.
                if (DateTime.Now > MaxExportTime)
                {
                    return string.Empty;
                }

                // Entries that come back empty (OLE or embedded attachments) get no separator, so
                // skipped attachments leave no gaps.
                result = _GenerateAttachment (mail, i, config);
                if (!String.IsNullOrEmpty(result))
                {
                    sattachs.Append(result);
                    // The separator follows every entry, including the last. With two attachments
                    // the text is "a.txt &nbsp;&nbsp;&nbsp; b.pdf &nbsp;&nbsp;&nbsp; ".
                    sattachs.Append(" &nbsp;&nbsp;&nbsp; ");
                }
            }
            result = sattachs.ToString();

            // When no attachment is listed, the result is an empty string rather than a row
            // holding only the label.
            if (String.IsNullOrEmpty(result))
            {
                result = String.Empty;
            }
            else
            {
                // The value is not escaped again, because entries already hold escaped names and
                // possibly link and image markup.
                result = _GenerateRow(
                    Localizer.MailHeader_Attachments,
                    result,
                    false
                );
            }

            return result;
        }

        /// <summary>
        /// Returns the markup for one attachment, or an empty string when the attachment is OLE or
        /// judged already shown in the body.
        /// </summary>
        internal static string _GenerateAttachment(IMailItem mail, int attindex, MailHTMLConfiguration config)
        {
            StringBuilder result = new StringBuilder();
            string att_name = mail.GetAttachmentName(attindex);
            string att_filename = mail.GetAttachmentFileName(attindex);
            string img_file_path = null;
            AttachmentType att_type;

            //Check for ole attachment
            att_type = mail.GetAttachmentType(attindex);
            // OLE attachments are skipped outright and produce an empty string.
            if (att_type != AttachmentType.OLE)
            {
                //Test for embedded attachment
                //Avoid attachments that are already included on the page and don't need to be listed.
                bool listed = true;
                try
                {
                    // For MHT or MHTML sources, every non-OLE attachment is treated as already
                    // part of the page and left out.
                    if (mail.Header.SourceSubFormat == MailFileFormat.MHT ||
                        mail.Header.SourceSubFormat == MailFileFormat.MHTML)
                    {
                        listed = false;
                    }
                    else if (att_type == AttachmentType.ByValue &&
                        mail.BodyType == BodyType.HTML)
                    {
                        // A by-value attachment in an HTML body is hidden when its content ID
                        // occurs anywhere in the body text. This is a plain substring test.
                        string cid = mail.GetAttachmentCID(attindex);
                        if (!String.IsNullOrEmpty(cid) && mail.Body.Contains(cid))
                        {
                            listed = false;
                        }
                    }
                }
                catch
                {
                    //Error occurred while reading one attachment, can't determine if embedded, assume not.
                }

                // If reading the format, body or CID threw, listed is still true, so the
                // attachment is shown.
                if (listed)
                {
                    //Start link
                    if (config.AttachmentLinks)
                    {
                        result.Append("<a href=\"attachment://" + attindex + "\">");
                    }

                    //Attachment image
                    if (config.AttachmentIcons)
                    {
                        // The icon path comes from the file name, not the display name. When no
                        // icon file can be produced, the image and its trailing space are left out
                        // and the name still appears.
                        if ((img_file_path = _GetAssocIconFile(mail.GetAttachmentFileName(attindex))) != null)
                        {
                            result.Append("<img align=\"middle\" src=\"" + img_file_path + "\" border=\"0\">");
                            result.Append("&nbsp;");
                        }
                    }

                    //Attachment name (or filename)
                    if (!String.IsNullOrEmpty(att_name))
                    {
                        result.Append(EscapeString(att_name));
                    }
                    else
                    {
                        result.Append(EscapeString(att_filename));
                    }

                    //End Link
                    if (config.AttachmentLinks)
                    {
                        result.Append("</a>");
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Generate time
        /// </summary>
        /// <param name="time">Source</param>
        /// <returns></returns>
        internal static string _GenerateTime(DateTime time, string dateFormat)
        {
            // The format string is applied as given. A null or empty dateFormat gives the general
            // "G" pattern, and an invalid one throws FormatException.
            return time.ToString(dateFormat);
        }

        /// <summary>
        /// Convert collection of addresses into html string
        /// </summary>
        /// <param name="addrs">source</param>
        /// <param name="config">Generating configuration</param>
        /// <returns>HTML string</returns>
        internal static string _GenerateAddresses(MailAddresses addrs, MailHTMLConfiguration config)
        {

            // "; " is inserted only between entries, since it is appended only once the builder
            // already has text. Addresses x and y become "x; y", and an empty collection gives an
            // empty string.
            StringBuilder result = new StringBuilder();

            foreach (MailAddress addr in addrs)
            {
                if (result.Length != 0)
                {
                    result.Append("; ");
                }

                result.Append(_GenerateAddress(addr, config));
            }

            return result.ToString();
        }

        /// <summary>
        /// Convert address into html string
        /// </summary>
        /// <param name="addr">source</param>
        /// <param name="config">Generating configuration</param>
        /// <returns>HTML string</returns>
        internal static string _GenerateAddress(MailAddress addr, MailHTMLConfiguration config)
        {
            // Without links, or when the address part is empty, the result is just the escaped
            // display form of the address.
            if (!config.AddressesLinks || String.IsNullOrEmpty(addr.Address))
            {
                return EscapeString(addr.ToString());
            }

            StringBuilder result = new StringBuilder();
            result.Append("<a href=\"mailto:");
            // WebUtility.HtmlEncode also encodes double quotes, so a quote in the address cannot
            // end the href value early.
            result.Append(System.Net.WebUtility.HtmlEncode(addr.Address));
            result.Append("\">");

            result.Append(EscapeString(addr.ToString()));
            result.Append("</a>");

            return result.ToString();
        }

        /// <summary>
        /// Escapes the value, for callers passing plain text such as a subject or formatted time.
        /// </summary>
        internal static string _GenerateRow(string left, string right)
        {
            return _GenerateRow(left, right, true);
        }

        /// <summary>
        /// Builds one two-cell table row: the label cell and the value cell, each wrapped in its
        /// own span class.
        /// </summary>
        internal static string _GenerateRow(string left, string right, bool escape_value)
        {
            StringBuilder result = new StringBuilder();

            // When the localized IE_Additional_Style_Entries string is non-empty, it is placed
            // unescaped into the label cell's style attribute.
            if (
                !string.IsNullOrEmpty(Localizer.IE_Additional_Style_Entries)
            )
            {
                result.Append("<tr><td style=\"" + Localizer.IE_Additional_Style_Entries + "\">");
            }
            else
            {
                result.Append("<tr><td>");
            }
            result.Append("<span class=\"MailHeader3_A8686091-E2FB-4979-AFEF-71C8ABDE77FB\">");
            // The label is escaped, then spaces become non-breaking so it stays on one line. "Sent
            // Time" becomes "Sent&nbsp;Time:&nbsp;&nbsp;".
            result.Append(EscapeString(left).Replace(" ", "&nbsp;"));

            result.Append(":&nbsp;&nbsp;</span></td><td><span class=\"MailHeader4_98F329BE-E7D1-46AE-A08C-B8679E86ECF9\">");

            // With escape_value false, the caller must supply text that is already escaped, since
            // it is inserted verbatim.
            if (escape_value)
            {
                result.Append(EscapeString(right));
            }
            else
            {
                result.Append(right);
            }
            result.Append("</span></td></tr>");

            return result.ToString();
        }

        #endregion
        #endregion



        /// <summary>
        /// Get icon file by full filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        internal static string _GetAssocIconFile(string filename)
        {
            // Maps an attachment file name to "<extension>.png" in the shared icon folder and
            // extracts the icon only if that file is missing. "report.PDF" gives "PDF.png", and a
            // name without an extension gives ".png".
            string result = null;
            try
            {
                string ext;
                ext = Path.GetExtension(filename);

                result = Path.Combine(_IconFolder, ext.TrimStart(new char[] { '.' }) + ".png");
                if (!File.Exists(result))
                {
                    // Called only on the first request for an extension. Later attachments with
                    // the same extension reuse the existing file.
                    ExtractIcons.Save(ext, result, Resources.DefaultAttachmentIcon);
                }
            }
            catch
            {
                // Any failure returns null, including a null file name, whose null extension makes
                // TrimStart throw. The caller then omits the icon.
                result = null;
            }

            return result;
        }

    }
}
