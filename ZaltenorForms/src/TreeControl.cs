namespace Zaltenor.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// What a tree node shows; kept in the node's Tag.
    /// </summary>
    public interface ITreeDataItem
    {
        string Name { get; }
        bool IsFolder { get; }
        void Refresh();
    }

    /// <summary>
    /// A node that stands for a disk folder, a file, or a folder inside a mail container.
    /// </summary>
    public interface IFolderTreeNodeItem : ITreeDataItem
    {
        string Path { get; }
        bool IsBrowsable { get; }
    }

    public class TreeSelectionEventArgs : EventArgs
    {
        public TreeSelectionEventArgs(TreeListNode[] selection, TreeListNode node)
        {
            this.Selection = selection;
            this.Node = node;
        }

        public TreeListNode[] Selection { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    /// <summary>
    /// Point is in the client coordinates of the tree control's parent.
    /// </summary>
    public class TreePopupMenuEventArgs : TreeSelectionEventArgs
    {
        public TreePopupMenuEventArgs(TreeListNode[] selection, TreeListNode node, Point point)
            : base(selection, node)
        {
            this.Item = TreeControl.GetNodeItem(node);
            this.Point = point;
        }

        public ITreeDataItem Item { get; private set; }
        public Point Point { get; private set; }
    }

    public class TreeDraggingEventArgs : EventArgs
    {
        public TreeDraggingEventArgs(TreeListNode[] selection, TreeListHitInfo hitInfo)
        {
            this.Selection = selection;
            this.HitInfo = hitInfo;
        }

        public TreeListNode[] Selection { get; private set; }
        public TreeListHitInfo HitInfo { get; private set; }
    }

    /// <summary>
    /// Raised when a node's name was edited; a handler clears Accept to restore the old name.
    /// </summary>
    public class EditNodeEventArgs : EventArgs
    {
        public EditNodeEventArgs(ITreeDataItem item, string value)
        {
            this.Item = item;
            this.Value = value;
            this.Accept = true;
        }

        public ITreeDataItem Item { get; private set; }
        public string Value { get; private set; }
        public bool Accept { get; set; }
    }

    /// <summary>
    /// A tree of ITreeDataItem nodes filled on demand: a node's children are asked for through
    /// PrepareNodeTree when it is first expanded (or reloaded). Ctrl+click builds a selection of
    /// several nodes; Enter or a double click browses, Delete deletes, F2 renames when Editable.
    /// </summary>
    public class TreeControl : XtraUserControl
    {
        private static readonly object Placeholder = new object();

        private readonly TreeList _treeList = new TreeList();
        private readonly ImageList _imageList = new ImageList();
        private readonly List<TreeListNode> _selection = new List<TreeListNode>();
        private readonly Dictionary<long, int> _iconIndexes = new Dictionary<long, int>();
        private bool _postBrowsable;
        private Point _mouseDown;

        public TreeControl()
        {
            this._imageList.ColorDepth = ColorDepth.Depth32Bit;
            this._imageList.ImageSize = new Size(16, 16);
            this._treeList.Dock = DockStyle.Fill;
            this._treeList.ImageList = this._imageList;
            this._treeList.LabelEdit = false;
            this._treeList.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e) { this._EnsurePrepared(e.Node as TreeListNode); };
            this._treeList.AfterLabelEdit += this._TreeList_AfterLabelEdit;
            this._treeList.ItemDrag += this._TreeList_ItemDrag;
            this._treeList.MouseDown += this._TreeList_MouseDown;
            this._treeList.MouseUp += this._TreeList_MouseUp;
            this._treeList.NodeMouseDoubleClick += delegate { this._OnItemBrowsed(); };
            this._treeList.KeyDown += this._TreeList_KeyDown;
            this.Controls.Add(this._treeList);
        }

        public event EventHandler<TreeNodeEventArgs> PrepareNodeTree;
        public event EventHandler<TreeDraggingEventArgs> StartDragging;
        public event EventHandler<EditNodeEventArgs> EndEditing;
        public event EventHandler<TreeSelectionEventArgs> ItemDelete;
        public event EventHandler<TreeSelectionEventArgs> ItemBrowsed;
        public event EventHandler<TreePopupMenuEventArgs> ShowPopupMenu;

        public TreeList TreeList
        {
            get { return this._treeList; }
        }

        public ImageList ImageList
        {
            get { return this._imageList; }
        }

        public bool Editable
        {
            get { return this._treeList.LabelEdit; }
            set { this._treeList.LabelEdit = value; }
        }

        /// <summary>
        /// When set, ItemBrowsed is posted to run after the click or key that caused it.
        /// </summary>
        public bool PostBrowsable
        {
            get { return this._postBrowsable; }
            set { this._postBrowsable = value; }
        }

        public static ITreeDataItem GetNodeItem(TreeListNode node)
        {
            return node == null ? null : node.Tag as ITreeDataItem;
        }

        public TreeListNode AppendTreeNode(TreeListNode parent, ITreeDataItem item)
        {
            return this.AppendTreeNode(parent, item, -1, -1);
        }

        /// <summary>
        /// Adds a node for the item; image indexes of -1 use the first image. The node gets an
        /// expand handle until it is prepared; a prepared node without children loses it.
        /// </summary>
        public TreeListNode AppendTreeNode(TreeListNode parent, ITreeDataItem item, int imageIndex, int selectImageIndex)
        {
            TreeListNode node = this._treeList.AppendNode(new object[] { item.Name }, parent);
            node.Tag = item;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = selectImageIndex;
            this._treeList.AppendNode(null, node).Tag = Placeholder;
            return node;
        }

        public void ReloadTree(TreeListNode node)
        {
            this.ReloadTree(node, true);
        }

        /// <summary>
        /// Drops the node's children and asks for them again; expand opens the node afterwards.
        /// </summary>
        public void ReloadTree(TreeListNode node, bool expand)
        {
            this._treeList.BeginUpdate();
            try
            {
                this._selection.RemoveAll(n => this._IsBelow(n, node));
                node.Nodes.Clear();
                this._OnPrepareNodeTree(node);
                if (expand)
                    node.Expanded = true;
            }
            finally
            {
                this._treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Asks now for the children of a node that has not been prepared yet.
        /// </summary>
        internal void PrepareNode(TreeListNode node)
        {
            this._EnsurePrepared(node);
        }

        /// <summary>
        /// Adds the icon to ImageList and returns its index; an icon whose picture is already
        /// there is not added again.
        /// </summary>
        public int AddIcon(Icon icon)
        {
            if (icon == null)
                return -1;
            long key;
            using (Bitmap bitmap = icon.ToBitmap())
            {
                key = bitmap.Width * 7919L + bitmap.Height;
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        key = (key ^ (uint)bitmap.GetPixel(x, y).ToArgb()) * 1099511628211L;
            }
            int index;
            if (!this._iconIndexes.TryGetValue(key, out index))
            {
                index = this._imageList.Images.Count;
                this._imageList.Images.Add(icon);
                this._iconIndexes[key] = index;
            }
            return index;
        }

        /// <summary>
        /// Shows the icons on the node; a missing icon leaves that image as it was.
        /// </summary>
        public void AssignNodeIcons(TreeListNode node, Icon icon, Icon selectedIcon)
        {
            if (icon != null)
                node.ImageIndex = this.AddIcon(icon);
            if (selectedIcon != null)
                node.SelectedImageIndex = this.AddIcon(selectedIcon);
        }

        /// <summary>
        /// The node at a point in the tree list's client coordinates, or null.
        /// </summary>
        public TreeListNode GetNodeByPoint(Point point)
        {
            return this._treeList.GetNodeAt(point) as TreeListNode;
        }

        /// <summary>
        /// The nodes picked with Ctrl+click (empty when only one node is focused).
        /// </summary>
        public TreeListNode[] CollectSelection()
        {
            this._selection.RemoveAll(n => n.TreeView == null);
            return this._selection.ToArray();
        }

        public TreeListNode[] CollectSelectionWithFocused()
        {
            List<TreeListNode> result = new List<TreeListNode>(this.CollectSelection());
            TreeListNode focused = this._treeList.FocusedNode;
            if (focused != null && !result.Contains(focused))
                result.Add(focused);
            return result.ToArray();
        }

        public void BeginEditNode()
        {
            if (this.Editable && this._treeList.FocusedNode != null)
                this._treeList.FocusedNode.BeginEdit();
        }

        private void _EnsurePrepared(TreeListNode node)
        {
            if (node != null && node.Nodes.Count == 1 && node.Nodes[0].Tag == Placeholder)
            {
                node.Nodes.Clear();
                this._OnPrepareNodeTree(node);
            }
        }

        private void _OnPrepareNodeTree(TreeListNode node)
        {
            if (this.PrepareNodeTree != null)
                this.PrepareNodeTree(this, new TreeNodeEventArgs(node));
        }

        private bool _IsBelow(TreeListNode node, TreeListNode ancestor)
        {
            for (TreeListNode n = node.ParentNode; n != null; n = n.ParentNode)
            {
                if (n == ancestor)
                    return true;
            }
            return false;
        }

        private void _SetSelected(TreeListNode node, bool selected)
        {
            if (selected)
                this._selection.Add(node);
            else
                this._selection.Remove(node);
            node.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }

        private void _TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            this._mouseDown = e.Location;
            TreeListNode node = this.GetNodeByPoint(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                if ((Control.ModifierKeys & Keys.Control) != 0 && node != null)
                {
                    this._SetSelected(node, !this._selection.Contains(node));
                }
                else
                {
                    foreach (TreeListNode selected in this._selection.ToArray())
                        this._SetSelected(selected, false);
                }
            }
            else if (e.Button == MouseButtons.Right && node != null)
            {
                this._treeList.FocusedNode = node;
            }
        }

        private void _TreeList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || this.ShowPopupMenu == null)
                return;
            Point point = e.Location;
            if (this.Parent != null)
                point = this.Parent.PointToClient(this._treeList.PointToScreen(point));
            this.ShowPopupMenu(this, new TreePopupMenuEventArgs(this.CollectSelection(), this.GetNodeByPoint(e.Location), point));
        }

        private void _TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this._OnItemBrowsed();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (this.ItemDelete != null)
                    this.ItemDelete(this, new TreeSelectionEventArgs(this.CollectSelectionWithFocused(), this._treeList.FocusedNode));
            }
            else if (e.KeyCode == Keys.F2)
            {
                this.BeginEditNode();
            }
        }

        private void _OnItemBrowsed()
        {
            if (this.ItemBrowsed == null)
                return;
            TreeSelectionEventArgs args = new TreeSelectionEventArgs(this.CollectSelectionWithFocused(), this._treeList.FocusedNode);
            if (this._postBrowsable && this.IsHandleCreated)
                this.BeginInvoke(new Action(() => this.ItemBrowsed(this, args)));
            else
                this.ItemBrowsed(this, args);
        }

        private void _TreeList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.StartDragging != null)
                this.StartDragging(this, new TreeDraggingEventArgs(this.CollectSelection(), this._treeList.CalcHitInfo(this._mouseDown)));
        }

        /// <summary>
        /// A new name goes to EndEditing; when accepted, the parent is reloaded so the node shows
        /// the renamed item.
        /// </summary>
        private void _TreeList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            if (e.Label == null || node == null)
                return;
            EditNodeEventArgs args = new EditNodeEventArgs(GetNodeItem(node), e.Label);
            if (this.EndEditing != null)
                this.EndEditing(this, args);
            if (!args.Accept)
            {
                e.CancelEdit = true;
            }
            else if (node.ParentNode != null && this.IsHandleCreated)
            {
                TreeListNode parent = node.ParentNode;
                this.BeginInvoke(new Action(() => this.ReloadTree(parent, true)));
            }
        }
    }
}
