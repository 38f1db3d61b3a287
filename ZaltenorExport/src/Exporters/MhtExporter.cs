/*
 * Produces an MHT file per mail item in two stages. First, HtmlExporter.ProcessItemImpl builds
 * message.html in a temporary folder. Then the SmartFormats html-to-mht converter, configured with
 * the profile's format properties, converts that file. The method returns null when the HTML stage
 * saved no document or the conversion returned null. Output that is already in a file is wrapped
 * in FileHolderExportData; otherwise the in-memory data is wrapped as ConvDataExportData with an
 * .mht extension.
 */
using System;
using System.Text;
using Zaltenor.Toys;
using System.IO;
using Zaltenor.Mail;

namespace Zaltenor.Export.Exporters
{
    class MhtExporter : SimpleExporter
    {
        private SmartFormats.Factory fac = new SmartFormats.Factory();

        public MhtExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat) 
        {
        }
        
        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            //throws ExportItemException
            try
            {

         
                HtmlExporter exp = new HtmlExporter(Profile, DateFormat);
                HtmlExportData data;

        
                data = exp.ProcessItemImpl(item, maxExportTime);
                if (data == null)
                {
                    return null;
                }
                else if (data != null && data.Document == null)
                {
                    return null;
                }

                SmartFormats.IConverter cnv = fac.GetConverter("html", "mht");
                cnv.Properties = Profile.FormatProperties;
                string inFile = Path.Combine(data.BaseDir, data.Document);

                SmartFormats.IConvData cnvD = null;
                try
                {
                    cnvD = cnv.Convert(SmartFormats.ConvData.CreateFromFile(inFile, ""), maxExportTime);
                }
                catch (Exception exc)
                {
                    throw new ExportItemException("MhtExporter.ProcessItem() Convert", exc);
                }

                if (cnvD == null)
                {
                    return null;
                }

                IExportData res = null;

                try
                {
                    // Status is tested as a flag: when its File bit is set, the result lives at
                    // cnvD.FileName.
                    if ((SmartFormats.ConvDataState.File & cnvD.Status) != 0)
                    {
                        try
                        {
                            res = new FileHolderExportData(cnvD.FileName, true);
                        }
                        catch (Exception exc)
                        {
                            throw new ExportItemException("MhtExporter.ProcessItem() FileHolderExportData", exc);
                        }
                    }
                    else
                    {
                        try
                        {
                            res = new ConvDataExportData(cnvD, ".mht");
                        }
                        catch (Exception exc)
                        {
                            throw new ExportItemException("MhtExporter.ProcessItem() ConvDataExportData", exc);
                        }
                    }
                }
                catch (Exception exc)
                {
                    throw new ExportItemException("MhtExporter.ProcessItem() FileHolderExportData or ConvDataExportData", exc);
                }
                
                return res;
            }
            catch (Exception exc)
            {
                // Each enclosing catch wraps the exception again. A failure in the
                // FileHolderExportData constructor therefore arrives nested three
                // ExportItemExceptions deep, with MhtExporter.ProcessItem() outermost.
                throw new ExportItemException("MhtExporter.ProcessItem()", exc);
            }
        }
    }
}
