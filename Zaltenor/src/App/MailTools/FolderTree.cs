/*
 * Shows a fixed two-level tree of mail folder groups, fills each node with the cached mail entries
 * that match it, and reports the focused node to listeners. BuildTree creates the nodes and
 * computes their entry lists, then sets the initialized flag that lets selection events through. A
 * focus change, or a call to ReloadTree, raises selectionChanged with the node's path, entries and
 * kind. Custom drawing adds coloured recent and total counts to child captions, but only while the
 * DataCache reload or auto-refresh flags are set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Activation;
using App.Resources;
using DevExpress.Skins;
using DevExpress.Utils.Design;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dialogs;

namespace App.MailTools
{
    internal class FolderTree : ThemeAwareControl
    {
        /// <summary>
        /// Subscribes without a lock: it builds the combined delegate from a snapshot and swaps it
        /// in only if the field still holds that snapshot, retrying if another thread changed it
        /// first.
        /// </summary>
        public void AddSelectionChanged(PathChangedHandler handler)
        {
            PathChangedHandler eventHandler = this.selectionChanged;
            PathChangedHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                PathChangedHandler value2 = (PathChangedHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<PathChangedHandler>(ref this.selectionChanged, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same compare-and-swap retry loop as AddSelectionChanged, but removes the handler from
        /// the chain.
        /// </summary>
        public void RemoveSelectionChanged(PathChangedHandler handler)
        {
            PathChangedHandler eventHandler = this.selectionChanged;
            PathChangedHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                PathChangedHandler value2 = (PathChangedHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<PathChangedHandler>(ref this.selectionChanged, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free subscribe for right-button mouse-downs, using the same retry loop as
        /// AddSelectionChanged.
        /// </summary>
        public void AddRightClick(MouseEventHandler handler)
        {
            MouseEventHandler eventHandler = this.rightClick;
            MouseEventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<MouseEventHandler>(ref this.rightClick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free unsubscribe for right-button mouse-downs, using the same retry loop.
        /// </summary>
        public void RemoveRightClick(MouseEventHandler handler)
        {
            MouseEventHandler eventHandler = this.rightClick;
            MouseEventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<MouseEventHandler>(ref this.rightClick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public FolderTree()
        {
            // Must run before BuildTree, which appends nodes to the tree and reads the columns
            // created here.
            this.InitializeComponent();
            this.BuildTree();
            // Rows fit the taller of the font line and the images, plus 5 pixels; a 13-pixel font
            // with 16-pixel images gives 21.
            this.tree.RowHeight = Math.Max(Convert.ToInt32(this.tree.Font.GetHeight()), this.images.ImageSize.Height) + 5;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignTimeTools.IsDesignMode)
            {
                // Focuses the first child of the first root group. BuildTree has already set
                // initialized, so this focus change reaches any selectionChanged subscribers.
                this.tree.FocusedNode = this.tree.Nodes[0].Nodes[0];
            }
        }
        /// <summary>
        /// Each value array follows the column order set in InitializeComponent: caption, kind,
        /// category, then the value stored in imageColumn. Nodes given only three values leave that
        /// cell empty.
        /// </summary>
        void BuildTree()
        {
            TreeListNode treeListNode = this.tree.AppendNode(new object[]
            {
                Strings.FirstGroupCaption(),
                RowKind.Valid,
                EntryCategory.Recent,
                5
            }, null);
            this.tree.AppendNode(new object[]
            {
                Strings.ValidCaption(),
                RowKind.Valid,
                EntryCategory.Recent
            }, treeListNode);
            this.tree.AppendNode(new object[]
            {
                Strings.MissingCaption(),
                RowKind.Missing,
                EntryCategory.Recent,
                1
            }, treeListNode);
            this.tree.AppendNode(new object[]
            {
                Strings.QuestionableCaption(),
                RowKind.Questionable,
                EntryCategory.Recent,
                2
            }, treeListNode);
            TreeListNode treeListNode2 = this.tree.AppendNode(new object[]
            {
                Strings.SecondGroupCaption(),
                RowKind.Valid,
                EntryCategory.Default,
                4
            }, null);
            TreeListNode treeListNode3 = this.tree.AppendNode(new object[]
            {
                Strings.ValidCaption(),
                RowKind.Valid,
                EntryCategory.Default
            }, treeListNode2);
            this.tree.AppendNode(new object[]
            {
                Strings.SignedCaption(),
                RowKind.Valid,
                EntryCategory.Signed,
                6
            }, treeListNode3);
            this.tree.AppendNode(new object[]
            {
                Strings.EncryptedCaption(),
                RowKind.Valid,
                EntryCategory.Encrypted,
                9
            }, treeListNode3);
            this.tree.AppendNode(new object[]
            {
                Strings.PlainTextCaption(),
                RowKind.Valid,
                EntryCategory.PlainText,
                7
            }, treeListNode3);
            this.tree.AppendNode(new object[]
            {
                Strings.EncryptedAndSignedCaption(),
                RowKind.Valid,
                EntryCategory.EncryptedAndSigned,
                8
            }, treeListNode3);
            this.tree.AppendNode(new object[]
            {
                Strings.MissingCaption(),
                RowKind.Missing,
                EntryCategory.Default,
                1
            }, treeListNode2);
            this.tree.AppendNode(new object[]
            {
                Strings.QuestionableCaption(),
                RowKind.Questionable,
                EntryCategory.Default,
                2
            }, treeListNode2);
            this.tree.AppendNode(new object[]
            {
                Strings.OtherCaption(),
                RowKind.Other,
                EntryCategory.Default,
                3
            }, treeListNode2);
            // In design mode no entries are loaded, so entriesColumn stays empty there.
            this.tree.ExpandAll();
            if (!DesignTimeTools.IsDesignMode)
            {
                this.UpdateEntries(this.tree.Nodes);
            }
            // Set last, so RaiseSelectionChanged stays silent for any focus change made while the
            // nodes are being appended.
            this.initialized = true;
        }
        /// <summary>
        /// Walks the whole tree depth-first: each node gets its list before its children, so roots
        /// are filled as well as leaves.
        /// </summary>
        void UpdateEntries(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                this.UpdateEntries(node);
                this.UpdateEntries(node.Nodes);
            }
        }

        /// <summary>
        /// Rebuilds this node's entry list from DataCache.LoadItems(), which is called again for
        /// every node visited. An item is kept when its kind equals the node's kind, its category
        /// equals the node's category, and IsChecked() returns false. A node whose category has
        /// numeric value 0 accepts items of any category.
        /// </summary>
        void UpdateEntries(TreeListNode node)
        {
            List<MailListEntry> list = new List<MailListEntry>();
            RowKind kind = (RowKind)node.GetValue(this.kindColumn);
            EntryCategory category = (EntryCategory)node.GetValue(this.categoryColumn);
            foreach (MailListEntry item in DataCache.LoadItems())
            {
                if (item.GetKind() == kind)
                {
                    if (item.GetCategory() == category || (int)category == 0)
                    {
                        if (!item.IsChecked())
                        {
                            list.Add(item);
                        }
                    }
                }
            }
            // Stores a new list object, so subscribers that received the previous list keep the
            // old contents.
            node.SetValue(this.entriesColumn, list);
        }

        protected override void RefreshAppearance()
        {
            base.RefreshAppearance();
            // The skin colour is applied both to rows and to the empty area below them, so the
            // tree has one background.
            Color color = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors.GetColor(StringTable.TreeBackColorName());
            this.tree.Appearance.Empty.BackColor = color;
            this.tree.Appearance.Row.BackColor = color;
        }
        void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.RaiseSelectionChanged(e.Node);
        }
        /// <summary>
        /// Passes the tree as sender, together with the node's path, its entry list and its kind.
        /// Nothing is raised before BuildTree finishes or when there are no subscribers.
        /// </summary>
        void RaiseSelectionChanged(TreeListNode node)
        {
            if (this.selectionChanged != null && this.initialized)
            {
                this.selectionChanged(this.tree, new PathChangedEventArgs(this.BuildPath(node), node.GetValue(this.entriesColumn), node.GetValue(this.kindColumn)));
            }
        }
        /// <summary>
        /// Formats the node's caption and then walks up to the root, wrapping the text with each
        /// parent's caption, so the root ends up outermost. A leaf under a group under a root goes
        /// through three format calls.
        /// </summary>
        string BuildPath(TreeListNode node)
        {
            string text = string.Format(StringTable.NodePathFormat(), node.GetValue(this.captionColumn));
            while (node.ParentNode != null)
            {
                node = node.ParentNode;
                text = string.Format(StringTable.ParentPathFormat(), node.GetValue(this.captionColumn), text);
            }
            return text;
        }
        /// <summary>
        /// Only the caption column is redrawn. The text colour depends on whether the node has
        /// focus. Root nodes, and every node while neither DataCache.reloadPending nor
        /// DataCache.autoRefresh is set, show just the coloured caption.
        /// </summary>
        void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (DesignTimeTools.IsDesignMode)
            {
                return;
            }
            if (e.Column == this.captionColumn)
            {
                string text = GetTextColor(this.tree.FocusedNode.Equals(e.Node));
                object value = e.Node.GetValue(this.captionColumn);
                e.CellText = string.Format(StringTable.NodeCaptionFormat(), value, text);
                if (e.Node.ParentNode == null || (!DataCache.reloadPending && !DataCache.autoRefresh))
                {
                    return;
                }
                List<MailListEntry> list = e.Node.GetValue(this.entriesColumn) as List<MailListEntry>;
                int num = this.CountRecent(list);
                // With auto-refresh on and at least one recent entry: if a reload is pending the
                // cell shows both the recent count and the total, otherwise only the recent count.
                if (num > 0 && DataCache.autoRefresh)
                {
                    if (DataCache.reloadPending)
                    {
                        e.CellText = string.Format(StringTable.NodeCountsFormat(), new object[]
                        {
                            value,
                            num,
                            SkinColors.GetQuestionHex(),
                            list.Count,
                            SkinColors.GetWarningHex(),
                            text
                        });
                        return;
                    }
                    e.CellText = string.Format(StringTable.NodeRecentFormat(), new object[]
                    {
                        value,
                        num,
                        SkinColors.GetQuestionHex(),
                        text
                    });
                    return;
                }
                else if (DataCache.reloadPending && list.Count > 0)
                {
                    e.CellText = string.Format(StringTable.NodeTotalFormat(), new object[]
                    {
                        value,
                        list.Count,
                        SkinColors.GetWarningHex(),
                        text
                    });
                }
            }
        }
        /// <summary>
        /// The focused node uses the skin's common colour; every other node uses its border colour.
        /// </summary>
        static string GetTextColor(bool focused)
        {
            if (focused)
            {
                return SkinColors.GetCommonHex();
            }
            return SkinColors.GetBorderHex();
        }
        int CountRecent(List<MailListEntry> selections)
        {
            return selections.Count((MailListEntry entry) => entry.IsRecent());
        }

        /// <summary>
        /// Makes the tree lay out and repaint again, which reruns OnCustomDrawNodeCell so the
        /// counts are redrawn.
        /// </summary>
        internal void RefreshLayout()
        {
            this.tree.LayoutChanged();
        }
        /// <summary>
        /// Only the right button is forwarded, and the tree is passed on as sender.
        /// </summary>
        void OnTreeMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.rightClick != null)
            {
                this.rightClick(sender, e);
            }
        }
        /// <summary>
        /// The order matters: lists are rebuilt first, then the counts are repainted, and only then
        /// are subscribers given the focused node's new list.
        /// </summary>
        internal void ReloadTree()
        {
            this.UpdateEntries(this.tree.Nodes);
            this.RefreshLayout();
            this.RaiseSelectionChanged(this.tree.FocusedNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The order of the columns added to the tree here fixes how BuildTree's value arrays map
        /// to columns.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(FolderTree));
            this.tree = new global::DevExpress.XtraTreeList.TreeList();
            this.captionColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.captionEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.kindColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.categoryColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.entriesColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.images = new global::DevExpress.Utils.ImageCollection(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.captionEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tree.Columns.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.captionColumn,
            this.kindColumn,
            this.categoryColumn,
            this.imageColumn,
            this.entriesColumn});
            this.tree.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new global::System.Drawing.Point(0, 0);
            this.tree.Name = StringTable.TreeControlName();
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsView.ShowColumns = false;
            this.tree.OptionsView.ShowHorzLines = false;
            this.tree.OptionsView.ShowIndentAsRowStyle = true;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.OptionsView.ShowVertLines = false;
            this.tree.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.captionEdit});
            this.tree.SelectImageList = this.images;
            this.tree.Size = new global::System.Drawing.Size(224, 416);
            this.tree.TabIndex = 0;
            this.tree.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            this.tree.CustomDrawNodeCell += new global::DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.tree.FocusedNodeChanged += new global::DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            // 
            // captionColumn
            // 
            this.captionColumn.Caption = StringTable.CaptionFieldName();
            this.captionColumn.ColumnEdit = this.captionEdit;
            this.captionColumn.FieldName = StringTable.CaptionFieldName();
            this.captionColumn.MinWidth = 33;
            this.captionColumn.Name = StringTable.CaptionColumnName();
            this.captionColumn.OptionsColumn.AllowFocus = false;
            this.captionColumn.Visible = true;
            this.captionColumn.VisibleIndex = 0;
            // 
            // captionEdit
            // 
            this.captionEdit.AllowHtmlDraw = global::DevExpress.Utils.DefaultBoolean.True;
            this.captionEdit.AutoHeight = false;
            this.captionEdit.Name = StringTable.CaptionEditName();
            this.captionEdit.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // kindColumn
            // 
            this.kindColumn.Name = StringTable.KindColumnName();
            // 
            // categoryColumn
            // 
            this.categoryColumn.Name = StringTable.CategoryColumnName();
            // 
            // imageColumn
            // 
            this.imageColumn.FieldName = StringTable.ImageFieldName();
            this.imageColumn.Name = StringTable.ImageColumnName();
            // 
            // entriesColumn
            // 
            this.entriesColumn.FieldName = StringTable.EntriesColumnName();
            this.entriesColumn.Name = StringTable.EntriesColumnName();
            // 
            // images
            // 
            this.images.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject(StringTable.ImageStreamKey());
            this.images.Images.SetKeyName(0, StringTable.ImageKey0());
            this.images.Images.SetKeyName(1, StringTable.ImageKey1());
            this.images.Images.SetKeyName(2, StringTable.ImageKey2());
            this.images.Images.SetKeyName(3, StringTable.ImageKey3());
            this.images.Images.SetKeyName(4, StringTable.ImageKey4());
            this.images.Images.SetKeyName(5, StringTable.ImageKey5());
            this.images.Images.SetKeyName(6, StringTable.ImageKey6());
            this.images.Images.SetKeyName(7, StringTable.ImageKey7());
            this.images.Images.SetKeyName(8, StringTable.ImageKey8());
            this.images.Images.SetKeyName(9, StringTable.ImageKey9());
            // 
            // FolderTree
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = StringTable.FolderTreeName();
            this.Size = new global::System.Drawing.Size(224, 416);
            ((global::System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.captionEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Changed only through AddSelectionChanged and RemoveSelectionChanged.
        /// </summary>
        private PathChangedHandler selectionChanged;
        /// <summary>
        /// Changed only through AddRightClick and RemoveRightClick, and invoked from
        /// OnTreeMouseDown.
        /// </summary>
        private global::System.Windows.Forms.MouseEventHandler rightClick;
        /// <summary>
        /// False until BuildTree completes; RaiseSelectionChanged checks it.
        /// </summary>
        private bool initialized;
        private global::System.ComponentModel.IContainer components;
        global::DevExpress.XtraTreeList.TreeList tree;
        global::DevExpress.XtraTreeList.Columns.TreeListColumn captionColumn;
        global::DevExpress.XtraTreeList.Columns.TreeListColumn kindColumn;
        global::DevExpress.XtraTreeList.Columns.TreeListColumn categoryColumn;
        global::DevExpress.XtraTreeList.Columns.TreeListColumn imageColumn;
        global::DevExpress.Utils.ImageCollection images;
        global::DevExpress.XtraTreeList.Columns.TreeListColumn entriesColumn;
        global::DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit captionEdit;
    }
}
