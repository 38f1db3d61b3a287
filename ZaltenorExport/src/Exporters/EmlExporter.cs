/*
 * Exports a mail item unchanged as an .eml file: the item is saved as exported.eml in a newly
 * created temp folder, and that file is returned without being moved again.
 */
using Zaltenor.Mail;
using Zaltenor.Toys;
using System;
using System.IO;

namespace Zaltenor.Export.Exporters
{
    class EmlExporter : SimpleExporter
    {
        public EmlExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat)
        {
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            string dir = TempFolder.CreateFolder();
            string path = Path.Combine(dir, Path.GetFileName("exported.eml"));
            item.SaveToEML(path);
            return new FileHolderExportData(path, false);

        }
    }
}
