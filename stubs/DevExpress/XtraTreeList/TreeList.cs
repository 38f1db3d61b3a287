// Stand-in for the DevExpress suite (XtraTreeList): a TreeView whose nodes carry one value per column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, string text) : base(node) { Column = column; CellText = text; }
        public TreeListColumn Column { get; private set; }
        public string CellText { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class TreeListColumnCollection : List<TreeListColumn> { }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }
    /// <summary>
    /// Editable is stored only: nodes here can never be edited in place, while DevExpress opens a
    /// cell editor when it is true.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private BorderStyles borderStyle;
        private object selectImageList;
        private TreeListNode lastFocused;

        public TreeList()
        {
            HideSelection = false;
            Nodes = new TreeListNodes(base.Nodes, this);
        }

        public new TreeListNodes Nodes { get; private set; }
        /// <summary>
        /// Columns are never drawn; each node shows only its first value as its text, whereas
        /// DevExpress shows a cell for each visible column.
        /// </summary>
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public int RowHeight { get { return ItemHeight; } set { ItemHeight = value; } }

        /// <summary>An ImageList is shown beside the nodes; other image sources are kept only.</summary>
        public object SelectImageList
        {
            get { return selectImageList; }
            set { selectImageList = value; ImageList = value as ImageList; }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        private CustomDrawNodeCellEventHandler customDrawNodeCell;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell
        {
            add { customDrawNodeCell += value; DrawMode = TreeViewDrawMode.OwnerDrawText; }
            remove { customDrawNodeCell -= value; }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            // Only an object array fills the node's values; any other nodeData leaves them all
            // null, whereas DevExpress also takes a DataRow.
            TreeListNode node = new TreeListNode(this, nodeData as object[]);
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            node.Remove();
        }

        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            for (TreeListNode n = destinationNode; n != null; n = n.ParentNode)
            {
                if (n == sourceNode)
                    return false;
            }
            sourceNode.Remove();
            (destinationNode == null ? Nodes : destinationNode.Nodes).Add(sourceNode);
            return true;
        }

        /// <summary>
        /// Only Node is filled in; DevExpress also reports the column and the kind of area under
        /// the point.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return new TreeListHitInfo { Node = GetNodeAt(point) as TreeListNode };
        }

        public void LayoutChanged()
        {
            Invalidate();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode old = lastFocused;
            lastFocused = FocusedNode;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, lastFocused));
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            if (node == null || customDrawNodeCell == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                return;
            }
            // The event is raised once per node, for the first column only, and the handler can
            // change only the text that gets drawn; DevExpress raises it for each visible cell and
            // lets the handler paint the cell itself.
            TreeListColumn column = Columns.Count > 0 ? Columns[0] : null;
            CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(node, column, node.Text);
            customDrawNodeCell(this, args);
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, args.CellText, Font, e.Bounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnOptions { public bool AllowFocus { get; set; } = true; }

    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListColumnOptions OptionsColumn { get; } = new TreeListColumnOptions();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree node holding one value per column of its TreeList; the first column's value is its text.</summary>
    public class TreeListNode : TreeNode
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        internal TreeListNode(TreeList treeList, object[] data)
        {
            TreeList = treeList;
            Nodes = new TreeListNodes(base.Nodes, treeList);
            for (int i = 0; data != null && i < data.Length; i++)
                values[i] = data[i];
            Text = Convert.ToString(GetValue(0));
        }

        public TreeList TreeList { get; private set; }
        public new TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public object GetValue(object column)
        {
            object value;
            return values.TryGetValue(IndexOf(column), out value) ? value : null;
        }

        public void SetValue(object column, object value)
        {
            int index = IndexOf(column);
            values[index] = value;
            if (index == 0)
                Text = Convert.ToString(value);
        }

        private int IndexOf(object column)
        {
            if (column is int)
                return (int)column;
            TreeListColumn c = column as TreeListColumn;
            if (c == null)
                c = TreeList.Columns.Find(x => x.FieldName == (string)column);
            int index = TreeList.Columns.IndexOf(c);
            if (index < 0)
                throw new ArgumentException("column");
            return index;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection nodes;

        internal TreeListNodes(TreeNodeCollection nodes, TreeList treeList)
        {
            this.nodes = nodes;
            TreeList = treeList;
        }

        public TreeList TreeList { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return (TreeListNode)nodes[index]; } }
        internal void Add(TreeListNode node) { nodes.Add(node); }
        public void Clear() { nodes.Clear(); }
        public void CopyTo(TreeListNode[] array, int index) { nodes.CopyTo(array, index); }
        public IEnumerator<TreeListNode> GetEnumerator() { foreach (TreeNode n in nodes) yield return (TreeListNode)n; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
