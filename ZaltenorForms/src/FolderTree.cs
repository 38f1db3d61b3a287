/*
 * Fills a TreeControl with disk folders. BuildRoots adds the root nodes once, either one start
 * path or every logical drive. Each node added through _AppendItem gets a placeholder child from
 * TreeControl, so it shows an expand handle. On first expansion or reload, TreeControl raises
 * PrepareNodeTree; this class then adds the sorted subfolders of a directory node and raises
 * PrepareUnboundNodes for every node, which lets the owner add mail containers. Navigate reuses
 * that path, preparing and opening one level at a time until it reaches the deepest node that
 * matches a path.
 */
namespace Zaltenor.Forms
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Nodes;
    using Zaltenor.Toys;

    /// <summary>
    /// The disk folder tree of ExplorerTreeControl. Folder nodes list their subfolders when first
    /// expanded; every prepared node is then offered to PrepareUnboundNodes, through which the
    /// owner adds mail containers and their folders (AddPST*).
    /// </summary>
    public class FolderTree : BaseControl
    {
        private readonly TreeControl _tree = new TreeControl();
        /// <summary>
        /// Makes BuildRoots one-shot, so roots are never added twice, whether the first call came
        /// from SelectedFolder or from OnLoad.
        /// </summary>
        private bool _rootsBuilt;

        public FolderTree()
        {
            this._tree.Dock = DockStyle.Fill;
            this._tree.PrepareNodeTree += this._Tree_PrepareNodeTree;
            this.Controls.Add(this._tree);
        }

        public event EventHandler<PrepareExtraNodesArgs> PrepareUnboundNodes;

        public TreeControl Tree
        {
            get { return this._tree; }
        }

        public ImageList ImageList
        {
            get { return this._tree.ImageList; }
        }

        public IFolderTreeNodeItem SelectedItem
        {
            // Null when no node is focused or its tag is not a folder-tree item.
            get { return TreeControl.GetNodeItem(this._tree.TreeList.FocusedNode) as IFolderTreeNodeItem; }
        }

        /// <summary>
        /// Reads the focused node's children again, keeping it open if it was.
        /// </summary>
        public void RefreshFocusedTree()
        {
            TreeListNode focused = this._tree.TreeList.FocusedNode;
            // Does nothing when no node is focused; a collapsed node is reloaded but stays
            // collapsed.
            if (focused != null)
                this._tree.ReloadTree(focused, focused.Expanded);
        }

        public void AddPSTFoldersToTree(TreeListNode parent, PstFileItem pst, TreeControl ctrl)
        {
            // A folder path of "\\" stands for the container's top level.
            ContainerNodes.AppendFolders(ctrl, parent, pst.Path, "\\");
        }

        public void AddPSTSubfoldersToTree(TreeListNode parent, PstFolderItem pst, TreeControl ctrl)
        {
            ContainerNodes.AppendFolders(ctrl, parent, pst.FilePath, pst.FolderPath);
        }

        /// <summary>
        /// Adds the mail container at path, or the containers inside the folder at path.
        /// </summary>
        public void AddPSTFileToTree(TreeListNode parent, string path, TreeControl ctrl)
        {
            ContainerNodes.AppendFiles(ctrl, parent, ContainerNodes.List(path));
        }

        /// <summary>
        /// Builds the root nodes once: the start path alone when it names an existing file or
        /// folder, otherwise the logical drives.
        /// </summary>
        internal void BuildRoots(string startupPath)
        {
            if (this._rootsBuilt)
                return;
            this._rootsBuilt = true;
            // File.Exists is checked first, so any existing file, whatever its extension, becomes
            // a single container root.
            if (!string.IsNullOrEmpty(startupPath) && File.Exists(startupPath))
                this._AppendItem(null, new PstFileItem(startupPath));
            else if (!string.IsNullOrEmpty(startupPath) && Directory.Exists(startupPath))
                this._AppendItem(null, new DirectoryItem(startupPath, startupPath));
            else
            {
                // Each drive string, such as "C:\\", serves as both the name and the path of its
                // node.
                foreach (string drive in Directory.GetLogicalDrives())
                    this._AppendItem(null, new DirectoryItem(drive, drive));
            }
        }

        /// <summary>
        /// Opens the tree down to the deepest node whose path contains path, and focuses it.
        /// </summary>
        internal void Navigate(string path)
        {
            // path must not be null, since _Normalize calls Replace on it; SelectedFolder filters
            // out null and empty before calling.
            string target = _Normalize(path);
            TreeListNode found = null;
            TreeListNodes nodes = this._tree.TreeList.Nodes;
            while (nodes != null)
            {
                TreeListNode next = null;
                foreach (TreeListNode node in nodes)
                {
                    IFolderTreeNodeItem item = TreeControl.GetNodeItem(node) as IFolderTreeNodeItem;
                    if (item == null || string.IsNullOrEmpty(item.Path))
                        continue;
                    string nodePath = _Normalize(item.Path);
                    // The "/" suffix stops "C:/Data" from matching a target of "C:/Database/x"; a
                    // root "C:\\" normalizes to "C:", so it matches "C:/Users/x" through "C:/".
                    if (string.Equals(nodePath, target, StringComparison.OrdinalIgnoreCase) || target.StartsWith(nodePath + "/", StringComparison.OrdinalIgnoreCase))
                    {
                        next = node;
                        break;
                    }
                }
                // When no child matches, the walk stops and the deepest match so far gets focus;
                // with no match at root level the focus is left as it was.
                if (next == null)
                    break;
                found = next;
                // An exact match ends the walk without expanding that node.
                if (string.Equals(_Normalize(((IFolderTreeNodeItem)next.Tag).Path), target, StringComparison.OrdinalIgnoreCase))
                    break;
                // Preparing before opening fills the children synchronously, so the next pass of
                // the loop can search them.
                this._tree.PrepareNode(next);
                next.Expanded = true;
                nodes = next.Nodes;
            }
            if (found != null)
                this._tree.TreeList.FocusedNode = found;
        }

        private static string _Normalize(string path)
        {
            // Ordering does not matter for case, since every comparison ignores it; for example
            // "C:\\Users\\" becomes "C:/Users".
            return path.Replace('\\', '/').TrimEnd('/');
        }

        private void _AppendItem(TreeListNode parent, IFolderTreeNodeItem item)
        {
            TreeListNode node = this._tree.AppendTreeNode(parent, item);
            // Icons are looked up from the shell association of the item's path; TreeControl
            // stores an identical picture only once.
            this._tree.AssignNodeIcons(node, ExtractIcons.GetAssociated(item.Path, false, false), ExtractIcons.GetAssociated(item.Path, false, true));
        }

        private void _Tree_PrepareNodeTree(object sender, TreeNodeEventArgs e)
        {
            // Only directory nodes list subfolders; container nodes and their folders get children
            // only from PrepareUnboundNodes handlers.
            DirectoryItem folder = e.Item as DirectoryItem;
            if (folder != null)
            {
                string[] subfolders;
                try
                {
                    subfolders = Directory.GetDirectories(folder.Path);
                }
                catch (Exception ex)
                {
                    // A folder that cannot be read, such as one denied to the user or a drive that
                    // is not ready, is logged at debug level and shown as empty instead of
                    // stopping the expansion.
                    Tracer.TraceException(ex, false, ErrorLevel.Debug);
                    subfolders = new string[0];
                }
                // Sorted case-insensitively, so "apps" comes before "Bin".
                Array.Sort(subfolders, StringComparer.OrdinalIgnoreCase);
                foreach (string subfolder in subfolders)
                    this._AppendItem(e.Node, new DirectoryItem(System.IO.Path.GetFileName(subfolder), subfolder));
            }
            // Raised for every prepared node, not only directories, and after the subfolders, so
            // extra nodes such as containers are listed after them.
            if (this.PrepareUnboundNodes != null)
                this.PrepareUnboundNodes(this, new PrepareExtraNodesArgs(e.Node));
        }

        /// <summary>
        /// Name is the text shown in the node and Path the full disk path; roots made from a drive
        /// or the start path use the same string for both.
        /// </summary>
        private sealed class DirectoryItem : IFolderTreeNodeItem
        {
            private readonly string _name;
            private readonly string _path;

            public DirectoryItem(string name, string path)
            {
                this._name = name;
                this._path = path;
            }

            public string Name
            {
                get { return this._name; }
            }

            public string Path
            {
                get { return this._path; }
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
}
