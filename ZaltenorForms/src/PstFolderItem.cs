namespace Zaltenor.Forms
{
    using Zaltenor.Toys;

    /// <summary>
    /// A folder inside a mail container (PST, OST, MBOX), shown as a browsable tree folder. Path is
    /// the container path string that MailContainerPath.TryParse reads back.
    /// </summary>
    public sealed class PstFolderItem : IFolderTreeNodeItem
    {
        private readonly string _filePath;
        private readonly string _folderPath;
        private readonly string _name;

        public PstFolderItem(string filePath, string folderPath)
        {
            this._filePath = filePath;
            this._folderPath = folderPath;
            this._name = _RepairGmxName(MailContainerPath.GetLastFolder(folderPath));
        }

        /// <summary>
        /// GMX stores its German folder names double-encoded (corrupt "nm.pst" files); the
        /// known sequences are mapped back. Each test looks at the unchanged name.
        /// </summary>
        private static string _RepairGmxName(string name)
        {
            string result = name;
            if (!string.IsNullOrEmpty(name))
            {
                if (name.Contains("\xC3" + "Ã"))
                    result = result.Replace("\xC3" + "Ã", '\xC4' + "Ä");
                if (name.Contains("\xC3" + "Ã¤"))
                    result = result.Replace("\xC3" + "Ã¤", "\xC3" + "ü");
                if (name.Contains("\xC3" + "Ã¼"))
                    result = result.Replace("\xC3" + "Ã¼", "\xC3" + "w");
                if (name.Contains("\xC3" + "Ã¶"))
                    result = result.Replace("\xC3" + "Ã¶", "\xC3" + "o");
            }
            return result;
        }

        public string FilePath
        {
            get { return this._filePath; }
        }

        public string FolderPath
        {
            get { return this._folderPath; }
        }

        public string Path
        {
            get { return MailContainerPath.MakeString(this._filePath, this._folderPath, false); }
        }

        public bool IsFolder
        {
            get { return true; }
        }

        public bool IsBrowsable
        {
            get { return true; }
        }

        public string Name
        {
            get { return this._name; }
        }

        public void Refresh()
        {
        }
    }
}
