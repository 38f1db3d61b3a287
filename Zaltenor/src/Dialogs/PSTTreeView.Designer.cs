namespace Dialogs
{
    using System;
    using Zaltenor.Forms;
    using System.Windows.Forms;
    using App.Resources;

    internal class PstFileEntry : PstFileItem
    {
        private string content = StringTable.CachedString46();

        internal PstFileEntry(string path, string content) : base(path)
        {
            this.content = content;
        }

        public string Content() { return this.content; }
    }

    internal class FolderTreeNode : IFolderTreeNodeItem, ITreeDataItem
    {
        private string name;
        private string path;
        private bool isFolder;

        public FolderTreeNode(string name, string path, bool isFolder)
        {
            this.name = name;
            this.path = path;
            this.isFolder = isFolder;
        }

        public bool IsFolder
        {
            get { return isFolder; }
        }

        public bool IsBrowsable
        {
            get { return true; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Path
        {
            get { return this.path; }
        }

        public string DataPath
        {
            get { return this.path; }
        }

        public void Refresh()
        {
        }
    }
}

namespace Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal class SelectionChangedArgs : EventArgs
    {
        private readonly List<string> items;
        private readonly bool isEnabled;

        public SelectionChangedArgs(List<string> list, bool enabled)
        {
            items = list;
            isEnabled = enabled;
        }

        public bool IsEnabled() { return isEnabled; }
        public List<string> Items() { return items; }
    }
}
