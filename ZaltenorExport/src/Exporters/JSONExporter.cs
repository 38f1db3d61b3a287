/*
 * An exporter whose behavior is wholly inherited from SimpleExporter: its ProcessItem override
 * hands the mail, time limit, attachment flag and attachment list (by reference) straight to the
 * base.
 */
using System;
using System.Collections.Generic;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Zaltenor.Export.Exporters
{
    public class JSONExporter : SimpleExporter
    {
        public JSONExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat)
        {
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime, bool processAttachment, ref List<FileData> attachmentFiles)
        {
            return base.ProcessItem(item, maxExportTime, processAttachment, ref attachmentFiles);
        }
    }
}
