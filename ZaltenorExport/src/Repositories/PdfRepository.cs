/*
 * Sets the extension to pdf from the base constructor, so each mail becomes mail.pdf and Finish
 * merges through the accumulator for .pdf.
 */
namespace Zaltenor.Export.Repositories
{
    /// <summary>All mails into one PDF.</summary>
    public class PdfRepository : BaseSingleRepository
    {
        public PdfRepository(ExportProfile profile, ExportManager exportManager, AccumulatorFilesInfo accumFilesInfo)
            : base(profile, exportManager, accumFilesInfo)
        {
        }

        protected override void SetExtension()
        {
            extension = "pdf";
        }
    }
}
