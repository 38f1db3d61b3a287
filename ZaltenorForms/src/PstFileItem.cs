/*
 * Tree data item for a file path that always reports itself as a browsable folder. Its display
 * name is the last segment of the path.
 */
namespace Zaltenor.Forms
{
    using System.IO;

    public class PstFileItem : IFolderTreeNodeItem, ITreeDataItem
    {
        private string _path;

        private string _name;

        public PstFileItem(string path)
        {
            this._path = path;
            // For example, C:\mail\a.pst gives a.pst; a null path gives a null name.
            this._name = System.IO.Path.GetFileName(path);
        }

        public string Path
        {
            get
            {
                return this._path;
            }
        }

        public bool IsFolder
        {
            get
            {
                return true;
            }
        }

        public bool IsBrowsable
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// Nothing is cached here, so there is nothing to reload.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
