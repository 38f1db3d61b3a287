/*
 * Writes each mail item as a small CSV file: a separator hint line, a header row, and one data
 * row. The row holds sender, subject, submit date and time, recipients, and optionally the
 * plain-text body and attachment columns. Init reads encoding, separator and body settings from
 * the profile. ProcessItem starts the shared exportData buffer with the header and the item's
 * fields, SaveAttachmentsInfo appends the stored-attachment cells, and Commit writes the buffer to
 * disk and can zip it. That call order matters because exportData is created in ProcessItem and
 * only written in Commit.
 */
using Zaltenor.Mail;
using Zaltenor.Toys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zaltenor.Export.Exporters
{
    class CsvExporter : SimpleExporter
    {
        /// <summary>
        /// Holds the buffer for the item in progress. Every ProcessItem call replaces it, so
        /// SaveAttachmentsInfo and Commit always act on the most recently processed item.
        /// </summary>
        private TextExportData exportData;
        protected bool export_body = false;

        protected char separator = ',';
        protected Encoding encoding = Encoding.Default;
        public CsvExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat)
        {
        }
        /// <summary>
        /// Reads the profile settings here so they are in place before the first header line is
        /// built; the method returns true whatever the settings contain.
        /// </summary>
        public override bool Init(IRepository irep)
        {
            GetProfileSettings();
            return true;
        }
        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            // Each item gets its own header, so every CSV file is self-contained.
            string line = CreateHeaderLine();
            exportData = new TextExportData(line, ".csv", encoding);
            //to perform writing to file after SaveAttachmentsInfo() call
            exportData.SaveFileManually = true;

            // The row is left open: SaveAttachmentsInfo may still append the stored-name, size and
            // count cells before Commit saves it.
            line = CreateCsvLine(item, encoding);
            exportData.Append(line);
            return exportData;
        }

        public override void Commit(string path, MailItem item, List<FileData> storedFiles)
        {
            string lastMessage = "Begin saving item";

            try
            {
                exportData.Save(path);

                // savedFiles is only allocated when zipping, so the relative-path pass and the zip
                // step run only in that case.
                bool exportToZip = Profile.ZipTarget;
                List<string> savedFiles = null;
                if (exportToZip)
                {
                    savedFiles = new List<string>();
                }
                string targetPath = string.Empty;
                // The two-argument overload records each written path in savedFiles when the list
                // is non-null; for a text buffer that is just path itself.
                exportData.Save(path, savedFiles);
                targetPath = Path.GetDirectoryName(path);

                if (savedFiles != null)
                {
                    for (int i = 0; i < savedFiles.Count; i++)
                    {
                        string tmp_path = string.Empty;
                        // Turns each saved path into a name relative to the target folder, e.g.
                        // target C:\out and C:\out\a.csv give "a.csv". Paths outside that folder,
                        // or paths that leave an empty remainder, fall back to the bare file name.
                        if (savedFiles[i].StartsWith(targetPath + System.IO.Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                        {
                            tmp_path = savedFiles[i].Substring(targetPath.Length + 1, savedFiles[i].Length - targetPath.Length - 1);
                            if (!string.IsNullOrEmpty(tmp_path))
                            {
                                savedFiles[i] = tmp_path;
                            }
                            else
                            {
                                savedFiles[i] = Path.GetFileName(savedFiles[i]);
                            }
                        }
                        else
                        {
                            savedFiles[i] = Path.GetFileName(savedFiles[i]);
                        }
                    }
                }

                if (exportToZip)
                {
                    string zipName = Path.ChangeExtension(path, ".zip");
                    zipName = exportHelper.CheckFileSystemObject(zipName, true, ExportHelper.TargetType.File);
                    exportHelper.ZipTarget(Profile, zipName, targetPath, savedFiles.ToArray());
                }
            }
            catch (ExportItemException e)
            {
                // This exception already carries export context, so it passes through without
                // another wrapper.
                throw e;
            }
            catch (Exception x)
            {
                // Any other failure is wrapped with the target path and the last progress message.
                StringBuilder sb = new StringBuilder(Localizer.Folder_ErrorCantCommitFile + path);

                sb.AppendLine();
                sb.AppendFormat("Last message: {0}", lastMessage);
                sb.AppendLine();

                throw new ExportItemException(sb.ToString(), x);
            }
        }

        /// <summary>
        /// Reads three optional profile properties; a missing or empty value leaves the field's
        /// current value.
        /// </summary>
        protected void GetProfileSettings()
        {
            PropertyStorage args = this.Profile.FormatProperties;
            Property param = args["Encoding"];
            if (param != null && !string.IsNullOrEmpty(param.Value))
            {
                try
                {
                    // "ansi" in any letter case maps to Encoding.Default. Any other value is
                    // looked up as an encoding name, and an unknown name is swallowed by the empty
                    // catch, so the previous encoding stays.
                    if (param.Value.ToLower() == "ansi")
                    {
                        encoding = Encoding.Default;
                    }
                    else
                    {
                        encoding = Encoding.GetEncoding(param.Value);
                    }
                }
                catch
                {
                }
            }
            param = args["Separator"];
            if (param != null && !string.IsNullOrEmpty(param.Value))
            {
                // Only the first character counts, so "; " and ";" both select a semicolon.
                separator = param.Value[0];
            }
            param = args["ExportBody"];
            if (param != null && !string.IsNullOrEmpty(param.Value))
            {
                // bool.TryParse sets export_body to false when the text is not a valid Boolean, so
                // an unparsable setting turns body export off.
                bool.TryParse(param.Value, out export_body);
            }
        }

        protected string CreateHeaderLine()
        {
            string csvLine = string.Empty;
            // The leading "sep=" line names the separator for spreadsheet readers that honor it,
            // ahead of the real header row.
            csvLine += "sep=" + separator + Environment.NewLine;
            csvLine += "File name" + separator + "From name" + separator + "From address" + separator + "Subject" + separator + "Submit date" + separator + "Submit time" + separator + "To name" + separator + "To address" +
                separator + "CC name" + separator + "CC address";
            // The Body and attachment headers depend on the same flags as the cells added in
            // CreateCsvLine and CreateStoredFilesInfo. For an item with no attachments, however,
            // the data row ends before the four attachment columns.
            if (export_body)
            {
                csvLine += separator + "Body";
            }
            if (SaveAttachments)
            {
                csvLine += separator + "Original attachment name" + separator + "Saved attachment name" + separator + "Attachment size" + separator + "Attachments count";
            }
            csvLine += Environment.NewLine;

            return csvLine;
        }

        /// <summary>
        /// Every cell is quoted and escaped, so separators, quotes and line breaks inside values
        /// stay within one cell.
        /// </summary>
        protected virtual string CreateCsvLine(MailItem item, Encoding encoding)
        {
            MailHeader header = item.Header;
            string fileName = item.GetFileName();
            string subject = header.Subject;
            // Splits DateFormat at its first space; e.g. "dd.MM.yyyy HH:mm" gives date
            // "dd.MM.yyyy" and time "HH:mm".
            string datePart = GetDateFormatPart(DateFormat);
            string timePart = GeTimeFormatPart(DateFormat);
            var name = header.From != null ? header.From.Name : string.Empty;
            var email = header.From != null ? header.From.Address : string.Empty;
            var to_name = header.To != null ? header.To.PackNamesToString("; ") : string.Empty;
            var to_addr = header.To != null ? header.To.PackAddressesToString("; ") : string.Empty;
            var cc_name = header.CC != null ? header.CC.PackNamesToString("; ") : string.Empty;
            var cc_addr = header.CC != null ? header.CC.PackAddressesToString("; ") : string.Empty;

            // Items without a submit time get empty date and time cells.
            string date = item.Header.HasSubmitTime ? item.Header.SubmitTime.ToString(datePart) : string.Empty;
            string time = item.Header.HasSubmitTime ? item.Header.SubmitTime.ToString(timePart) : string.Empty;
            string data = string.Empty;

            data += "\"" + CsvEscape(fileName) + "\"" +
              separator + "\"" + CsvEscape(name) + "\"" +
              separator + "\"" + CsvEscape(email) + "\"" +
              separator + "\"" + CsvEscape(subject) + "\"" +
              separator + "\"" + CsvEscape(date) + "\"" +
              separator + "\"" + CsvEscape(time) + "\"" +
              separator + "\"" + CsvEscape(to_name) + "\"" +
              separator + "\"" + CsvEscape(to_addr) + "\"" +
              separator + "\"" + CsvEscape(cc_name) + "\"" +
              separator + "\"" + CsvEscape(cc_addr) + "\"";

            if (export_body)
            {
                data += separator + "\"" + CsvEscape(item.BodyAsPlainText) + "\"";
            }

            // Only the "Original attachment name" cell is written here; the three cells after it
            // come from CreateStoredFilesInfo.
            if (item.AttachmentCount > 0)
            {
                if (SaveAttachments)
                {
                    string att_csv = "";
                    AttachmentType att_type;
                    bool att_save;
                    for (int i = 0; i < item.AttachmentCount; i++)
                    {
                        att_type = item.GetAttachmentType(i);
                        att_save = false;
                        // Resource-in-file attachments are never listed, and for mht or maff
                        // sources no attachment is listed at all. With an HTML body, an embedded
                        // attachment is left out when its content ID appears in the body text.
                        if (att_type != AttachmentType.sixFileResourceInFile)
                        {
                            att_save = true;
                            string att_cid;
                            if ((item.Header.SourceSubFormat == MailFileFormat.mht) ||
                                    (item.Header.SourceSubFormat == MailFileFormat.maff))
                            {
                                att_save = false;
                            }
                            else if (att_type == AttachmentType.embedded && item.BodyType == BodyType.html)
                            {
                                att_cid = item.GetAttachmentCID(i);
                                if (!String.IsNullOrEmpty(att_cid) && item.Body.Contains(att_cid))
                                {
                                    att_save = false;
                                }
                            }
                        }
                        if (att_save)
                        {
                            att_csv += item.GetAttachmentFileName(i);
                            // Names are separated by CRLF, which CsvEscape turns into LF inside
                            // the quoted cell.
                            if (i != item.AttachmentCount - 1)
                            {
                                att_csv += "\r\n";
                            }
                        }

                    }
                    data += separator + "\"" + CsvEscape(att_csv) + "\"";
                }
            }

            return data;
        }

        /// <summary>
        /// If the format has no space, both helpers return empty. DateTime.ToString with an empty
        /// format falls back to the general "G" pattern, so the date and time cells would each hold
        /// the full date and time.
        /// </summary>
        private string GetDateFormatPart(string dateTimeFormat)
        {
            string datePart = string.Empty;
            int pos = dateTimeFormat.IndexOf(' ');
            if (pos > -1)
            {
                datePart = dateTimeFormat.Substring(0, pos);
            }
            return datePart;
        }
        private string GeTimeFormatPart(string dateTimeFormat)
        {
            string timePart = string.Empty;
            int pos = dateTimeFormat.IndexOf(' ');
            if (pos > -1)
            {
                timePart = dateTimeFormat.Substring(pos + 1, dateTimeFormat.Length - pos - 1);
            }
            return timePart;
        }

        /// <summary>
        /// Appends the remaining attachment cells to the row that ProcessItem opened, so it must
        /// run after ProcessItem and before Commit.
        /// </summary>
        public override void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item)
        {
            string parts = CreateStoredFilesInfo(item, encoding, storedFiles);
            exportData.Append(parts);
        }

        /// <summary>
        /// Builds the stored-name, size and count cells from the files actually written. E.g. a.pdf
        /// of size 1200 and b.png of size 300 give "a.pdf\nb.png", "1200\n300" and "2" after
        /// escaping.
        /// </summary>
        protected virtual string CreateStoredFilesInfo(MailItem item, Encoding encoding, List<FileData> storedFiles)
        {
            string attachmentsCsv = string.Empty;
            if ((item.AttachmentCount > 0) & SaveAttachments)
            {
                string storedNames = "";
                for (int i = 0; i < storedFiles.Count; ++i)
                {
                    storedNames += storedFiles[i].name;
                    if (i != storedFiles.Count - 1)
                    {
                        storedNames += "\r\n";
                    }
                }
                attachmentsCsv += separator + "\"" + CsvEscape(storedNames) + "\"";

                string storedSizes = "";
                for (int i = 0; i < storedFiles.Count; ++i)
                {
                    storedSizes += storedFiles[i].size.ToString();
                    if (i != storedFiles.Count - 1)
                    {
                        storedSizes += "\r\n";
                    }
                }
                attachmentsCsv += separator + "\"" + CsvEscape(storedSizes) + "\"";
                attachmentsCsv += separator + "\"" + CsvEscape(storedFiles.Count.ToString()) + "\"";
            }
            return attachmentsCsv;
        }

        // Help function to replace carriage returns and quotes that would confuse CSV
        protected string CsvEscape(string input)
        {
            // Trims only spaces, not tabs, and doubles quotes as CSV requires; e.g. ` say "hi" `
            // becomes `say ""hi""`. The input is expected to be non-null.
            input = input.TrimStart(new char[] { ' ' });
            input = input.TrimEnd(new char[] { ' ' });
            input = input.Replace("\"", "\"\"");
            input = input.Replace("\r\n", "\n");
            return input;
        }
    }
}
