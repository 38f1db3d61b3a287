/*
 * Shows a tree of favorites kept on disk as folders and shortcut files under a data folder, and
 * turns user actions on that tree into file system changes. The constructor and the Load handler
 * create that folder and one root node for it, and PrepareNodeTree fills child nodes on demand
 * from the directories and shortcut files it finds. Drag and drop, the context menu and
 * AddPathsToFavorites create, move, rename or delete those files and then reload the affected
 * branch. Dropped mail files, folders and mail links become shortcut files through AddFileOrFolder
 * or AddLinkFromTarget, both of which end in AddShortcut. Focus changes and browse commands gather
 * the targets behind the chosen node and pass them on through SelectionRequested, with the
 * _ShowSelect flag able to hold that back while favorites are being added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Activation;
using App.MailTools;
using App.Resources;
using DevExpress.Utils.UI;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Zaltenor.Forms;
using Zaltenor.Forms.Controls;
using Zaltenor.Mail;
using Zaltenor.MV;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using Helper = Zaltenor.Mail.Helper;
using Localizer = Zaltenor.MV.Localizer;

using ShellDll;

namespace Dialogs
{
    /// <summary>
    /// Tree panel whose nodes mirror a folder structure on disk; each change made through the panel
    /// is done on the files first and then shown by reloading nodes.
    /// </summary>
    internal class FavoritesPanel : TreeWithImages
    {
        /// <summary>
        /// Shell browser handed to every ShellItem that AddLinkNode builds for shortcuts pointing
        /// at directories.
        /// </summary>
        private readonly ShellBrowser _browser = new ShellBrowser();

        /// <summary>
        /// Folder that holds the whole favorites structure; the constructor and the Load handler
        /// create it when it is missing, and ItemBrowse uses it as a prefix to tell favorites
        /// folders from ordinary folders.
        /// </summary>
        private static string _localDataPath = Path.Combine(Folders.DataFolder, StringTable.CachedString311());
        /// <summary>
        /// Clipboard format name for drags that start inside this panel; its data is the list of
        /// dragged tree nodes, and finding it on a drop means a move rather than a new shortcut.
        /// </summary>
        private static string _FormatFavorite = "Favorites";

        /// <summary>
        /// Root node standing for the data folder; it stays null until the Load handler or
        /// AddPathsToFavorites creates it, and several handlers check it before acting.
        /// </summary>
        private TreeListNode _treenodeFavorite = null;
        /// <summary>
        /// While false, focus changes do not trigger a browse; AddPathsToFavorites clears it for
        /// the time it reloads the tree and sets it back in its finally block.
        /// </summary>
        bool _ShowSelect = true;

        public FavoritesPanel() {
            InitializeComponent();

            // In the designer the constructor stops here, so no folder is created and no tree
            // events are wired.
            if (DesignMode)
                return;

            if (!Directory.Exists(_localDataPath))
                Directory.CreateDirectory(_localDataPath);

            // The favorites shell icon is added to the tree's image list, and the same list is
            // used for selected-node images.
            treeControl1.AddIcon(ExtractIcons.GetShellIcon(ShellIconIndex.syFavorites));
            treeControl1.TreeList.SelectImageList = _images = treeControl1.ImageList;

            treeControl1.TreeList.AllowDrop = true;
            treeControl1.PrepareNodeTree += treeControl1_PrepareNodeTree;
            treeControl1.TreeList.DragOver += TreeList_DragOver;
            treeControl1.TreeList.DragDrop += TreeList_DragDrop;

            treeControl1.StartDragging += treeControl1_StartDragging;
            treeControl1.EndEditing += treeControl1_EndEditing;
            treeControl1.ItemDelete += treeControl1_ItemDelete;
            treeControl1.ItemBrowsed += treeControl1_ItemBrowsed;
            treeControl1.ShowPopupMenu += treeControl1_ShowPopupMenu;
            treeControl1.TreeList.FocusedNodeChanged += TreeList_FocusedNodeChanged;
        }

        #region Public Members

        /// <summary>
        /// Raised by ItemBrowse with the list of paths behind the chosen node and the recursion
        /// flag; when nobody subscribes, ItemBrowse does nothing at all.
        /// </summary>
        public event EventHandler<SelectionChangedArgs> SelectionRequested;

        public static string GetDataFolderPath()
        {
            return _localDataPath;
        }

        /// <summary>
        /// Returns the shortcut target of the first node in the selection (focused node included)
        /// when that node is a shortcut file, and the empty string for folders, other node types,
        /// an empty selection or any failure to read the shortcut.
        /// </summary>
        public string GetFocusedShortcutTarget() {

            string path = string.Empty;
            TreeListNode[] selection = treeControl1.CollectSelectionWithFocused();
            if (selection.Length > 0) {
                FolderTreeNode item = TreeControl.GetNodeItem(selection[0]) as FolderTreeNode;
                if (item != null)
                {
                    try {
                        string itemPath = item.Path;
                        if (!Folders.IsThisDirectory(itemPath))
                            path = ShortcutFile.Open(itemPath).TargetPath;
                    }
                    catch { }
                }
            }
            return path;
        }

        /// <summary>
        /// Adds one path as a favorite: a mail container path is first reduced to its file path,
        /// the shortcut goes into the focused node when that is a folder and into the root
        /// otherwise, and the root is created here if Load has not done it yet.
        /// </summary>
        public void AddPathsToFavorites(string path)
        {
            using (Log log = new Log(Consts.LOG_ID))
            {
                try
                {
                    // Browsing is held back so that focus changes caused by the reload below do
                    // not raise SelectionRequested.
                    _ShowSelect = false;
                    MailContainerPath fullpath;
                    if (MailContainerPath.TryParse(path, out fullpath))
                        path = fullpath.FilePath;

                    TreeListNode treenodeDest = treeControl1.TreeList.FocusedNode;
                    if (treenodeDest == null)
                    {
                        if (_treenodeFavorite == null)
                        {
                            _treenodeFavorite = treeControl1.AppendTreeNode(null,
                                                                            new FolderTreeNode(
                                                                                Consts.TXT_Favorites,
                                                                                GetDataFolderPath(), true));
                        }
                        treenodeDest = _treenodeFavorite;
                    }
                    else
                    {
                        FolderTreeNode item = TreeControl.GetNodeItem(treenodeDest) as FolderTreeNode;
                        // A focused shortcut, or a node of another item type, cannot take
                        // children, so the root becomes the destination instead.
                        if (item == null || !item.IsFolder)
                            treenodeDest = _treenodeFavorite;
                    }

                    AddFileOrFolder(treenodeDest, path);
                    // The shortcut exists only on disk at this point; reloading the destination
                    // makes it show up as a node.
                    treeControl1.ReloadTree(treenodeDest);
                }
                catch (Exception exception)
                {
                    log.Error("add link failed: " + exception.Message + " #2# " + path);
                }
                finally
                {
                    _ShowSelect = true;
                }
            }
        }

        #endregion
        #region Overridden members


        /// <summary>
        /// Replaces the designer captions of the five context menu items with localized texts.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            _MenuBrowse.Caption = Localizer.Form_Favorites_MenuBrowse;
            _MenuBrowseRec.Caption = Localizer.Form_Favorites_MenuBrowseRec;
            _MenuCreateFolder.Caption = Localizer.Form_Favorites_MenuCreateFolder;
            _MenuRename.Caption = Localizer.Form_Favorites_MenuEditName;
            _MenuRemove.Caption = Localizer.Form_Favorites_MenuDeleteItem;
        }

        #endregion
        #region Methods: helper

        /// <summary>
        /// Sets normal and selected icons from the icons the shell associates with the node's path;
        /// nodes whose item is not a FolderTreeNode keep their icons.
        /// </summary>
        private void AssignIcon(TreeListNode node)
        {
            FolderTreeNode item = TreeControl.GetNodeItem(node) as FolderTreeNode;
            if (item == null)
                return;

            treeControl1.AssignNodeIcons(node,
                                      ExtractIcons.GetAssociated(item.Path, false, false),
                                      ExtractIcons.GetAssociated(item.Path, false, true)
                );
        }

        /// <summary>
        /// Resolves a drop point to a folder node: the node under the point, or the root when the
        /// point hits no node; null is returned when the resolved node is not a folder, which
        /// CheckDragData turns into no drop effect.
        /// </summary>
        private TreeListNode FindNode(Point pt)
        {
            TreeListNode treenodeDest = null;
                treenodeDest = treeControl1.GetNodeByPoint(pt);

            if (treenodeDest == null)
                treenodeDest = _treenodeFavorite;

            ITreeDataItem item = TreeControl.GetNodeItem(treenodeDest);
            if (!item.IsFolder)
                treenodeDest = null;
            return treenodeDest;
        }

        /// <summary>
        /// Reports the mail containers reachable from a folder: each shortcut in it whose target is
        /// a mail container yields an entry holding both the target and the shortcut file, and the
        /// base class entries are appended after them.
        /// </summary>
        protected override List<PstFileItem> GetContainerFiles(string itemPath)
        {
            List<PstFileItem> list = new List<PstFileItem>();
            foreach (string file in Directory.GetFiles(itemPath, "*" + _lnkExtension))
            {
                ShortcutFile f = ShortcutFile.Open(file);
                if (Helper.IsMailContainer(f.TargetPath))
                    list.Add(new PstFileEntry(f.TargetPath, file));
            }
            list.AddRange(base.GetContainerFiles(itemPath));
            return list;
        }

        #endregion

        #region GUI Events

        /// <summary>
        /// Gives live feedback while dragging and expands a collapsed node under the cursor so that
        /// its subfolders can be reached as drop targets.
        /// </summary>
        void TreeList_DragOver(object sender, DragEventArgs e)
        {
            // Drag event coordinates are in screen space, while node hit tests need tree client
            // coordinates.
            Point p = treeControl1.TreeList.PointToClient(new Point(e.X, e.Y));
            e.Effect = CheckDragData(e.Data, e.AllowedEffect, p);

            if (e.Effect != DragDropEffects.None)
            {
                TreeListNode nodeDestFolder = treeControl1.GetNodeByPoint(p);
                if (nodeDestFolder != null && !nodeDestFolder.Expanded)
                    nodeDestFolder.Expanded = true;
            }
        }

        void TreeList_DragDrop(object sender, DragEventArgs e)
        {
            Point p = treeControl1.TreeList.PointToClient(new Point(e.X, e.Y));
            // The effect is checked again on drop because the data and the node under the cursor
            // decide what PasteFileFolder will do.
            e.Effect = CheckDragData(e.Data, e.AllowedEffect, p);

            if (e.Effect != DragDropEffects.None)
            {
                Cursor = Cursors.WaitCursor;
                TreeListNode treenodeNodeFolder = FindNode(p);
                PasteFileFolder(treenodeNodeFolder, e.Data);
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Applies an inline rename on disk: a folder is renamed with Directory.Move, a shortcut
        /// with File.Move adding the shortcut extension back to the new name; an empty name or an
        /// unchanged name does nothing.
        /// </summary>
        void treeControl1_EndEditing(object sender, EditNodeEventArgs e)
        {
            FolderTreeNode item = e.Item as FolderTreeNode;
            if (!string.IsNullOrEmpty(e.Value) && e.Value != item.Name)
            {
                try
                {
                    // The new path keeps the old parent folder, so renaming never moves an item to
                    // another place.
                    string newName = Path.Combine(Path.GetDirectoryName(item.Path), e.Value);
                    if (Folders.IsThisDirectory(item.Path))
                    {
                        Directory.Move(item.Path, newName);
                    }
                    else
                        File.Move(item.Path, newName + _lnkExtension);
                }
                catch (Exception exception)
                {
                    Tracer.TraceException(exception, true, ErrorLevel.High);
                    // Refusing the edit keeps the old caption on the node, so the tree stays in
                    // line with the files that failed to be renamed.
                    e.Accept = false;
                }
            }
        }

        void treeControl1_ItemDelete(object sender, TreeSelectionEventArgs e)
        {
            DeleteNodes(e.Selection);
        }

        void treeControl1_ItemBrowsed(object sender, TreeSelectionEventArgs e)
        {
            ItemBrowse(false);
        }

        /// <summary>
        /// Browses recursively when focus moves to any node other than the root, but only once the
        /// root exists and while _ShowSelect allows it.
        /// </summary>
        void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != _treenodeFavorite)
                if(_treenodeFavorite != null)
                    if (_ShowSelect)
                        ItemBrowse(true);
        }

        /// <summary>
        /// Lets other code refresh the selected content, which only happens while the panel is
        /// shown.
        /// </summary>
        public void RefreshSelectionIfVisible()
        {
            if (Visible)
                ItemBrowse(false);
        }

        /// <summary>
        /// Enables menu items according to the click context: with a multi-selection only remove
        /// and browse stay available, on empty space create folder and browse, on a shortcut
        /// everything but create folder, and on the root everything but remove and rename.
        /// </summary>
        void treeControl1_ShowPopupMenu(object sender, TreePopupMenuEventArgs e)
        {
            _MenuCreateFolder.Enabled = true;
            _MenuRemove.Enabled = true;
            _MenuRename.Enabled = true;

            if (e.Selection.Length > 0)
            {
                _MenuCreateFolder.Enabled = false;
                _MenuRename.Enabled = false;
            }
            else if (e.Node == null)
            {
                _MenuRemove.Enabled = false;
                _MenuRename.Enabled = false;
            }
            else if (!e.Item.IsFolder)
            {
                _MenuCreateFolder.Enabled = false;
            }
            else if (e.Node == _treenodeFavorite)
            {
                _MenuRemove.Enabled = false;
                _MenuRename.Enabled = false;
            }

            _popupMenu.ShowPopup(PointToScreen(e.Point));
        }

        /// <summary>
        /// Creates a new folder inside the focused node using the localized default name;
        /// CreateFolder ignores the request when that node is not a folder.
        /// </summary>
        void _MenuCreateFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode focused = treeControl1.TreeList.FocusedNode;
            if (focused != null)
                CreateFolder(focused, Localizer.Form_Favorites_NewFolder);
        }

        /// <summary>
        /// Removes the multi-selection when there is one, and otherwise the focused node alone;
        /// DeleteNodes asks the user first.
        /// </summary>
        void _MenuRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode[] nodes = treeControl1.CollectSelection();
            if (nodes.Length > 0)
                DeleteNodes(nodes);
            else if (treeControl1.TreeList.FocusedNode != null)
                DeleteNodes(new TreeListNode[] {treeControl1.TreeList.FocusedNode});
        }

        void _MenuRename_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The root stands for the data folder itself and cannot be renamed.
            if (treeControl1.TreeList.FocusedNode != _treenodeFavorite)
                treeControl1.BeginEditNode();
        }

        void _MenuBrowse_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemBrowse(false);
        }

        void _MenuBrowseRec_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemBrowse(true);
        }

        #endregion


        #region Events handlers

        /// <summary>
        /// Makes sure the data folder exists and creates the root node on first load, then expands
        /// the root so its content is loaded and shown.
        /// </summary>
        private void FavoriteTreeControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(GetDataFolderPath()))
                    Directory.CreateDirectory(GetDataFolderPath());
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, true, ErrorLevel.High);
            }


            if (treeControl1.TreeList.Nodes.Count == 0)
            {
                _treenodeFavorite = treeControl1.AppendTreeNode(null,
                                                                new FolderTreeNode(Consts.TXT_Favorites, GetDataFolderPath(), true));
            }

            // The root is expanded on every load; this relies on the root having been created here
            // or earlier by AddPathsToFavorites.
            _treenodeFavorite.Expanded = true;
        }

        /// <summary>
        /// If necessary, fills first level of child nodes
        /// </summary>
        /// <remarks>Executed when a tree node wishes to enumerate each subnode in turn</remarks>
        private void treeControl1_PrepareNodeTree(object sender, TreeNodeEventArgs e)
        {
            // Shell folder nodes carry a ShellItem and get their subfolders from the shell; other
            // nodes skip this step.
            ShellItem thisItem = (TreeControl.GetNodeItem(e.Node) as NodeItem)?.ShellItem;

            if (thisItem != null)
            {
                // The shell item has to enumerate its children before SubFolders is read in the
                // loop below.
                thisItem.Expand(false, true, Handle);

                foreach (ShellItem item in thisItem.SubFolders)
                {
                    TreeListNode node = treeControl1.AppendTreeNode(e.Node, new NodeItem(item));
                    base._AssignIcon(node);
                }
            }

            // The base class may add its own extra nodes, such as mail container content, before
            // the favorites content is appended.
            PrepareExtraNodesArgs eArgs = new PrepareExtraNodesArgs(e.Node);
            base.FolderTree_PrepareExtraNodes(this, eArgs);

            FolderTreeNode favItem = TreeControl.GetNodeItem(e.Node) as FolderTreeNode;
            if (favItem == null)
                return;

            // For a folder the content is read from the folder itself; for a shortcut it is read
            // from the shortcut's target.
            string destPath = StringTable.CachedString46();
            if (favItem.IsFolder)
                destPath = favItem.Path;
            else
                destPath = ShortcutFile.Open(favItem.Path).TargetPath;

            string[] nextfolders;
            string[] files;
            try
            {
                // Any failure to list the folder, such as a missing target or denied access,
                // leaves the node with only the children added above.
                nextfolders = Directory.GetDirectories(destPath);
                files = Directory.GetFiles(destPath, "*"+_lnkExtension);

            }
            catch
            {
                return;
            }
            foreach (string folder in nextfolders)
            {
                FolderTreeNode nitem = new FolderTreeNode(Path.GetFileName(folder), folder, true);
                TreeListNode node = treeControl1.AppendTreeNode(e.Node, nitem);
                AssignIcon(node);
            }

            // Each shortcut file becomes a node only through AddLinkNode, which keeps just the
            // shortcuts that point at directories.
            foreach (string file in files)
            {
                FolderTreeNode nitem = new FolderTreeNode(Path.GetFileNameWithoutExtension(file), file, false);
                AddLinkNode(nitem, e.Node);
            }
        }

        /// <summary>
        /// Appends a shell folder node for a shortcut whose target is a directory; items that are
        /// directories themselves and shortcuts to files add nothing.
        /// </summary>
        private void AddLinkNode(FolderTreeNode item, TreeListNode nodeParent)
        {
            string targetpath = item.Path;
            if (!Folders.IsThisDirectory(targetpath))
            {
                ShortcutFile lnk = ShortcutFile.Open(targetpath);
                if (Folders.IsThisDirectory(lnk.TargetPath)) {
                    DirectoryInfo dirinfo = new DirectoryInfo(lnk.TargetPath);
                var thisItem = DevExpress.Utils.UI.TreeListNodeHelper.GetItem(nodeParent) as ShellItem;

                    TreeListNode node = treeControl1.AppendTreeNode(nodeParent, new NodeItem(new ShellItem(_browser, thisItem,
                                    dirinfo, new ShellItem.LogCallback(Tracer.TraceDebug))));
                    // The node's Tag is set back to the favorites item, so ItemBrowse sees a
                    // shortcut item and browses its target, and AddShortcut can compare its path
                    // when looking for duplicates.
                    node.Tag = item;
                }
            }
        }

        /// <summary>
        /// Starts a drag of the selection plus the node under the mouse, even when that node is not
        /// selected, and offers the data in two shapes.
        /// </summary>
        private void treeControl1_StartDragging(object sender, TreeDraggingEventArgs e)
        {
            var list = new List<TreeListNode>(e.Selection);
            if (e.HitInfo.Node != null && list.IndexOf(e.HitInfo.Node) < 0)
                list.Add(e.HitInfo.Node);
            if (list.Count > 0)
            {
                DataObject ddo = new DataObject();

                List<MailLink> links = new List<MailLink>();
                // Mail links are collected for targets outside the panel; a node whose path no
                // longer exists is removed from the tree by GetNodeMailLinks.
                foreach (TreeListNode node in list)
                    GetNodeMailLinks(node, links, false);

                if (links.Count > 0)
                    DragAndDrop.Generate(ddo, links.ToArray());

                // The node list itself is stored under the panel's own format so that a drop back
                // into the panel can move these nodes.
                ddo.SetData(_FormatFavorite, list); // to retrieve everything
                DoDragDrop(ddo, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
            }
        }
        #endregion
        #region Methods: helper + drag/drop

        /// <summary>
        /// Chooses the drop effect in the same priority order as PasteFileFolder: panel nodes mean
        /// Move, mail links or a file drop list mean Link, and anything else or a point with no
        /// folder node means None.
        /// </summary>
        private DragDropEffects CheckDragData(IDataObject ido, DragDropEffects allowEffect, Point pt)
        {
            DataObject dobj = ido as DataObject;
            DragDropEffects effect = DragDropEffects.None;
            if (FindNode(pt) != null)
            {
                if (dobj.GetDataPresent(_FormatFavorite))
                    effect = DragDropEffects.Move;
                else if (dobj.GetDataPresent(DragAndDrop.LinkDropFormat))
                    effect = DragDropEffects.Link;
                else if (dobj.ContainsFileDropList())
                    effect = DragDropEffects.Link;
            }
            return effect;
        }

        /// <summary>
        /// Carries out a drop into the given folder node, batching all node changes between
        /// BeginUpdate and EndUpdate so the tree is redrawn once.
        /// </summary>
        private void PasteFileFolder(TreeListNode treenodeDest, IDataObject ido)
        {
            DataObject dobj = ido as DataObject;
            treeControl1.TreeList.BeginUpdate();

            if (dobj.GetDataPresent(_FormatFavorite))
            {
                foreach (TreeListNode node in (dobj.GetData(_FormatFavorite) as IList<TreeListNode>))
                    MoveNode(node, treenodeDest);
                // Moved nodes may come from anywhere below the root, so the whole root is reloaded
                // instead of just the destination.
                treeControl1.ReloadTree(_treenodeFavorite, false);
            }
            else if (dobj.GetDataPresent(DragAndDrop.LinkDropFormat))
            {
                // Link data is parsed with the date format from the application settings before
                // each link becomes a shortcut.
                foreach (MailLink link in DragAndDrop.ParseLinks(ido, Zaltenor.MV.AppContext.GetSettings().DateFormat))
                    AddLinkFromTarget(treenodeDest, link);
                treeControl1.ReloadTree(treenodeDest, false);
            }
            else if (dobj.ContainsFileDropList())
            {
                foreach (string file in dobj.GetFileDropList())
                    AddFileOrFolder(treenodeDest, file);
                treeControl1.ReloadTree(treenodeDest, false);
            }

            treeControl1.TreeList.EndUpdate();
            treeControl1.TreeList.Invalidate();
        }

        /// <summary>
        /// Turns a dropped mail link into a shortcut: HTML and EML links point at the source file,
        /// PST links also store the entry id as the shortcut arguments, and any other format or a
        /// null link adds nothing.
        /// </summary>
        private void AddLinkFromTarget(TreeListNode nodeDestFolder, MailLink link)
        {
            ShortcutInfo info = null;
            if (link != null)
            {
                switch (link.SourceFormat)
                {
                    case MailFileFormat.Html:
                    case MailFileFormat.Eml:
                        info = new ShortcutInfo();
                        info.TargetPath = link.SourcePath;
                        break;
                    case MailFileFormat.Pst:
                        info = new ShortcutInfo();
                        info.TargetPath = link.SourcePath;
                        // GetLinks reads these arguments back into a MailLink, which is how a PST
                        // entry survives a round trip through the shortcut file.
                        info.Arguments = link.EntryId;
                        break;
                }
            }
            if (info != null)
                AddShortcut(nodeDestFolder, info);
        }

        /// <summary>
        /// Makes a shortcut for a dropped path: mail files keep their own name and their parent
        /// folder as working directory, directories get a shortcut too, and other files are skipped
        /// without notice.
        /// </summary>
        private void AddFileOrFolder(TreeListNode nodeDestFolder, string fileOrFolderPath)
        {
            Tracer.TraceDebug(fileOrFolderPath);
            try
            {
                string label = Path.GetFileNameWithoutExtension(fileOrFolderPath);
                string target = fileOrFolderPath;
                string workdir = Path.GetDirectoryName(fileOrFolderPath);

                if (!Helper.IsMailFile(fileOrFolderPath))
                {
                    FileAttributes attr = File.GetAttributes(fileOrFolderPath);
                    // exit if not a directory
                    if ((attr & FileAttributes.Directory) == 0)
                        return;

                    workdir = StringTable.CachedString46();
                    DirectoryInfo dirinfo = new DirectoryInfo(fileOrFolderPath);
                    // special care if root - use volumename
                    if (dirinfo.Parent == null)
                    {
                        DriveInfo drive = new DriveInfo(fileOrFolderPath);
                        label = drive.VolumeLabel;
                        if (!string.IsNullOrEmpty(label))
                            label += Consts.TXT_2_SPACES + fileOrFolderPath[0] + Consts.TXT_2_PARENTHESES;
                        else
                            label =Consts.TXT_DRIVE + fileOrFolderPath[0] + Consts.TXT_2_PARENTHESES;
                    }
                }

                ShortcutInfo info = new ShortcutInfo();
                info.TargetPath = target;
                info.WorkingDirectory = workdir;

                AddShortcut(nodeDestFolder, info, label);
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception,  "Failed to resolve Link path: " + fileOrFolderPath, true, ErrorLevel.High);
            }
        }

        /// <summary>
        /// Uses the target's file name without extension as the shortcut label.
        /// </summary>
        private void AddShortcut(TreeListNode nodeDestFolder, ShortcutInfo info)
        {
            // define default name
            string label = Path.GetFileNameWithoutExtension(info.TargetPath);
            AddShortcut(nodeDestFolder, info, label);
        }

        /// <summary>
        /// Writes a shortcut file for the given info into the destination folder node, doing
        /// nothing when that node is a shortcut or when a matching node is found among the root's
        /// direct children; errors, including an over-long path, are logged and the file is not
        /// written.
        /// </summary>
        private void AddShortcut(TreeListNode nodeDestFolder, ShortcutInfo info, string label)
        {
            string targetPath = StringTable.CachedString46();
            try
            {
                FolderTreeNode item = TreeControl.GetNodeItem(nodeDestFolder) as FolderTreeNode;

                if (!item.IsFolder) // not folder? exit!
                    return;

                // The label becomes the file name, so an over-long path is shortened or refused by
                // getShortcutFilePath.
                targetPath = getShortcutFilePath(item.Path, label);

                // Only the direct children of the first top-level node are searched, comparing
                // each one's tagged favorites path with the shortcut path about to be written.
                if (treeControl1.TreeList.Nodes[0].Nodes.Where(node => (node.Tag as FolderTreeNode)?.Path == targetPath).FirstOrDefault() != null)
                    return;

                ShortcutFile file = ShortcutFile.Create(targetPath);
                info.CopyTo(file);
                file.Save();
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, "not saving: " + targetPath, true, ErrorLevel.High);
            }
        }

        /// <summary>
        /// Moves a node on disk first and then in the tree; when the tree refuses the move, the
        /// file is moved back under the old parent so disk and tree stay alike.
        /// </summary>
        private void MoveNode(TreeListNode node, TreeListNode nodeDestFolder)
        {
            TreeListNode oldParent = node.ParentNode;
            ITreeDataItem item = TreeControl.GetNodeItem(node);
            FolderTreeNode destitem = TreeControl.GetNodeItem(nodeDestFolder) as FolderTreeNode;

            // exit if destination is not a directory
            if (!destitem.IsFolder)
                return;

            // physically move content
            if (!moveFile(node, nodeDestFolder))
                return;

            // now, move in the folder tree
            if (!treeControl1.TreeList.MoveNode(node, nodeDestFolder))
                moveFile(node, oldParent);
        }

        /// <summary>
        /// Moves the node's file or folder into the destination folder under the same name,
        /// returning true only when the move on disk succeeded; failures are logged quietly and
        /// leave the source in place.
        /// </summary>
        private bool moveFile(TreeListNode node, TreeListNode nodeDestFolder)
        {
            bool result = false;
            FolderTreeNode srcItem = TreeControl.GetNodeItem(node) as FolderTreeNode;
            FolderTreeNode dstItem = TreeControl.GetNodeItem(nodeDestFolder) as FolderTreeNode;

            // exit if destination is not a directory
            if (!dstItem.IsFolder)
                return result;
            
            try
            {
                string destpath = Path.Combine(dstItem.Path, Path.GetFileName(srcItem.Path));

                if (srcItem.IsFolder)
                    Directory.Move(srcItem.Path, destpath);
                else
                    File.Move(srcItem.Path, destpath);

                result = true;
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Low);
            }
            return result;
        }

        /// <summary>
        /// Creates a subfolder with a free name and reloads the parent: with base name X it tries
        /// X, then X1, X2 and so on until no folder of that name exists.
        /// </summary>
        private void CreateFolder(TreeListNode nodeDestFolder, string baseFolderName)
        {
            FolderTreeNode item = TreeControl.GetNodeItem(nodeDestFolder) as FolderTreeNode;
            if (!item.IsFolder) 
                return; // not in folder? exit!

            int foldernb = 0;
            string pathfolder = Path.Combine(item.Path, baseFolderName);
            while (Directory.Exists(pathfolder))
                pathfolder = Path.Combine(item.Path, baseFolderName + (++foldernb).ToString());
            try
            {
                Directory.CreateDirectory(pathfolder);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, true, ErrorLevel.High);
            }
            treeControl1.ReloadTree(nodeDestFolder);
        }

        /// <summary>
        /// Builds the full shortcut path for a label: when the result is longer than 254
        /// characters, the label is cut to its first six characters, an error is thrown if the path
        /// would still be too long, and an index is added to keep the shortened name unique.
        /// </summary>
        private string getShortcutFilePath(string folderpath, string label)
        {
            string path = Path.Combine(folderpath, label + _lnkExtension);
            // narrow the length of the filename
            if (path.Length > 254)
            {
                // For example a long label such as "Quarterly summary" becomes "Quarte", and a
                // second shortened shortcut in the same folder gets an index from
                // GetUniquePathWithIndex.
                label = label.Substring(0, 6);
                if (folderpath.Length + label.Length + _lnkExtension.Length > 254)
                    throw new ErrorException(Localizer.Toys_ErrPathLengthLimit + folderpath);

                path = Path.Combine(folderpath, label + _lnkExtension);
                path = Folders.GetUniquePathWithIndex(path);
            }
            return path;
        }

        /// <summary>
        /// Deletes the given nodes' files after the user confirms, then reloads from the root; an
        /// empty selection returns before any question is asked.
        /// </summary>
        private void DeleteNodes(TreeListNode[] selection)
        {
            if (selection.Length == 0)
                return;
            if (NotifyBox.ShowQuestion(Localizer.Form_Favorites_AskRemove, MessageBoxButtons.YesNo) !=
                DialogResult.Yes)
                return;
            // Choosing the root means emptying it: the selection is replaced by the root's
            // children, so the data folder itself stays.
            if (Array.IndexOf(selection, _treenodeFavorite) >= 0)
            {
                selection = new TreeListNode[_treenodeFavorite.Nodes.Count];
                _treenodeFavorite.Nodes.CopyTo(selection, 0);
            }
            foreach (TreeListNode node in selection)
                DeleteNode(node);
            treeControl1.ReloadTree(_treenodeFavorite);
        }

        /// <summary>
        /// Deletes the file or folder behind one node: a favorites item uses its own path, a mail
        /// container entry uses its content path, and nodes of other kinds or the root are left
        /// alone.
        /// </summary>
        private void DeleteNode(TreeListNode node)
        {
            if (node == _treenodeFavorite)
                return;

            FolderTreeNode item = TreeControl.GetNodeItem(node) as FolderTreeNode;
            string pathFolder = StringTable.CachedString46();
            PstFileEntry pitem;
            if (item != null)
            {
                pathFolder = item.Path;
            }
            else
            {
                pitem = TreeControl.GetNodeItem(node) as PstFileEntry;
                if (pitem == null)
                    return;

                pathFolder = pitem.Content();
            }

            try
            {
                if (Folders.IsThisDirectory(pathFolder))
                    Directory.Delete(pathFolder, true);
                else
                    File.Delete(pathFolder);
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Medium);
            }
        }

        /// <summary>
        /// Adds the mail links found behind a favorites node to the collection; when the node's
        /// path can no longer be read, the node is removed from the tree and nothing is added.
        /// </summary>
        private void GetNodeMailLinks(TreeListNode node, ICollection<MailLink> links, bool add)
        {
            FolderTreeNode item = TreeControl.GetNodeItem(node) as FolderTreeNode;
            if (item == null)
                return;

            try
            {
                File.GetAttributes(item.Path);
            }
            catch (IOException)
            {
                node.TreeList.DeleteNode(node);
                return;
            }
            GetLinks(item.Path, links, add);
        }

        /// <summary>
        /// Collects mail links for a favorites path: a shortcut to a mail file adds one link built
        /// from the target and the stored arguments, while a folder, or a shortcut to a folder, has
        /// its matching files enumerated and their mail headers added as links.
        /// </summary>
        private void GetLinks(string path, ICollection<MailLink> links, bool add)
        {
            try
            {
                string folderPath = StringTable.CachedString46();
                if (Folders.IsThisDirectory(path))
                {
                    folderPath = path;
                }
                else
                {
                    // shortcut will point on a file
                    ShortcutFile lnk = ShortcutFile.Open(path);
                    if (Folders.IsThisDirectory(lnk.TargetPath))
                    {
                        folderPath = lnk.TargetPath;
                    }
                    else
                    {
                        if (Helper.IsMailFile(lnk.TargetPath))
                        {
                            MailLink link = new MailLink(lnk.TargetPath, lnk.Arguments);
                            links.Add(link);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(folderPath))
                {
                    // The enumeration can be cancelled, in which case no headers are collected.
                    var collector = new EnumerateFilesAction(folderPath, add);
                    collector.Run();

                    if (!collector.Canceled)
                    {
                        var headers = new List<MailHeader>();
                        try
                        {
                            // Header collection runs on a thread pool task while this call waits
                            // for it, so links are complete when the method returns; an exception
                            // from the task arrives wrapped by Wait and is logged here.
                            Task.Run(() =>
                            {
                                MailManagerReplacementHelper.CollectHeaders(collector.GetMatchingFiles(), headers);
                                foreach (MailHeader entry in headers)
                                {
                                    links.Add(entry);
                                }
                                    
                            }).Wait();
                        }
                        catch (Exception exception) {
                            Tracer.TraceException(exception, true, ErrorLevel.High);
                        }
                    }
                }
            }
            catch (Exception exception) {
                Tracer.TraceException(exception, false, ErrorLevel.High);
            }
        }

        #endregion
        #region Methods: browse

        /// <summary>
        /// Works out the paths behind the first selected or focused node and raises
        /// SelectionRequested with them; nothing is raised when there are no subscribers or no
        /// node.
        /// </summary>
        private void ItemBrowse(bool recurse = false)
        {
            if (SelectionRequested == null)
                return;
            // show a single item (only)
            var item = treeControl1.CollectSelectionWithFocused().FirstOrDefault();
            if (item == null)
                return;

            List<string> items = new List<string>();

            IFolderTreeNodeItem nitem = item.Tag as IFolderTreeNodeItem;
            if (nitem != null)
            {
                PstFolderItem fitem = nitem as PstFolderItem;
                PstFileItem fileItem;
                if (nitem is FolderTreeNode nodefolder)
                {
                    if (nodefolder.IsFolder)
                    {
                        // for real folders - browse files contained in there
                        if (nodefolder.Path.StartsWith(GetDataFolderPath()))
                        {
                            GetLinksFromFolder(nodefolder.Path, items, recurse);
                        }
                        else items.Add(nodefolder.Path);
                    }
                    else
                    {
                        var lnk = ShortcutFile.Open(nodefolder.Path);
                        items.Add(lnk.TargetPath);
                    }
                }
                else if (fitem != null)
                {
                    // A folder inside a mail container is passed on as a container path string
                    // that also carries the recursion flag.
                    MailContainerPath fpath = new MailContainerPath(fitem.FilePath, fitem.FolderPath, recurse);
                    items.Add(fpath.ToString());
                }
                else if ((fileItem = (nitem as PstFileItem)) != null)
                    items.Add(fileItem.Path);
            }

            // pass on: selection
            SelectionRequested?.Invoke(this, new SelectionChangedArgs(items, recurse));
        }

        /// <summary>
        /// Adds the target of every shortcut file in the folder, and with recursion the targets in
        /// all its subfolders, depth first, to the list.
        /// </summary>
        private void GetLinksFromFolder(string path, List<string> items, bool recurse)
        {
            // browse files contained in the shortcuts
            string[] files = Directory.GetFiles(path, "*" + _lnkExtension);
            foreach (string file in files)
            {
                ShortcutFile lnk = ShortcutFile.Open(file);
                items.Add(lnk.TargetPath);
            }
            // browse sub folders? then recurse it
            if (recurse)
            {
                string[] dirs = Directory.GetDirectories(path);
                foreach (string dir in dirs)
                    GetLinksFromFolder(dir, items, recurse);
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// The context menu items below are enabled and disabled case by case in
        /// treeControl1_ShowPopupMenu before each popup.
        /// </summary>
        private BarButtonItem _MenuCreateFolder;
        private BarButtonItem _MenuRename;
        private BarButtonItem _MenuRemove;
        private PopupMenu _popupMenu;
        private BarButtonItem _MenuBrowse;
        private BarButtonItem _MenuBrowseRec;

        /// <summary>
        /// Disposes the designer container, which owns the bar manager and the popup menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, the bar manager with its three hidden bars and the five context menu
        /// items, and wires the menu clicks and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeControl1 = new TreeControl();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.bar2 = new Bar();
            this.bar3 = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this._MenuCreateFolder = new BarButtonItem();
            this._MenuRename = new BarButtonItem();
            this._MenuRemove = new BarButtonItem();
            this._MenuBrowse = new BarButtonItem();
            this._popupMenu = new PopupMenu(this.components);
            this._MenuBrowseRec = new BarButtonItem();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this._popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // treeControl1
            // 
            this.treeControl1.Dock = DockStyle.Fill;
            this.treeControl1.Editable = true;
            this.treeControl1.Location = new Point(0, 49);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.PostBrowsable = true;
            this.treeControl1.Size = new Size(336, 624);
            this.treeControl1.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1, this.bar2, this.bar3 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this._MenuCreateFolder, this._MenuRename, this._MenuRemove, this._MenuBrowse, this._MenuBrowseRec });
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = StringTable.CachedString319();
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = StringTable.CachedString319();
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Top;
            this.bar2.FloatLocation = new Point(361, 151);
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            this.bar2.Visible = false;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // _MenuCreateFolder
            // 
            this._MenuCreateFolder.Caption = "Create Folder";
            this._MenuCreateFolder.Glyph = UiResources.Picture19();
            this._MenuCreateFolder.Id = 0;
            this._MenuCreateFolder.Name = "_MenuCreateFolder";
            this._MenuCreateFolder.ItemClick += new ItemClickEventHandler(this._MenuCreateFolder_ItemClick);
            // 
            // _MenuRename
            // 
            this._MenuRename.Caption = "Rename";
            this._MenuRename.Glyph = UiResources.Picture09();
            this._MenuRename.Id = 1;
            this._MenuRename.Name = "_MenuRename";
            this._MenuRename.ItemClick += new ItemClickEventHandler(this._MenuRename_ItemClick);
            // 
            // _MenuRemove
            // 
            this._MenuRemove.Caption = "Remove";
            this._MenuRemove.Glyph = UiResources.Picture07();
            this._MenuRemove.Id = 2;
            this._MenuRemove.Name = "_MenuRemove";
            this._MenuRemove.ItemClick += new ItemClickEventHandler(this._MenuRemove_ItemClick);
            // 
            // _MenuBrowse
            // 
            this._MenuBrowse.Caption = "Browse";
            this._MenuBrowse.Id = 3;
            this._MenuBrowse.Name = "_MenuBrowse";
            this._MenuBrowse.ItemClick += new ItemClickEventHandler(this._MenuBrowse_ItemClick);
            // 
            // _popupMenu
            // 
            this._popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this._MenuBrowse, true),
                new LinkPersistInfo(this._MenuBrowseRec),
                new LinkPersistInfo(this._MenuCreateFolder, true),
                new LinkPersistInfo(this._MenuRename),
                new LinkPersistInfo(this._MenuRemove)});
            this._popupMenu.Manager = this.barManager1;
            this._popupMenu.Name = "_popupMenu";
            // 
            // _MenuBrowseRec
            // 
            this._MenuBrowseRec.Caption = "Browse Recursively";
            this._MenuBrowseRec.Id = 4;
            this._MenuBrowseRec.Name = "_MenuBrowseRec";
            this._MenuBrowseRec.ItemClick += new ItemClickEventHandler(this._MenuBrowseRec_ItemClick);
            // 
            // FavoritesPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FavoritesPanel";
            this.Size = new Size(336, 695);
            this.Load += new EventHandler(this.FavoriteTreeControl_Load);
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this._popupMenu)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
