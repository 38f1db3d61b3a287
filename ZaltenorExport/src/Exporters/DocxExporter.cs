/*
 * Exports a mail item as a Word (.docx) or OpenDocument (.odt) file. HtmlExporter first renders
 * the item to HTML, a DevExpress RichEditDocumentServer loads that page, and the document is saved
 * in the chosen format inside the HTML working folder. FileHolderExportData then moves the saved
 * file into a fresh temp folder and returns it.
 */
using Zaltenor.Mail;
using Zaltenor.SmartFormats;
using System;
using System.IO;
using Zaltenor.Toys;

namespace Zaltenor.Export.Exporters
{
    class DocxExporter : SimpleExporter
    {
        /// <summary>
        /// The Description attributes give each format's display text together with its file
        /// pattern.
        /// </summary>
        public enum Format
        {
            [System.ComponentModel.DescriptionAttribute("Microsoft Office Word (*.docx)")]
            Docx,
            [System.ComponentModel.DescriptionAttribute("Open Document (*.odt)")]
            Odt,
        }

        Format form;
        Factory fac = new Factory();

        public DocxExporter(ExportProfile profile, Format format, string dateFormat)
            : base(profile, dateFormat)
        {
            this.form = format;
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            try
            {
                HtmlExporter exp = new HtmlExporter(this.Profile, DateFormat);
                using (HtmlExportData dataHtml = exp.ProcessItemImpl(item, maxExportTime, false))
                {
                    DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                    string file = Path.Combine(dataHtml.BaseDir, dataHtml.Document);
                    server.LoadDocument(file, DevExpress.XtraRichEdit.DocumentFormat.Html);
                    Toys.Context.Yield();
                    string tmpName;
                    DevExpress.XtraRichEdit.DocumentFormat format;

                    // Picks a fixed temp name and the matching DevExpress format. Any value
                    // outside the two enum members throws, and the catch below wraps that
                    // exception.
                    if (this.form == Format.Docx)
                    {
                        tmpName = "exported.docx";
                        format = DevExpress.XtraRichEdit.DocumentFormat.OpenXml;
                    }
                    else if (this.form == Format.Odt)
                    {
                        tmpName = "exported.odt";
                        format = DevExpress.XtraRichEdit.DocumentFormat.OpenDocument;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Format", "unknown parameter");
                    }

                    // The output sits in the HTML base folder only briefly; FileHolderExportData
                    // moves it out before dataHtml is disposed at the end of the using block.
                    string path = Path.Combine(dataHtml.BaseDir, tmpName);
                    server.SaveDocument(path, format);
                    Toys.Context.Yield();
                    return new FileHolderExportData(path, true);

                }
            }
            catch (Exception x)
            {
                // Every failure, including an unknown format, reaches callers as an
                // ExportItemException.
                throw new ExportItemException("DocxExporter.ProcessItem()", x);
            }
        }
    }
}
