/*
 * Builds one HTML document per mail item in a fresh temporary folder and returns it as
 * HtmlExportData, whose Document names the saved file and whose added files list the images and
 * attachments written beside it. ProcessItemImpl generates a printable header, then
 * ExportMailItemToHTML turns the body into HTML according to its type. Plain text and RTF go
 * through SmartFormats converters, while HTML bodies are written directly after their attachment
 * references are rewritten to point at saved copies. For MHT items the converted body alone is
 * saved as message.html; otherwise the header file and the body are merged by the html merger and
 * saved under that name. MhtExporter and PdfExporter call ProcessItemImpl and convert message.html
 * further.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using Zaltenor.Toys;
using Zaltenor.Mail;

namespace Zaltenor.Export.Exporters
{
    public class HtmlExporter : SimpleExporter
    {
        /// <summary>
        /// Factory that supplies the txt-to-html and rtf-to-html converters and the html merger
        /// used below; each exporter instance has its own.
        /// </summary>
        private SmartFormats.Factory fac = new SmartFormats.Factory();

        public HtmlExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat) 
        {
        }
        #region ExporterBase methods

        /// <summary>
        /// Entry point from the exporter pipeline; it calls the internal overload, which picks a
        /// new GUID file stem for the body.
        /// </summary>
        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime, bool processAttachment, ref List<FileData> attachmentFiles)
        {
            return ProcessItemImpl(item, maxExportTime);
        }

        internal HtmlExportData ProcessItemImpl(MailItem item, DateTime maxExportTime, bool processAttachment = false)
        {
            // The 32-digit hex GUID (format N, no hyphens) becomes the body file stem, so the body
            // is written as <guid>.html and RTF images or attachments go into a <guid>.files
            // folder beside it.
            string place = Guid.NewGuid().ToString("N");
            return ProcessItemImpl(item, place, maxExportTime, processAttachment);
        }

        private HtmlExportData ProcessItemImpl(MailItem item, string place, DateTime maxExportTime, bool processAttachment = false) //throws ExportItemException
        {
            string tmp = TempFolder.CreateFolder();
            bool original = !processAttachment;
            HtmlExportData data = new HtmlExportData(tmp, original);

            // The header uses the printable layout with attachment icons switched off, and
            // DateFormat and maxExportTime are passed through to it.
            MailHTMLConfiguration cfgHTML = MailHTMLConfiguration.Printable;
            cfgHTML.AttachmentIcons = false;
            string header = MailHTMLHeader.Generate(item, cfgHTML, DateFormat, maxExportTime);

            data.SourceFileName = item.GetFileName();
            // MHT items skip the header merge, so the converted body alone becomes message.html.
            if (Helper.IsMHT(item))
            {
                string tmpdir = Path.Combine(tmp, place + ".html");

                SmartFormats.IConvData cnvD = ExportMailItemToHTML(item, tmpdir, data, maxExportTime);

                data.Document = "message.html";
                cnvD.Save(Path.Combine(tmp, data.Document));
            }
            else
            {
                // The header gets its own GUID name so it cannot collide with the body file named
                // from place in the same folder. The default StreamWriter encoding is UTF-8
                // without a byte-order mark.
                string source = Path.Combine(tmp, Guid.NewGuid().ToString("N") + ".html");
                using (FileStream headerFile = File.Create(source))
                {
                    using (StreamWriter sw = new StreamWriter(headerFile))
                    {
                        sw.WriteLine(header);
                    }
                }
                string tmpdir = Path.Combine(tmp, place + ".html");

                Folders folders = new Folders();
                // The body path goes through Folders.TruncateDirName with a 242 limit before
                // ExportMailItemToHTML checks it against the 260 and 248 path limits.
                tmpdir = folders.TruncateDirName(tmpdir, 0, 242);

                SmartFormats.IConvData cnvD1 = ExportMailItemToHTML(item, tmpdir, data, maxExportTime);

                // The header comes first and the body second: Merge receives the header file's
                // data and then the body, and stops at maxExportTime.
                SmartFormats.IConvData cnvD2 = SmartFormats.ConvData.CreateFromFile(source, "");
                SmartFormats.IMerger merger = fac.GetMerger("html");
                
                using (SmartFormats.IConvData cnvD = merger.Merge(cnvD2, cnvD1, maxExportTime))
                {
                    // A merge timeout aborts the item, while a merge error only leaves Document
                    // null, which MhtExporter treats as no output.
                    if (cnvD.Timeout)
                    {
                        throw new ExportItemException("Merge timeout");
                    }
                    if (cnvD.Status == SmartFormats.ConvDataState.ERR)
                    {
                        data.Document = null;
                    }
                    else
                    {
                        data.Document = "message.html";
                        cnvD.Save(Path.Combine(tmp, data.Document));
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Writes or converts the body into HTML and returns conversion data for it. fullPath is
        /// the body file path, and its stem and folder also place RTF images and saved attachments.
        /// Returns null when no converter exists for a plain-text or RTF body. Files written beside
        /// the body are registered on data so they travel with the document.
        /// </summary>
        private SmartFormats.IConvData ExportMailItemToHTML(MailItem mailItem, string fullPath, HtmlExportData data, DateTime maxExportTime) //throws ExportItemException
        {
            SimpleExporterHelper helper = new SimpleExporterHelper(); //for path too long

            // Throws ExportItemException if fullPath exceeds 260 characters or its folder exceeds
            // 248.
            helper.assertLongPath(fullPath); //for path too long

            string fileName = Path.GetFileNameWithoutExtension(fullPath);
           
            string path = Path.GetDirectoryName(fullPath);

            string body = mailItem.Body;

            if (mailItem.BodyType == BodyType.PlainText)
            {
                SmartFormats.IConverter cnv = fac.GetConverter("txt", "html");
                if (cnv == null)
                {
                    return null;
                }
                else 
                { 
                    // Plain-text bodies are encoded as UTF-8 before conversion.
                    SmartFormats.IConvData cnvD = SmartFormats.ConvData.CreateFromBytes(Encoding.UTF8.GetBytes(body));
                    return cnv.Convert(cnvD, maxExportTime);
                }
            }

            else if (mailItem.BodyType == BodyType.RTF)
            {
                SmartFormats.IConverter cnv = fac.GetConverter("rtf", "html");
                if (cnv == null)
                {
                    return null;
                }
                else
                { 
                    // RTF bodies are encoded with Encoding.Default, not with the UTF-8 used for
                    // plain text.
                    SmartFormats.IConvData cnvD = SmartFormats.ConvData.CreateFromBytes(Encoding.Default.GetBytes(body));
                    // Images embedded in the RTF are extracted into the body's folder under the
                    // <stem>.files\ prefix, so the HTML and its images sit together. After
                    // Convert, the converter reports their paths in ExtractedImages.
                    cnv.Properties.SetPropertyValue("ImagesOutPath", path);
                    cnv.Properties.SetPropertyValue("ImagesFileNamePattern", fileName + ".files\\");
                    SmartFormats.IConvData cnvD1 = cnv.Convert(cnvD, maxExportTime);
                    Property pro = cnv.Properties["ExtractedImages"];
                    if (pro != null)
                    {
                        string[] images = pro.ValueToArray();
                        foreach (string s in images)
                        {
                            data.AddFile(s);
                        }
                    }
                    return cnvD1;
                }
            }
            else //BodyType.HTML
            {
                // The match ignores case, so <PRE and <pre both become <pre with
                // white-space:normal, which lets preformatted text wrap like ordinary text.
                Regex reBody = new Regex("<pre", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                body = reBody.Replace(body, "<pre style=\"white-space:normal;\" "); //translate pre only if html body

                // Matches attachment references such as t_file_at2.png. Group 1 is the whole token
                // t_file_at2.png: the digits, an optional dot, and any run without whitespace,
                // quote, dot or >. Group 2 is the index, here 2.
                string pattern2 = "(t_file_at(\\d+)\\.?[^\\s\"\\.>]*)";
                MatchCollection matches2 = Regex.Matches(body, pattern2, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant);
                
                Folders folders = new Folders(); //helper for path too long
                              
                List<string> storedContentIDs = new List<string>();
                foreach (Match match in matches2)
                {
                    if (match.Success && match.Groups.Count > 2)
                    {
                        // With no attachments the folder is not created and the loop below does
                        // not run, so the reference stays as written.
                        int number = mailItem.AttachmentCount;
                        string dirName = fileName + ".files";
                        string filesDirPath = string.Empty;
                        string subDirName = string.Empty;
                        if (number > 0)
                        {
                            filesDirPath = Path.Combine(path, dirName);


                            // Folders.TruncateDirName is applied to the attachment folder path
                            // with arguments 4 and 180. The rewritten references use the final
                            // folder name that results from this call.
                            filesDirPath = folders.TruncateDirName(filesDirPath, 4, 180); //for path too long

                            if (!Directory.Exists(filesDirPath))
                                Directory.CreateDirectory(filesDirPath);
                            string dirPathTrimmed = Path.GetFullPath(filesDirPath).TrimEnd(Path.DirectorySeparatorChar);
                            subDirName = Path.GetFileName(dirPathTrimmed);
                        }

                        for (int i = 0; i < number; i++)
                        {
                            try
                            {
                                // The index is compared as text, so t_file_at02 does not match
                                // attachment 2 and is left unchanged.
                                string cidStr = i.ToString();
                                if (cidStr.Equals(match.Groups[2].Value))
                                {
                                    string fileNameInt = Path.GetFileName(mailItem.GetAttachmentFileName(i));
                                    // Path.GetFileName strips any directories from the stored
                                    // name. An empty result, . or .. would name the folder itself
                                    // or its parent, so the item fails instead.
                                    if (string.IsNullOrEmpty(fileNameInt) || fileNameInt == "." || fileNameInt == "..")
                                    {
                                        throw new ExportItemException("Invalid attachment file name");
                                    }
                                    string subPath = Path.Combine(filesDirPath, fileNameInt);

                                    subPath = folders.TruncateFileName(subPath, 0, 242); //for path too long

                                    // An attachment referenced several times is saved and
                                    // registered only once, but each reference to it is still
                                    // rewritten.
                                    if (!storedContentIDs.Contains(cidStr))
                                    {
                                        mailItem.SaveAttachment(i, subPath);
                                        data.AddFile(subPath);
                                        storedContentIDs.Add(cidStr);
                                    }
                                    // Every occurrence of the token is replaced with a path
                                    // relative to the HTML file. For example, if attachment 2 is
                                    // report.pdf, t_file_at2.png becomes <folder name>\report.pdf.
                                    body = body.Replace(match.Groups[1].Value, subDirName + Path.DirectorySeparatorChar + Path.GetFileName(subPath));
                                    break;
                                }
                            }
                            catch (Exception exc)
                            {
                                throw new ExportItemException("Exception during saving attachments in HtmlExporter", exc);
                            }
                        }
                    }
                }

                BaseExportData.EnsureDestinationDirectory(fullPath);
                // Encoding.UTF8 makes StreamWriter write a byte-order mark before the HTML.
                using (FileStream bodyFile = File.Create(fullPath))
                {
                    using (StreamWriter sw = new StreamWriter(bodyFile, Encoding.UTF8)) //body in html
                    {
                        sw.Write(body);
                    }
                }
                
                SmartFormats.IConvData cnvD;
                // The HTML body is returned as data over the written file rather than as a
                // conversion result.
                cnvD = SmartFormats.ConvData.HoldFile(fullPath);
                
                return cnvD;
            }
        }
        #endregion
    }
}
