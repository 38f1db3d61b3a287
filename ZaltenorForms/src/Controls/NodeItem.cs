/*
 * Wraps a ShellItem so it can sit in a tree node: Name and Path are read from the shell item on
 * each access, IsFolder and IsBrowsable are fixed at true, and Refresh does nothing, so nothing is
 * cached.
 */
namespace Zaltenor.Forms.Controls
{
    using ShellDll;

    /// <summary>
    /// A shell folder shown in a tree.
    /// </summary>
    public class NodeItem : IFolderTreeNodeItem
    {
        private readonly ShellItem _shellItem;

        public NodeItem(ShellItem shellItem)
        {
            this._shellItem = shellItem;
        }

        public ShellItem ShellItem
        {
            get { return this._shellItem; }
        }

        public string Name
        {
            get { return this._shellItem.Text; }
        }

        public string Path
        {
            get { return this._shellItem.Path; }
        }

        public bool IsFolder
        {
            get { return true; }
        }

        public bool IsBrowsable
        {
            get { return true; }
        }

        public void Refresh()
        {
        }
    }
}
