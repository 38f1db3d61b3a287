/*
 * SingleDataDocumentRepository under another name: it adds no behavior, so storing, finishing and
 * zipping are all inherited.
 */
using Zaltenor.Export.Exporters;
using Zaltenor.Mail;
using Zaltenor.Toys;
using DevExpress.XtraEditors;

namespace Zaltenor.Export.Repositories
{
    public class SingleXmlRepository : SingleDataDocumentRepository
    {
        public SingleXmlRepository(ExportProfile profile, ExportManager exportManager)
            : base(profile, exportManager)
        {
        }
    }
}
