/*
 * Keeps a favorites tree backed by a directory on disk: subdirectories become folder nodes and
 * .lnk shortcut files become leaf nodes, and a node's children are read from disk when the tree
 * raises PrepareNodeTree for it. Adding, dropping, renaming, moving and removing items change
 * files and directories first, then reload the affected node so the view re-reads the disk.
 * Browsing turns the selected nodes into MailLink objects and raises BrowseItems with them. The
 * root node is created once by the Load handler, and AddPath calls OnLoad itself so that _root is
 * set before it is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.MV.Actions;
using Zaltenor.MV.Properties;
using DevExpress.XtraTreeList.Nodes;
using TreeDataItem = Dialogs.FolderTreeNode;

namespace Zaltenor.MV.Controls
{
	public partial class FavoritesTree : BaseControl
	{
        /// <summary>
        /// Directory holding all favorites, built from the data folder and a localized name; it is
        /// static so FavoritesFolder can return it without an instance.
        /// </summary>
        private static string _favFolder = System.IO.Path.Combine(Folders.DataFolder, Localizer.Form_MailList_FavoritesFolder);
		/// <summary>
		/// Data format under which StartDragging stores the list of dragged nodes; a drop that
		/// carries it is treated as a move inside this tree.
		/// </summary>
		private static string _dropFromat = "PSTViewer.DropTreeList";
		private static string _lnkExtension = ".lnk";
		/// <summary>
		/// Null until the Load handler creates it. Several methods compare against it so the
		/// top-level node is never renamed or removed.
		/// </summary>
		private TreeListNode _root = null;

		public FavoritesTree()
		{
			InitializeComponent();

			// Icon loading and event wiring run only outside design mode.
			if (!this.DesignMode)
			{
				treeControl1.AddIcon(Toys.ExtractIcons.GetShellIcon(ShellIconIndex.SIID_FOLDEROPEN));
				treeControl1.TreeList.AllowDrop = true;

				treeControl1.PrepareNodeTree += _TreeControl_PrepareNodeTree;
				treeControl1.TreeList.DragOver += _TreeList_DragOver;
				treeControl1.TreeList.DragDrop += _TreeList_DragDrop;
				treeControl1.StartDragging += _TreeControl_StartDragging;
				treeControl1.EndEditing += _TreeControl_EndEditing;
				treeControl1.ItemDelete += _TreeControl_ItemDelete;
				treeControl1.ItemBrowsed += _TreeControl_ItemBrowsed;
				treeControl1.ShowPopupMenu += _TreeControl_ShowPopupMenu;
				treeControl1.TreeList.FocusedNodeChanged += _TreeList_FocusedNodeChanged;
			}
		}
		/// <summary>
		/// Raised by _OnBrowse; when no handler is attached, no links are collected at all.
		/// </summary>
		public event EventHandler<MultiMailLinkEventArgs> BrowseItems;
		public static string FavoritesFolder
		{
			get { return _favFolder; }
		}
		/// <summary>
		/// Returns the shortcut target of the first selected or focused node, or an empty string
		/// when nothing is selected, when the node is a directory, or when opening the shortcut
		/// throws.
		/// </summary>
		public string SelectedFolder
		{
			get
			{
				string selected = string.Empty;
				TreeListNode[] items = treeControl1.CollectSelectionWithFocused();
				if (items.Length > 0)
				{
					TreeDataItem item = TreeControl.GetNodeItem(items[0]) as TreeDataItem;
					if (item != null)
					{
						// Errors from opening the shortcut are swallowed, so the getter yields the
						// empty string instead of throwing.
						try
						{
							string path = item.DataPath;
							if (!Folders.IsThisDirectory(path))
							{
								ShortcutFile sc = ShortcutFile.Open(path);
								selected = sc.TargetPath;
							}
						}
						catch
						{
						}
					}
				}

				return selected;
			}
		}
		/// <summary>
		/// Adds a shortcut for path under the focused folder node, or under the root when nothing
		/// is focused or the focused node is a shortcut.
		/// </summary>
		public void AddPath(string path)
		{
            // A mail container path is reduced to its file path before the shortcut is made.
            MailContainerPath parsedPath;
            if (MailContainerPath.TryParse(path, out parsedPath))
                path = parsedPath.FilePath;

			// Raising Load runs _FavoritesTree_Load, which makes sure the directory exists and
			// creates _root if it is still null, so the fallback below never uses a null root.
			OnLoad(EventArgs.Empty);
			TreeListNode node = treeControl1.TreeList.FocusedNode;
            if (node == null)
                node = _root;
			else
			{
				TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
				if (item == null || !item.IsFolder)
					node = _root;
			}

			_AddPath(node, path);
			// The shortcut file is already on disk; reloading makes PrepareNodeTree read the
			// directory again so the new entry appears.
			treeControl1.ReloadTree(node);
		}
		protected override void _UpdateLocalization()
		{
			barItem_Browse.Caption = Localizer.Form_Favorites_MenuBrowse;
			barItem_BrowseFavRecursively.Caption = Localizer.Form_Favorites_MenuBrowseRec;

			barItem_NewFolder.Caption = Localizer.Form_Favorites_MenuCreateFolder;
			barItem_RenameItem.Caption = Localizer.Form_Favorites_MenuEditName;
			barItem_RemoveItems.Caption = Localizer.Form_Favorites_MenuDeleteItem;
 		}
		/// <summary>
		/// Sets the node's icons from the two GetAssociated calls, which differ only in their last
		/// argument; items that are not TreeDataItem keep their icons.
		/// </summary>
		private void _AssignNodeIcon(TreeListNode node)
		{
			TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
			if (item == null)
				return;

			treeControl1.AssignNodeIcons(node, ExtractIcons.GetAssociated(item.DataPath, false, false), ExtractIcons.GetAssociated(item.DataPath, false, true));
		}
		/// <summary>
		/// Picks the drop target: the node under the point, the root when the point is over empty
		/// space, and null when that node is a shortcut, since only folders can hold children.
		/// </summary>
		private TreeListNode _DropNode(Point pos)
		{
			TreeListNode node = null;
			node = treeControl1.GetNodeByPoint(pos);

			if (node == null)
				node = _root;

			ITreeDataItem item = TreeControl.GetNodeItem(node);
			if (!item.IsFolder)
				node = null;

			return node;
		}
		/// <summary>
		/// Move for nodes dragged inside this tree, Link for mail links or dropped files, None when
		/// there is no folder target or the data has none of these formats. The internal format is
		/// checked first because StartDragging can also add link data through DragAndDrop.Generate,
		/// and such a drag must stay a move.
		/// </summary>
		private DragDropEffects _DropEffect(IDataObject data, DragDropEffects allow, Point pos)
		{
			DataObject dataObj = data as DataObject;
			DragDropEffects effect = DragDropEffects.None;

			if (_DropNode(pos) != null)
			{
				if (dataObj.GetDataPresent(_dropFromat))
					effect = DragDropEffects.Move;
				else if (dataObj.GetDataPresent(DragAndDrop.LinkDropFormat))
					effect = DragDropEffects.Link;
				else if (dataObj.ContainsFileDropList())
					effect = DragDropEffects.Link;
			}

			return effect;
		}
		/// <summary>
		/// BeginUpdate and EndUpdate batch the tree changes made by one drop; each branch reloads
		/// only as much of the tree as it touched.
		/// </summary>
		private void _DropTo(TreeListNode node, IDataObject data)
		{
			DataObject dataObj = data as DataObject;
			treeControl1.TreeList.BeginUpdate();

			if (dataObj.GetDataPresent(_dropFromat))
			{
				IList<TreeListNode> nodes = dataObj.GetData(_dropFromat) as IList<TreeListNode>;
				foreach (TreeListNode nodeDrag in nodes)
					_MoveNode(nodeDrag, node);
				// Dragged nodes may come from different parents, so the whole tree is reloaded
				// rather than the target alone.
				treeControl1.ReloadTree(_root, false);
			}
			else if (dataObj.GetDataPresent(DragAndDrop.LinkDropFormat))
			{
				IList<MailLink> links = DragAndDrop.ParseLinks(data, AppContext.Settings.DateFormat);
				foreach (MailLink link in links)
					_AddLink(node, link);
				treeControl1.ReloadTree(node, false);
			}
			else if (dataObj.ContainsFileDropList())
			{
				foreach (string file in dataObj.GetFileDropList())
					_AddPath(node, file);
				treeControl1.ReloadTree(node, false);
			}

			treeControl1.TreeList.EndUpdate();
			treeControl1.TreeList.Invalidate();
		}
		/// <summary>
		/// Outlook and Thunderbird links become shortcuts to the source path; EML links also store
		/// EntryId as the shortcut arguments. Other formats and null links add nothing, and the
		/// shortcut is named after the target's file name.
		/// </summary>
		private void _AddLink(TreeListNode node, MailLink link)
		{
			ShortcutInfo sc = null;

			if (link != null)
			{
				switch (link.SourceFormat)
				{
					case MailFileFormat.Outlook:
					case MailFileFormat.Thunderbird:
						sc = new ShortcutInfo();
						sc.TargetPath = link.SourcePath;
						break;
					case MailFileFormat.EML:
						sc = new ShortcutInfo();
						sc.TargetPath = link.SourcePath;
						sc.Arguments = link.EntryId;
						break;
				}
			}

			if (sc != null)
				_AddShortcut(node, sc);
		}
		/// <summary>
		/// Mail files get a shortcut whose working directory is their parent; other paths are kept
		/// only if they are directories, and plain files return without adding anything. Errors,
		/// such as a path that no longer exists, are traced as warnings rather than thrown.
		/// </summary>
		private void _AddPath(TreeListNode node, string path)
		{
			Tracer.TraceDebug(path);

			try
			{
				string name = System.IO.Path.GetFileNameWithoutExtension(path);
				string folder = path;
				string workDir = System.IO.Path.GetDirectoryName(path);

				const string driveString = "(Drive ";
				const string driveClosing = ")";

				if (!Helper.IsMailFile(path))
				{
					System.IO.FileAttributes attrs = System.IO.File.GetAttributes(path);
					if ((System.IO.FileAttributes.Directory & attrs) == 0)
						return;

					// Directory shortcuts carry no working directory.
					workDir = string.Empty;

					System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
					// A directory without a parent is a drive root, whose file name part is empty,
					// so a name is built from the volume label: for "D:\" labelled "Data" it is
					// "Data(Drive D)", and with no label "(Drive D)".
					if (dir.Parent == null)
					{
						System.IO.DriveInfo drive = new System.IO.DriveInfo(path);
						name = drive.VolumeLabel;
						if (!string.IsNullOrEmpty(name))
							name = name + driveString + path[0] + driveClosing;
						else
							name = driveString + path[0] + driveClosing;
					}
				}

				ShortcutInfo sc = new ShortcutInfo();
				sc.TargetPath = folder;
				sc.WorkingDirectory = workDir;
				_AddShortcut(node, sc, name);
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, true, ErrorLevel.Warning);
			}
		}
		private void _AddShortcut(TreeListNode node, ShortcutInfo sc)
		{
			string name = System.IO.Path.GetFileNameWithoutExtension(sc.TargetPath);
			_AddShortcut(node, sc, name);
		}
		/// <summary>
		/// Writes the shortcut file into the folder node's directory and does not reload the tree;
		/// callers reload afterwards.
		/// </summary>
		private void _AddShortcut(TreeListNode node, ShortcutInfo sc, string name)
		{
			TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
			if (!item.IsFolder)
				return;

			string path = _MakeShortcutPath(item.DataPath, name);

			try
			{
				ShortcutFile file = ShortcutFile.Create(path);

				sc.CopyTo(file);
				file.Save();
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, true, ErrorLevel.Warning);
			}
		}
		private void _AddFolder(TreeListNode node, string name)
		{
			TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
			if (!item.IsFolder)
				return;

			// Appends a growing number until the name is free: with "X" and "X1" already present,
			// the new directory is "X2". The node is reloaded even when creation fails.
			int index = 0;
			string path = System.IO.Path.Combine(item.DataPath, name);
			while (System.IO.Directory.Exists(path))
				path = System.IO.Path.Combine(item.DataPath, name + (++index));

			try
			{
				System.IO.Directory.CreateDirectory(path);
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, true, ErrorLevel.Warning);
			}

			treeControl1.ReloadTree(node);
		}
		/// <summary>
		/// Keeps shortcut paths within 254 characters. With a 200-character folder and a
		/// 60-character name the path is 265 long, so the name is cut to six characters (200 + 6 +
		/// 4 = 210) and made unique with an index, since short names collide easily. If the folder
		/// alone still exceeds the limit, ErrorException is thrown, which _AddShortcut traces.
		/// </summary>
		private string _MakeShortcutPath(string folder, string name)
		{
			string path = System.IO.Path.Combine(folder, name + _lnkExtension);

			int len = path.Length;
			if (len > 254)
			{
				name = name.Substring(0, 6);
				len = folder.Length + name.Length + _lnkExtension.Length;
				if (len > 254)
					throw new ErrorException("Too long folder path: " + folder);

				path = System.IO.Path.Combine(folder, name + _lnkExtension);
				path = Folders.GetUniquePathWithIndex(path);
			}

			return path;
		}
		/// <summary>
		/// Moves on disk first and in the tree second; when the tree move fails, the file or
		/// directory is moved back to the old parent so the disk and the tree stay in step.
		/// </summary>
		private void _MoveNode(TreeListNode node, TreeListNode to)
		{
			TreeListNode nodeFrom = node.ParentNode;
			ITreeDataItem nodeItem = TreeControl.GetNodeItem(node);
			TreeDataItem toItem = TreeControl.GetNodeItem(to) as TreeDataItem;

			if (!toItem.IsFolder)
				return;

			if (!_MoveShortcut(node, to))
				return;

			if (!treeControl1.TreeList.MoveNode(node, to))
				_MoveShortcut(node, nodeFrom);
		}
		/// <summary>
		/// Moves the item's directory or shortcut file into the target's directory under the same
		/// file name. Any exception, such as a name already taken there, is traced and reported as
		/// false.
		/// </summary>
		private bool _MoveShortcut(TreeListNode node, TreeListNode to)
		{
			bool moved = false;
			TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
			TreeDataItem toItem = TreeControl.GetNodeItem(to) as TreeDataItem;

			if (!toItem.IsFolder)
				return moved;

			try
			{
				string path = System.IO.Path.Combine(toItem.DataPath, System.IO.Path.GetFileName(item.DataPath));
				if (item.IsFolder)
					System.IO.Directory.Move(item.DataPath, path);
				else
					System.IO.File.Move(item.DataPath, path);
				moved = true;
			}
			catch (Exception e)
			{
				Tracer.TraceException(e, false);
			}

			return moved;
		}
		/// <summary>
		/// Deletes a directory with all its contents, or a single shortcut file. The root is
		/// skipped so the favorites directory itself is never deleted here, and errors are reported
		/// without stopping the caller's loop.
		/// </summary>
		private void _RemoveNode(TreeListNode node)
		{
			if (node != _root)
			{
				TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;
				try
				{
					if (Folders.IsThisDirectory(item.DataPath))
						System.IO.Directory.Delete(item.DataPath, true);
					else
						System.IO.File.Delete(item.DataPath);
				}
				catch (Exception e)
				{
					Tracer.TraceException(e, false, ErrorLevel.Notify);
				}
			}
		}
		/// <summary>
		/// Asks once for the whole selection. If the root is selected, the list is replaced by the
		/// root's direct children, which empties the favorites but keeps the directory; the tree is
		/// then reloaded from the root.
		/// </summary>
		private void _RemoveNodes(TreeListNode[] nodes)
		{
			if (nodes.Length > 0)
			{
				DialogResult ret = NotifyBox.ShowQuestion(Localizer.Form_Favorites_AskRemove, System.Windows.Forms.MessageBoxButtons.YesNo);
				if (ret != DialogResult.Yes)
					return;

				if (Array.IndexOf<TreeListNode>(nodes, _root) >= 0)
				{
					nodes = new TreeListNode[_root.Nodes.Count];
					_root.Nodes.CopyTo(nodes, 0);
				}

				foreach (TreeListNode node in nodes)
					_RemoveNode(node);

				treeControl1.ReloadTree(_root);
			}
		}
		/// <summary>
		/// Probes the item's path first: FileNotFoundException and DirectoryNotFoundException both
		/// derive from IOException, so a shortcut or folder deleted outside the program has its
		/// node removed and contributes no links.
		/// </summary>
		private void _GetLinks(TreeListNode node, ICollection<MailLink> links, bool recursively)
		{
			TreeDataItem item = TreeControl.GetNodeItem(node) as TreeDataItem;

			if (item != null)
			{
                try
                {
                    System.IO.File.GetAttributes(item.DataPath);
                }
                catch (System.IO.IOException)
                {
                    node.TreeList.DeleteNode(node);
                    return;
                }
               
                _GetLinks(item.DataPath, links, recursively);
			}
		}
		/// <summary>
		/// A directory is searched for .lnk files in all its subdirectories whatever recursively
		/// says; that flag only affects how a shortcut's target directory is enumerated. A shortcut
		/// to a mail file yields one link with its arguments, and a shortcut to a directory yields
		/// one link per collected header unless the enumeration was cancelled.
		/// </summary>
		private void _GetLinks(string path, ICollection<MailLink> links, bool recursively)
		{
			if (!Folders.IsThisDirectory(path))
			{
				try
				{
					ShortcutFile sc = ShortcutFile.Open(path);
					if (Helper.IsMailFile(sc.TargetPath))
					{
						MailLink link = new MailLink(sc.TargetPath, sc.Arguments);
						links.Add(link);
					}
					else if (Folders.IsThisDirectory(sc.TargetPath))
					{
						ActionEnumFiles enumAction = new ActionEnumFiles(sc.TargetPath, recursively);
						enumAction.Run();

						if (!enumAction.Canceled)
						{
							List<MailHeader> headers = new List<MailHeader>();
							try
							{
								AppContext.MailManager.CollectHeaders(enumAction.Result, headers);
							}
							catch (Exception e)
							{
								Tracer.TraceException(e, true, ErrorLevel.Warning);
							}

							foreach (MailHeader header in headers)
								links.Add(header);
						}
					}
				}
				catch (Exception e)
				{
					// Each shortcut has its own try, so one broken shortcut does not stop the
					// others in the same directory.
					Tracer.TraceException(e, false, ErrorLevel.Warning);
				}
			}
			else
			{
				string[] files = System.IO.Directory.GetFiles(path, "*.lnk", System.IO.SearchOption.AllDirectories);
				foreach (string file in files)
					_GetLinks(file, links, recursively);
			}
		}
		/// <summary>
		/// Collects links from the selection plus the focused node and raises BrowseItems even when
		/// the list ends up empty.
		/// </summary>
		private void _OnBrowse(bool recursively)
		{
			if (this.BrowseItems != null)
			{
				TreeListNode[] nodes = treeControl1.CollectSelectionWithFocused();
				List<MailLink> links = new List<MailLink>();

				foreach (TreeListNode node in nodes)
					_GetLinks(node, links, recursively);

				MultiMailLinkEventArgs args = new MultiMailLinkEventArgs(links.ToArray());
				this.BrowseItems(this, args);
			}
		}
		/// <summary>
		/// Directory creation runs on each call, but the _root check makes repeated calls,
		/// including those from AddPath, create the root node only once.
		/// </summary>
		private void _FavoritesTree_Load(object sender, EventArgs e)
		{
			try
			{
				if (!System.IO.Directory.Exists(FavoritesFolder))
					System.IO.Directory.CreateDirectory(FavoritesFolder);
			}
            catch (Exception ex)
            {
                Tracer.TraceException(ex, true, ErrorLevel.Warning);
            }
			if (_root != null)
				return;
			_root = treeControl1.AppendTreeNode(null, new TreeDataItem(Localizer.Form_Favorites_TopLevelItem, FavoritesFolder, true));
			_root.Expanded = true;
		}
		/// <summary>
		/// Fills a folder node with its subdirectories first and then its shortcuts, whose names
		/// are shown without ".lnk". An unreadable directory leaves the node without children.
		/// </summary>
		private void _TreeControl_PrepareNodeTree(object sender, TreeNodeEventArgs e)
		{
			TreeDataItem item = TreeControl.GetNodeItem(e.Node) as TreeDataItem;

			if (item == null || !item.IsFolder)
				return;

			string[] folders, shortcuts;
			try
			{
				folders = System.IO.Directory.GetDirectories(item.DataPath);
				shortcuts = System.IO.Directory.GetFiles(item.DataPath, "*.lnk");
			}
			catch
			{
				return;
			}

			foreach (string file in folders)
			{
				ITreeDataItem itemAdd = new TreeDataItem(System.IO.Path.GetFileName(file), file, true);
				TreeListNode node = treeControl1.AppendTreeNode(e.Node, itemAdd);
				_AssignNodeIcon(node);
			}

			foreach (string file in shortcuts)
			{
				ITreeDataItem itemAdd = new TreeDataItem(System.IO.Path.GetFileNameWithoutExtension(file), file, false);
				TreeListNode node = treeControl1.AppendTreeNode(e.Node, itemAdd);
				_AssignNodeIcon(node);
			}
		}
		/// <summary>
		/// The drag data carries both mail links, for targets outside this tree, and the node list
		/// under the internal format, for moves inside it.
		/// </summary>
		private void _TreeControl_StartDragging(object sender, TreeDraggingEventArgs e)
		{
			List<TreeListNode> list = new List<TreeListNode>(e.Selection);
			// The node under the mouse may not be part of the selection, yet it is dragged as
			// well.
			if (e.HitInfo.Node != null && list.IndexOf(e.HitInfo.Node) < 0)
				list.Add(e.HitInfo.Node);

			if (list.Count > 0)
			{
				DataObject data = new DataObject();
				List<MailLink> links = new List<MailLink>();

				foreach (TreeListNode node in list)
					_GetLinks(node, links, false);

				if (links.Count > 0)
					DragAndDrop.Generate(data, links.ToArray());

				data.SetData(_dropFromat, list);

				this.DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
			}
		}
		/// <summary>
		/// Expands the node under the cursor whenever a drop is allowed, so nested folders can be
		/// reached during a drag.
		/// </summary>
		private void _TreeList_DragOver(object sender, DragEventArgs e)
		{
			Point pos = treeControl1.TreeList.PointToClient(new Point(e.X, e.Y));
			e.Effect = _DropEffect(e.Data, e.AllowedEffect, pos);

			if (e.Effect != DragDropEffects.None)
			{
				TreeListNode node = treeControl1.GetNodeByPoint(pos);
				if (node != null && !node.Expanded)
					node.Expanded = true;
			}
		}
		private void _TreeList_DragDrop(object sender, DragEventArgs e)
		{
			Point pos = treeControl1.TreeList.PointToClient(new Point(e.X, e.Y));
			// The effect is computed again at drop time, so a drop on a shortcut or with unknown
			// data does nothing.
			e.Effect = _DropEffect(e.Data, e.AllowedEffect, pos);

			if (e.Effect != DragDropEffects.None)
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				TreeListNode node = _DropNode(pos);
				_DropTo(node, e.Data);

				this.Cursor = System.Windows.Forms.Cursors.Arrow;
			}
		}
		/// <summary>
		/// Renames the item on disk; shortcuts get ".lnk" appended again because the shown name
		/// omits it, so renaming "Inbox" to "Work" produces "Work.lnk". An empty or unchanged name
		/// does nothing, and a failure sets Accept to false so the tree rejects the new name.
		/// </summary>
		private void _TreeControl_EndEditing(object sender, EditNodeEventArgs e)
		{
			TreeDataItem item = e.Item as TreeDataItem;
			if (!string.IsNullOrEmpty(e.Value) && e.Value != item.Name)
			{
				try
				{
					string folder = System.IO.Path.GetDirectoryName(item.DataPath);
					string path = System.IO.Path.Combine(folder, e.Value);

					if (Folders.IsThisDirectory(item.DataPath))
						System.IO.Directory.Move(item.DataPath, path);
					else
						System.IO.File.Move(item.DataPath, path + _lnkExtension);
				}
				catch (Exception ex)
				{
                    Tracer.TraceException(ex, true, ErrorLevel.Warning);
					e.Accept = false;
				}
			}
		}
		private void _TreeControl_ItemDelete(object sender, TreeSelectionEventArgs e)
		{
			_RemoveNodes(e.Selection);
		}
		private void _TreeControl_ItemBrowsed(object sender, TreeSelectionEventArgs e)
		{
			_OnBrowse(false);
		}
		private void _TreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			// Focusing the root does not browse, since that would collect every favorite at once.
			if (e.Node != _root)
				_OnBrowse(false);
		}
		public void ReloadMailList()
		{
			_OnBrowse(false);
		}

		#region menu events

		/// <summary>
		/// A multi-selection disables New Folder and Rename; a click on empty space disables Remove
		/// and Rename; a shortcut disables New Folder; the root disables Remove and Rename. e.Item
		/// is only read when e.Node is set.
		/// </summary>
		private void _TreeControl_ShowPopupMenu(object sender, TreePopupMenuEventArgs e)
		{
			barItem_NewFolder.Enabled = true;
			barItem_RemoveItems.Enabled = true;
			barItem_RenameItem.Enabled = true;

			if (e.Selection.Length > 0)
			{
				barItem_NewFolder.Enabled = false;
				barItem_RenameItem.Enabled = false;
			}
			else
			{
				if (e.Node == null)
				{
					barItem_RemoveItems.Enabled = false;
					barItem_RenameItem.Enabled = false;
				}
				else
				{
					if (!e.Item.IsFolder)
						barItem_NewFolder.Enabled = false;
					else if (e.Node == _root)
					{
						barItem_RemoveItems.Enabled = false;
						barItem_RenameItem.Enabled = false;
					}
				}
			}
			popupMenu1.ShowPopup(this.PointToScreen(e.Point));
		}
		private void _BarItem_NewFolder_ItemClick(object sender, ItemClickEventArgs e)
		{
			TreeListNode node = treeControl1.TreeList.FocusedNode;
			if (node != null)
				_AddFolder(node, Localizer.Form_Favorites_NewFolder);
		}
		/// <summary>
		/// With nothing selected, Remove falls back to the focused node.
		/// </summary>
		private void _BarItem_RemoveItems_ItemClick(object sender, ItemClickEventArgs e)
		{
			TreeListNode[] nodes = treeControl1.CollectSelection();
			if (nodes.Length == 0)
			{
				if (treeControl1.TreeList.FocusedNode != null)
					_RemoveNodes(new TreeListNode[] { treeControl1.TreeList.FocusedNode });
			}
			else
				_RemoveNodes(nodes);
		}

		private void _BarItem_RenameItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The root cannot be renamed.
			if (treeControl1.TreeList.FocusedNode != _root)
				treeControl1.BeginEditNode();
		}
		private void _BarItem_Browse_ItemClick(object sender, ItemClickEventArgs e)
		{
			_OnBrowse(false);
		}
		/// <summary>
		/// The recursive flag matters only for shortcuts that point to directories.
		/// </summary>
		private void _BarItem_BrowseFavRecursively_ItemClick(object sender, ItemClickEventArgs e)
		{
			_OnBrowse(true);
		}
		#endregion
	}
}
