namespace Zaltenor.Export.Repositories
{
    /// <summary>
    /// The repository of the one-file CSV: the exporter writes the file, so no item reserves a
    /// file of its own (FolderRepository leaves out the markers and placeholders for it).
    /// </summary>
    public class SingleCSVRepository : FolderRepository
    {
        public SingleCSVRepository(ExportProfile profile)
            : base(profile)
        {
        }
    }
}
