/*
 * Renders a mail item as plain text: a header block with labels right-aligned in 20 characters,
 * then a blank line and the body. For MHT items the body is converted from the source file by
 * HtmlExporterHelper.MHT2TXT. HTML bodies with no plain-text version go through the SmartFormats
 * html-to-txt conversion, and otherwise BodyAsPlainText is used.
 */
using System;
using System.Text;
using Zaltenor.Mail;

namespace Zaltenor.Export.Exporters
{
    class TextExporter : SimpleExporter
    {
        public TextExporter(ExportProfile profile, string dateFormat) 
            : base(profile, dateFormat) 
        {
        }

      
        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            StringBuilder sb = new StringBuilder();
            // {0,20} pads the label on the left to 20 characters, so a 7-letter label gets 13
            // spaces before it and the colons line up.
            sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_Subject, item.Header.Subject, Environment.NewLine);//subject
            sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_From, item.Header.From, Environment.NewLine); //from
            sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_To, item.Header.To, Environment.NewLine);//to
            // The CC line appears only when there are CC recipients.
            if (item.Header.CC.Count > 0)
            {
                sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_Cc, item.Header.CC, Environment.NewLine); //CC (optional)
            }
            // The sent time is left empty when the item has no submit time.
            sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_SentTime, item.Header.HasSubmitTime ? item.Header.SubmitTime.ToString(DateFormat) : String.Empty, Environment.NewLine);
            sb.AppendFormat("{0,20}: {1}{2}", Mail.Localizer.MailHeader_Attachments, GetAttachmentsAsText(item), Environment.NewLine);

            string body = string.Empty;
            if (Helper.IsMHT(item))
            {
                HtmlExporterHelper hlp = new HtmlExporterHelper();
                // MHT items are expected to carry a MailLink header whose SourcePath names the
                // file to convert.
                body = hlp.MHT2TXT((item.Header as MailLink).SourcePath);
            }
            else if(string.IsNullOrEmpty(item.BodyAsPlainText) && item.BodyType == BodyType.HTML)
            {
                SmartFormats.Factory fac = new SmartFormats.Factory();
                body = fac.ConvertString(item.Body, "html", "txt");       
            }
            else
            {
                body = item.BodyAsPlainText;
            }
            body = sb.ToString() + Environment.NewLine + body +Environment.NewLine;
            return new TextExportData(body);
        }
    }
}
