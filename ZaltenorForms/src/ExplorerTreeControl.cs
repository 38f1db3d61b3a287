/*
 * Wraps a FolderTree in a DevExpress bar manager with a toolbar and a popup menu that link the
 * same refresh and enumerate items. Each focus change in the tree restarts a one-shot timer whose
 * tick raises PathSelected with the focused path, so a quick run of changes yields one event. Root
 * nodes are built once, by whichever comes first of OnLoad or a SelectedFolder assignment, from
 * the path given to setStartupPath, so that call has to come before both. Captions come from
 * Localizer and are applied again on every localization update.
 */
namespace Zaltenor.Forms
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraTreeList;

    /// <summary>
    /// Folder explorer panel: a toolbar and a context menu over a FolderTree. PathSelected is
    /// raised SelectTimeout milliseconds after the focused folder last changed. Owners add their
    /// own bar items with AddBarItem.
    /// </summary>
    public class ExplorerTreeControl : BaseControl
    {
        private readonly FolderTree _folderTree = new FolderTree();
        private readonly BarManager _barManager = new BarManager();
        private readonly Bar _toolBar = new Bar();
        private readonly PopupMenu _menu = new PopupMenu();
        private readonly BarButtonItem _enumerateItem = new BarButtonItem();
        private readonly BarButtonItem _favoritesItem = new BarButtonItem();
        private readonly BarCheckItem _recursiveItem = new BarCheckItem();
        private readonly Timer _selectTimer = new Timer();
        /// <summary>
        /// Handed to FolderTree.BuildRoots, which acts only on its first call; a path set after the
        /// roots exist changes nothing.
        /// </summary>
        private string _startupPath;
        private bool _showDefaultItemInFolder;
        private bool _menuEnabled = true;
        private bool _selectedRootAtStart;
        private bool _openPSTWithExplorerTree;

        /// <summary>
        /// Public field so owners can reach the refresh item; a click reloads the children of the
        /// focused node.
        /// </summary>
        public BarItem barItem_RefreshTree = new BarButtonItem();

        public ExplorerTreeControl()
        {
            this._folderTree.Dock = DockStyle.Fill;
            // Stop followed by Start restarts the countdown, so arrowing through five folders
            // within the interval raises PathSelected once, for the last folder.
            this._folderTree.Tree.TreeList.FocusedNodeChanged += delegate { this._selectTimer.Stop(); this._selectTimer.Start(); };
            this._folderTree.Tree.ShowPopupMenu += this._Tree_ShowPopupMenu;
            this.Controls.Add(this._folderTree);
            this._toolBar.DockStyle = BarDockStyle.Top;
            this._toolBar.ItemLinks.Add(this.barItem_RefreshTree);
            this._toolBar.ItemLinks.Add(this._enumerateItem);
            // The menu needs the manager before it can show; toolbar and menu link the same item
            // objects, so one caption change shows in both.
            this._menu.Manager = this._barManager;
            this._menu.ItemLinks.Add(this._enumerateItem);
            this._menu.ItemLinks.Add(this.barItem_RefreshTree);
            this._barManager.Bars.Add(this._toolBar);
            // Binds the manager to this control so the toolbar docks at its top.
            this._barManager.Form = this;
            this.barItem_RefreshTree.ItemClick += delegate { this._folderTree.RefreshFocusedTree(); };
            this._selectTimer.Interval = 100;
            this._selectTimer.Tick += this._SelectTimer_Tick;
            this._SetCaptions();
        }

        public event EventHandler<PathSelectArgs> PathSelected;

        public FolderTree FolderTree
        {
            get { return this._folderTree; }
        }

        public BarItem FavoritesBarItem
        {
            get { return this._favoritesItem; }
        }

        public BarItem EnumerateBarItem
        {
            get { return this._enumerateItem; }
        }

        public BarCheckItem RecursiveBarItem
        {
            get { return this._recursiveItem; }
        }

        public bool ShowDefaultItemInFolder
        {
            get { return this._showDefaultItemInFolder; }
            set { this._showDefaultItemInFolder = value; }
        }

        public bool OpenPSTWithExplorerTree
        {
            get { return this._openPSTWithExplorerTree; }
            set { this._openPSTWithExplorerTree = value; }
        }

        public bool MenuEnabled
        {
            get { return this._menuEnabled; }
            set { this._menuEnabled = value; }
        }

        public bool ToolBarEnabled
        {
            get { return this._toolBar.Visible; }
            set { this._toolBar.Visible = value; }
        }

        public int SelectTimeout
        {
            get { return this._selectTimer.Interval; }
            // The Windows Forms Timer rejects intervals below 1, so 0 or a negative value becomes
            // 1 ms.
            set { this._selectTimer.Interval = Math.Max(1, value); }
        }

        public bool SelectedRootAtStart
        {
            get { return this._selectedRootAtStart; }
            set { this._selectedRootAtStart = value; }
        }

        /// <summary>
        /// The focused folder's path; setting a path opens the tree down to it (null or empty
        /// changes nothing).
        /// </summary>
        public string SelectedFolder
        {
            get
            {
                IFolderTreeNodeItem item = this._folderTree.SelectedItem;
                // Null when nothing is focused or the focused node's tag is not a folder-tree
                // item.
                return item == null ? null : item.Path;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;
                // Builds the roots here as well as in OnLoad so navigation works before the
                // control has loaded; the later OnLoad call then does nothing.
                this._folderTree.BuildRoots(this._startupPath);
                this._folderTree.Navigate(value);
            }
        }

        /// <summary>
        /// A file or folder given here becomes the only root of the tree (one container opened
        /// from the command line); empty shows the drives.
        /// </summary>
        public void setStartupPath(string path)
        {
            this._startupPath = path;
        }

        /// <summary>
        /// Puts the item on the toolbar at barIndex and in the context menu at menuIndex; a
        /// negative index leaves it off that one.
        /// </summary>
        public void AddBarItem(BarItem item, int barIndex, int menuIndex)
        {
            if (barIndex >= 0)
                _InsertLink(this._toolBar.ItemLinks, item, barIndex);
            if (menuIndex >= 0)
                _InsertLink(this._menu.ItemLinks, item, menuIndex);
        }

        private static void _InsertLink(BarItemLinkCollection links, BarItem item, int index)
        {
            // Add appends the link; it is then taken out and inserted again at the wanted place.
            BarItemLink link = links.Add(item);
            links.Remove(link);
            // The index is clamped to the count after removal, so with three other links an index
            // of 10 puts the item last.
            links.Insert(Math.Min(index, links.Count), link);
        }

        protected override void _UpdateLocalization()
        {
            this._SetCaptions();
        }

        private void _SetCaptions()
        {
            this.barItem_RefreshTree.Caption = Localizer.ExplorerTree_Refresh;
            this._enumerateItem.Caption = Localizer.ExplorerTree_Enumerate;
            this._recursiveItem.Caption = Localizer.ExplorerTree_Recursive;
            this._favoritesItem.Caption = Localizer.ExplorerTree_AddToFavorites;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skips drive enumeration while the control is in the designer.
            if (this.DesignMode)
                return;
            this._folderTree.BuildRoots(this._startupPath);
            TreeList treeList = this._folderTree.Tree.TreeList;
            // The first root is focused only when nothing is focused yet, so a folder chosen
            // through SelectedFolder before load keeps its focus; this focus change also starts
            // the selection timer.
            if (this._selectedRootAtStart && treeList.FocusedNode == null && treeList.Nodes.Count > 0)
                treeList.FocusedNode = treeList.Nodes[0];
        }

        private void _SelectTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot; the event can carry null when no folder
            // item is focused.
            this._selectTimer.Stop();
            if (this.PathSelected != null)
                this.PathSelected(this, new PathSelectArgs(this.SelectedFolder));
        }

        private void _Tree_ShowPopupMenu(object sender, TreePopupMenuEventArgs e)
        {
            // e.Point is in the client coordinates of the tree control's parent, which is the
            // FolderTree, so converting through the FolderTree gives the screen point.
            if (this._menuEnabled)
                this._menu.ShowPopup(this._folderTree.PointToScreen(e.Point));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer, menu and bar manager are components rather than child controls, so
                // they are released here; the FolderTree is part of Controls and goes with
                // base.Dispose.
                this._selectTimer.Dispose();
                this._menu.Dispose();
                this._barManager.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
