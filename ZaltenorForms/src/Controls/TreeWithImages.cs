namespace Zaltenor.Forms.Controls
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Nodes;
    using Zaltenor.Toys;

    /// <summary>
    /// Base of tree panels (the favourites panel): the subclass creates treeControl1; this class
    /// gives nodes their shell icons and, when OpenPSTWithExplorerTree is set, shows mail
    /// containers and their folders as expandable nodes.
    /// </summary>
    public class TreeWithImages : BaseControl
    {
        protected TreeControl treeControl1;
        protected ImageList _images;
        protected string _lnkExtension = ".lnk";
        private bool _openPSTWithExplorerTree;

        public bool OpenPSTWithExplorerTree
        {
            get { return this._openPSTWithExplorerTree; }
            set { this._openPSTWithExplorerTree = value; }
        }

        /// <summary>
        /// Shows the shell icons of the node's file or folder.
        /// </summary>
        protected void _AssignIcon(TreeListNode node)
        {
            IFolderTreeNodeItem item = TreeControl.GetNodeItem(node) as IFolderTreeNodeItem;
            if (item != null && !string.IsNullOrEmpty(item.Path))
                this.treeControl1.AssignNodeIcons(node, ExtractIcons.GetAssociated(item.Path, false, false), ExtractIcons.GetAssociated(item.Path, false, true));
        }

        /// <summary>
        /// Adds the extra nodes of a node being prepared: a container gets its folders, a
        /// container folder its subfolders, a disk folder the containers GetContainerFiles finds.
        /// </summary>
        protected void FolderTree_PrepareExtraNodes(object sender, PrepareExtraNodesArgs e)
        {
            if (!this._openPSTWithExplorerTree)
                return;
            IFolderTreeNodeItem item = e.Item as IFolderTreeNodeItem;
            PstFileItem file = item as PstFileItem;
            PstFolderItem folder = item as PstFolderItem;
            if (file != null)
                ContainerNodes.AppendFolders(this.treeControl1, e.Node, file.Path, "\\");
            else if (folder != null)
                ContainerNodes.AppendFolders(this.treeControl1, e.Node, folder.FilePath, folder.FolderPath);
            else if (item != null && item.IsFolder && Directory.Exists(item.Path))
                ContainerNodes.AppendFiles(this.treeControl1, e.Node, this.GetContainerFiles(item.Path));
        }

        /// <summary>
        /// The mail containers inside a folder.
        /// </summary>
        protected virtual List<PstFileItem> GetContainerFiles(string itemPath)
        {
            return ContainerNodes.List(itemPath);
        }
    }
}
