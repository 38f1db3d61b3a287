/*
 * Produces an image of a mail item in two stages: HtmlExporter first renders the item to an HTML
 * page, and a converter from Factory then turns that page into the configured image format. The
 * temporary HTML folder is removed as soon as conversion returns. The result is wrapped either as
 * a held file or as in-memory converter data.
 */
using Zaltenor.Mail;
using Zaltenor.SmartFormats;
using System;
using System.Drawing.Imaging;
using System.IO;

namespace Zaltenor.Export.Exporters
{
    class BitmapExporter : SimpleExporter
    {
        Factory fac = new Factory();
        /// <summary>
        /// This is only a default; the constructor always replaces it with the caller's format,
        /// whose name also selects the converter and the file extension.
        /// </summary>
        ImageFormat format = ImageFormat.Jpeg;

        public BitmapExporter(ExportProfile profile, ImageFormat format, string dateFormat)
            : base(profile, dateFormat)
        {
            this.format = format;
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            try
            {
                HtmlExporter exp = new HtmlExporter(this.Profile, DateFormat);
                using (HtmlExportData dataHtml = exp.ProcessItemImpl(item, maxExportTime, false))
                {
                    using (IConverter converter = fac.GetConverter("html", format.ToString()))
                    {
                        converter.Properties = Profile.FormatProperties;
                        string file = Path.Combine(dataHtml.BaseDir, dataHtml.Document);
                        IConvData d = converter.Convert(ConvData.CreateFromFile(file, ""), maxExportTime);

                        // The HTML folder is deleted before the result is checked, so it is
                        // removed whether or not conversion succeeded.
                        dataHtml.DeleteTempData();
                        if (d == null)
                        {
                            throw new Exception("Cannot convert to bitmap exception");
                        }
                        // If the converter wrote its output to a temporary file,
                        // FileHolderExportData moves that file into a new temp folder. Otherwise
                        // the extension comes from the format name, e.g. ImageFormat.Png gives
                        // ".png".
                        if ((d.Status & ConvStatus.WriteToTempFile) != 0)
                        {
                            return new FileHolderExportData(d.FileName, true);
                        }
                        else
                        {
                            return new ConvDataExportData(d, "." + format.ToString().ToLower());
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Every failure, including a null conversion result, reaches callers as an
                // ExportItemException.
                throw new ExportItemException("BitmapExporter.ProcessItem()", x);
            }
        }
    }
}
