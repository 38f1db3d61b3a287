/*
 * Builds on its base repository, passing every constructor argument through and changing only the
 * file extension, which it sets to docx.
 */
using Zaltenor.SmartFormats;

namespace Zaltenor.Export.Repositories
{
    class SingleDocRepository : BaseSingleRepository
    {
        public SingleDocRepository(ExportProfile profile, ExportManager exportManager, AccumulatorFilesInfo accumFilesInfo)
            : base(profile, exportManager, accumFilesInfo)
        {
        }

        protected override void SetExtension()
        {
            // The extension is stored without a leading dot.
            extension = "docx";
        }
    }
}
