/*
 * Wraps the explorer tree control in a themed panel and turns tree activity into FolderChanged
 * events that carry the selected path and the recursive-reading flag. On load it wires the toolbar
 * buttons and restores the recursive flag and the start folder from the shared application
 * settings. Tree selection, refresh, navigation and recursion toggles all go through
 * RaisePathSelectEvent. That method raises the event only for a browsable folder node whose
 * file-system path can be read. When settings allow, a node-preparation handler asks the folder
 * tree to add PST files, their folders and their subfolders as extra tree nodes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using Dialogs;
using Zaltenor.Forms;
using Zaltenor.Forms.Controls;
using Zaltenor.MV;
using Zaltenor.Toys;
using AppContext = Zaltenor.MV.AppContext;

namespace App.Explorer
{
    internal class ExplorerPanel : ThemeAwareControl
    {
        private static readonly char[] separ = {'\\'};

        public BarItem FavoritesItem;
        readonly Timer selectMessageTimer = new Timer();

        private IContainer components;
        private ExplorerTreeControl _explorerTreeControl;

        /// <summary>
        /// Settings are read only at run time. In design mode the tree keeps the defaults set in
        /// InitializeComponent.
        /// </summary>
        public ExplorerPanel()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _explorerTreeControl.OpenPSTWithExplorerTree = AppContext.GetSettings()
                    .OpenPSTWithExplorerTree;
                _explorerTreeControl.setStartupPath(
                    AppContext.GetSettings()
                        .TreeModeSinglePST);
            }
            // Taken after InitializeComponent has created the tree control; the Load handler later
            // places this item on the tree's bar and disables it.
            FavoritesItem = _explorerTreeControl.FavoritesBarItem;
        }

        #region Public Methods & Properties

        /// <summary>
        /// Design mode always reads false; the setter passes the value through in either mode.
        /// </summary>
        public bool ShowDefaultItem
        {
            get
            {
                return !this.DesignMode ? _explorerTreeControl.ShowDefaultItemInFolder : false;
            }
            set
            {
                _explorerTreeControl.ShowDefaultItemInFolder = value;
            }
        }

        /// <summary>
        /// In design mode the getter returns a fixed string-table value instead of querying the
        /// tree control.
        /// </summary>
        public String SelectedFolder
        {
            get
            {
                return this.DesignMode ? StringTable.CachedString46() : _explorerTreeControl.SelectedFolder;
            }
            set
            {
                _explorerTreeControl.SelectedFolder = value;
            }
        }

        /// <summary>
        ///     Обновление текущей выделенной папки дерева.
        /// </summary>
        public void RefreshFolderTree()
        {
            // Re-raises with the current recursive flag after the refresh, so listeners reload the
            // contents of the focused folder.
            _explorerTreeControl.FolderTree.RefreshFocusedTree();
            RaisePathSelectEvent(_explorerTreeControl.RecursiveBarItem.Checked);
        }

        public void NavigateTo(String path)
        {
            // The event that follows describes whatever node the tree has selected after this
            // assignment; if no node ends up selected, no event is raised.
            SelectedFolder = path;
            RaisePathSelectEvent(_explorerTreeControl.RecursiveBarItem.Checked);
        }

        /// <summary>
        /// Pairs with LoadStartFolder, which reads the same setting back on the next load.
        /// </summary>
        public void SaveStartFolder()
        {
            AppContext.GetSettings()
                .ExplorerStartFolder = this.SelectedFolder;
        }

        public void LoadStartFolder()
        {
            // A stored path that parses as a container path is replaced by its container file
            // path, so startup selects the file itself rather than a location inside it.
            var containerPath = MailContainerPath.Parse(
                AppContext.GetSettings()
                    .ExplorerStartFolder);
            var startPath = containerPath == null
                ? AppContext.GetSettings()
                    .ExplorerStartFolder
                : containerPath.FilePath;
            // With no start folder, listeners are still notified with recursion off, provided the
            // tree has a node selected.
            if (String.IsNullOrEmpty(startPath))
            {
                RaisePathSelectEvent(false);
                return;
            }
            try
            {
                SelectedFolder = startPath;
            }
            catch (Exception ex)
            {
                // A start folder that can no longer be selected is traced at debug level and
                // ignored, so loading the panel does not fail.
                Tracer.TraceException(ex, true, ErrorLevel.Debug);
            }
        }

        #endregion

        #region Event & Handlers

        /// <summary>
        ///     Path selection
        /// </summary>
        public event EventHandler<FolderSelectedArgs> FolderChanged;

        public event PathChangedHandler PathChanged;

        public event MouseEventHandler MouseHandler;

        void PathSelectedHandler(object sender, PathSelectArgs args)
        {
            // Favorites can be added only when the tree reports a non-empty path.
            if (FavoritesItem != null)
            {
                // Enable / disable favorites
                FavoritesItem.Enabled = !String.IsNullOrEmpty(args.Path);
            }
            RaisePathSelectEvent(_explorerTreeControl.RecursiveBarItem.Checked);
        }

        /// <summary>
        /// Raises FolderChanged only when there is a subscriber, a node is selected, its path is
        /// non-empty, and the node is a browsable folder.
        /// </summary>
        private void RaisePathSelectEvent(bool recursive)
        {
            if (this.FolderChanged != null)
            {
                var node = _explorerTreeControl.FolderTree.SelectedItem;
                if (node != null)
                {
                    var path = node.Path;
                    if (!String.IsNullOrEmpty(path) && node.IsFolder && node.IsBrowsable)
                    {
                        // GetAttributes serves only as an access probe: any exception it throws
                        // suppresses the event after tracing.
                        try
                        {
                            MailContainerPath filePath;
                            if (MailContainerPath.TryParse(path, out filePath))
                            {
                                // For a path inside a container, the container file on disk is
                                // probed rather than the full path.
                                System.IO.File.GetAttributes(filePath.FilePath);
                            }
                            else
                            {
                                System.IO.File.GetAttributes(path);
                            }
                        }
                        catch (Exception _ex)
                        {
                            Tracer.TraceException(
                                _ex,
                                StringTable.FolderAccessErrorMessage(),
                                true,
                                ErrorLevel.Debug);
                            return;
                        }

                        this.FolderChanged(
                            this,
                            new FolderSelectedArgs(path, recursive));
                    }
                }
            }
        }

        /// <summary>
        ///     Добавление PST-файлов, как папок
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onPrepareExtraNodes(object sender, PrepareExtraNodesArgs e)
        {
            // The setting is checked on every call, so changing it affects nodes prepared
            // afterwards without re-wiring the handler.
            if (!AppContext.GetSettings()
                    .OpenPSTWithExplorerTree)
            {
                return;
            }

            var item = TreeControl.GetNodeItem(e.Node) as IFolderTreeNodeItem;
            var treeControl = _explorerTreeControl.FolderTree.Tree;

            // Exact type comparisons are used, so a subclass of PstFileItem or PstFolderItem falls
            // through to the last branch.
            if (item.GetType() == typeof(PstFileItem))
            {
                _explorerTreeControl.FolderTree.AddPSTFoldersToTree(e.Node, item as PstFileItem, treeControl);
            }
            else if (item.GetType() == typeof(PstFolderItem))
            {
                _explorerTreeControl.FolderTree.AddPSTSubfoldersToTree(e.Node, item as PstFolderItem, treeControl);
            }
            else
            {
                // Every other node type is handed to AddPSTFileToTree together with its path.
                _explorerTreeControl.FolderTree.AddPSTFileToTree(e.Node, item.Path, treeControl);
            }
        }

        private void FolderTreeControlLoad(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                // The enumerate and refresh buttons both only re-raise the selection event with
                // the current recursive flag.
                _explorerTreeControl.EnumerateBarItem.ItemClick += ToggleFolderTreeView;
                _explorerTreeControl.barItem_RefreshTree.ItemClick += ToggleFolderTreeView;

                // The recursive flag is restored before any event is raised, so the first
                // notification already carries the saved mode.
                _explorerTreeControl.RecursiveBarItem.Checked = AppContext.GetSettings()
                    .RecursiveFolderReading;
                _explorerTreeControl.RecursiveBarItem.ItemClick += RecursiveBarItemOnItemClick;
                _explorerTreeControl.AddBarItem(
                    _explorerTreeControl.RecursiveBarItem,
                    1,
                    -1);
                _explorerTreeControl.AddBarItem(
                    FavoritesItem,
                    -1,
                    3);
                // Disabled until PathSelectedHandler sees a non-empty path.
                FavoritesItem.Enabled = false;

                // Runs last, after all handlers are attached and the flag is restored.
                LoadStartFolder();
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Изменение состояние CheckItem "Recursive"
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        void RecursiveBarItemOnItemClick(object source, ItemClickEventArgs args)
        {
            // The checked state is persisted first, then listeners reload with the new mode.
            AppContext.GetSettings()
                .RecursiveFolderReading = _explorerTreeControl.RecursiveBarItem.Checked;

            RaisePathSelectEvent(_explorerTreeControl.RecursiveBarItem.Checked);
        }

        /// <summary>
        ///     Обновление
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        void ToggleFolderTreeView(object source, ItemClickEventArgs args)
        {
            RaisePathSelectEvent(_explorerTreeControl.RecursiveBarItem.Checked);
        }

        #endregion

        protected override void _UpdateLocalization()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the two event subscriptions here are how the tree reaches this panel:
        /// PathSelected for selections and PrepareUnboundNodes for extra PST nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this._explorerTreeControl = new ExplorerTreeControl();
            this.SuspendLayout();
            // 
            // _explorerTreeControl
            // 
            this._explorerTreeControl.Dock = DockStyle.Fill;
            this._explorerTreeControl.Location = new Point(0, 0);
            this._explorerTreeControl.MenuEnabled = true;
            this._explorerTreeControl.Name = StringTable.ExplorerTreeControlName();
            this._explorerTreeControl.SelectedFolder = null;
            this._explorerTreeControl.SelectTimeout = 100;
            this._explorerTreeControl.Size = new Size(364, 589);
            this._explorerTreeControl.TabIndex = 0;
            this._explorerTreeControl.ToolBarEnabled = true;
            this._explorerTreeControl.AllowDrop = true;
            this._explorerTreeControl.SelectedRootAtStart = false;
            this._explorerTreeControl.PathSelected += new EventHandler<PathSelectArgs>(this.PathSelectedHandler);
            this._explorerTreeControl.FolderTree.PrepareUnboundNodes += new EventHandler<PrepareExtraNodesArgs>(this.onPrepareExtraNodes);
            // 
            // ExplorerPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._explorerTreeControl);
            this.Name = StringTable.ExplorerPanelName();
            this.Size = new Size(364, 589);
            this.Load += new EventHandler(this.FolderTreeControlLoad);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Built only by RaisePathSelectEvent, with the checked path and the recursive flag.
    /// </summary>
    internal class FolderSelectedArgs : RecursiveEventArgs
    {
        private readonly string _path;

        public FolderSelectedArgs(string path, bool recursive)
        {
            _path = path;
            Recursive = recursive;
        }

        /// <summary>
        /// Because this member uses new rather than override, a FolderSelectedArgs reference
        /// returns the stored path here, while a RecursiveEventArgs reference reaches the base
        /// method and returns the flag.
        /// </summary>
        public new string GetRecursive()
        {
            return this._path;
        }
    }
}
