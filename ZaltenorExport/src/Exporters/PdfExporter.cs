/*
 * Produces a PDF per mail item by building message.html with HtmlExporter.ProcessItemImpl. It then
 * converts that file with the SmartFormats html-to-pdf converter, adding author, subject, title
 * and producer metadata. The step counter records how far processing got, and maxExportTime is
 * checked between steps; any exception is rethrown as an ExportItemException whose message carries
 * the step number. When processAttachment is true, the HTML file is recorded in attachmentFiles
 * and conversion is skipped. The converter is disposed in finally and the HtmlExportData by the
 * using block.
 */
using System.IO;
using System;
using Zaltenor.Mail;
using System.Collections.Generic;
using System.Text;

namespace Zaltenor.Export.Exporters
{
    class PdfExporter : SimpleExporter
    {
        private SmartFormats.Factory fac = new SmartFormats.Factory();

        public PdfExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat) { }
        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            // Message exports pass processAttachment as false, so the null list is never touched.
            List<FileData> attachmentFiles = null;
            return ProcessItem(item, maxExportTime, false, ref attachmentFiles);
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime, bool processAttachment, ref List<FileData> attachmentFiles)
        {
            //throws ExportItemException
            int step = 0;
            try
            {
                HtmlExporter exp = new HtmlExporter(Profile, DateFormat);
                if (DateTime.Now > maxExportTime)
                    throw new ExportItemException("Export message timout");
                   
                step = 1;
                
                HtmlExportData data;
                // The using block disposes the HTML export data when it exits, after the result
                // has been built.
                using (data = exp.ProcessItemImpl(item, maxExportTime, processAttachment))
                {
                    if (processAttachment)
                    {
                        if (data != null)
                        {
                            string inFile = Path.Combine(data.BaseDir, data.Document);
                            // attachmentFiles must be non-null here; the HTML file is registered
                            // under the item's source file name.
                            attachmentFiles.Add(exportHelper.CreateFileInfoFromName(inFile, data.SourceFileName));
                        }
                        return data;
                    }
                    step = 2;
                    if (DateTime.Now > maxExportTime)
                        throw new ExportItemException("Export message timout");

                    SmartFormats.IConverter cnv = fac.GetConverter("html", "pdf");
                    try
                    {
                        // The properties are cloned so the metadata added below goes to this
                        // conversion only, not to the profile's shared properties.
                        cnv.Properties = (Toys.PropertyStorage) Profile.FormatProperties.Clone();
                        step = 3;
                        if (DateTime.Now > maxExportTime)
                        throw new ExportItemException("Export message timout");

                        string author = item.Header.From.Name;
                        // Without a display name, the author falls back to the whole From value as
                        // text.
                        if (string.IsNullOrEmpty(author))
                            author = item.Header.From.ToString();
                        step = 4;
                        if (DateTime.Now > maxExportTime)
                            throw new ExportItemException("Export message timout");

                        cnv.Properties.Add("Author", new Toys.Property(author));
                        cnv.Properties.Add("Subject", new Toys.Property(item.Header.Subject));
                        cnv.Properties.Add("Title", new Toys.Property(item.Header.Subject));
                        cnv.Properties.Add("Producer", new Toys.Property("Zaltenor PdfExport"));
                        step = 5;
                        if (DateTime.Now > maxExportTime)
                            throw new ExportItemException("Export message timout");

                        // If the HTML stage set Document to null, Path.Combine throws
                        // ArgumentNullException here, and the error is reported with step=5.
                        string inFile = Path.Combine(data.BaseDir, data.Document);

                        SmartFormats.IConvData cnvD = cnv.Convert(SmartFormats.ConvData.CreateFromFile(inFile, ""), maxExportTime);

                        if (cnvD == null)
                        {
                            throw new ExportItemException("PDFExporter converted to null");
                        }
                        step = 6;
                        if (DateTime.Now > maxExportTime)
                            throw new ExportItemException("Export message timout");

                        // If the File bit is set, the PDF already lives at cnvD.FileName;
                        // otherwise the in-memory data is wrapped with a .pdf extension.
                        if ((SmartFormats.ConvDataState.File & cnvD.Status) != 0)
                        {
                            return new FileHolderExportData(cnvD.FileName, true);
                        }
                        else
                        {
                            return new ConvDataExportData(cnvD, ".pdf");
                        }


                    }
                    finally
                    {

                        if (cnv != null)
                        {
                            cnv.Dispose();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                StringBuilder sb = new StringBuilder(1024);
                // For example, a timeout after the author was read yields
                // PdfExporter.ProcessItem(), step=4, with the timeout as the inner exception.
                sb.AppendFormat("PdfExporter.ProcessItem(), step={0}", step);
                throw new ExportItemException(sb.ToString(), exc);
            }
        }
    }
}
