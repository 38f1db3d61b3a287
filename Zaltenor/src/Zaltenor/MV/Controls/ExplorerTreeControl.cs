/*
 * Hosts an inner explorer tree and turns its folder selections into OpenFolder events that carry
 * the selected path and the state of the recursive toggle. Selection changes, toolbar clicks,
 * Navigate and ReloadItems all lead to _DeployFolder. Before raising the event, it checks that the
 * selected item is a browsable folder and that its file or container file can still be read. When
 * the OpenPSTWithExplorerTree setting is on, the tree's PrepareUnboundNodes event fills nodes on
 * demand. Plain folders get nodes for the mail container files found in them, and container nodes
 * get their inner folders, read through a MailReader while holding its lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV.Ribbon;
using Zaltenor.SmartFormats;
using Zaltenor.Toys;

namespace Zaltenor.MV.Controls
{
	/// <summary>
	/// Side panel around Zaltenor.Forms.ExplorerTreeControl. When the OpenPSTWithExplorerTree
	/// setting is on, it adds PST, OST and MBOX files and their inner folders as tree nodes. It
	/// raises OpenFolder for the chosen folder.
	/// </summary>
	public class ExplorerTreeControl
		:	BaseControl
	{
		#region Ctr'tor

		/// <summary>
		/// Outside the designer, the inner tree starts at the TreeModeSinglePST path. The favorites
		/// item is taken from the inner control here so that the Load handler can place it on the
		/// toolbar and PathSelected can enable it.
		/// </summary>
		public ExplorerTreeControl()
		{
			InitializeComponent();

			if (!DesignMode)
				// Set start folder to tree control
				explorerTreeControl1.setStartupPath(AppContext.Settings.TreeModeSinglePST);


			//
			// Set menu items
			//
			_barItem_AddToFav = explorerTreeControl1.FavoritesBarItem;
		}

		#endregion

		// Events
		public event EventHandler<ExplorerTreeOpenArgs>		OpenFolder;
		public event DataSourceChangedEventHandler			DataSourceChanged;
		public event MouseEventHandler						ShowMenu;


		public bool ShowDefaultItemInFolder
		{
			get { return explorerTreeControl1.ShowDefaultItemInFolder; }
			set { explorerTreeControl1.ShowDefaultItemInFolder = value; }
		}

		public string SelectedFolder
		{
			get { return explorerTreeControl1.SelectedFolder; }
			set { explorerTreeControl1.SelectedFolder = value; }
		}


		/////////////////////////////////////////////////////////////////////////////////////////////////

		#region PUBLIC FUNCTIONS

		public void ReloadItems()
		{
			// Refreshes the focused tree first, so that _DeployFolder reads the selection from the
			// reloaded nodes.
			explorerTreeControl1.FolderTree.RefreshFocusedTree();
			_DeployFolder(explorerTreeControl1.RecursiveBarItem.Checked);
		}


		public void Navigate(string path)
		{
			// OpenFolder is raised for whatever item ends up selected, and only if _DeployFolder
			// accepts it.
			SelectedFolder = path;
			_DeployFolder(explorerTreeControl1.RecursiveBarItem.Checked);
		}

		public void SavePosition()
		{
			// For a container folder this is the combined container path, which RestorePosition
			// parses back.
			AppContext.Settings.ExplorerStartFolder = SelectedFolder;
		}

		public void RestorePosition()
		{
			// A stored container path is reduced to its file path, so the tree reopens at the
			// container file rather than at the inner folder; any other stored value is used as
			// is.
			var mailContainerPath = MailContainerPath.Parse(AppContext.Settings.ExplorerStartFolder);
			var path = mailContainerPath == null ? AppContext.Settings.ExplorerStartFolder : mailContainerPath.FilePath;
			// With no stored folder, the current selection is redeployed without recursion instead
			// of navigating.
			if (String.IsNullOrEmpty(path))
			{
				// no folder is defined in settings file - refresh current tree
				_DeployFolder(false);
				return;
			}

			// A failure to select the path is traced, and the method returns without rethrowing.
			try
			{
				SelectedFolder = path;
			}
			catch (Exception exc)
			{
				Tracer.TraceException(exc, true, ErrorLevel.Error);
			}
		}

		#endregion

		/////////////////////////////////////////////////////////////////////////////////////////////////

		#region PROTECTED FUNCTIONS

		protected override void _UpdateLocalization()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		/////////////////////////////////////////////////////////////////////////////////////////////////

		#region PRIVATE FUNCTIONS

		private void _DeployFolder(bool recursive)
		{
			// With no subscribers, the selection and file checks are skipped.
			if (OpenFolder != null)
			{
				var item = explorerTreeControl1.FolderTree.SelectedItem;
				if (item != null)
				{
					string folder = item.Path;
					if (!String.IsNullOrEmpty(folder))
					{
						if (!item.IsFolder || !item.IsBrowsable)
							return;

						// File.GetAttributes throws when the path is gone or unreadable, so a
						// vanished folder or container file is traced and dropped instead of being
						// opened. For a container path, only the container file itself is probed.
						try
						{
							MailContainerPath mailPath;
							if (MailContainerPath.TryParse(folder, out mailPath))
								File.GetAttributes(mailPath.FilePath);
							else
								File.GetAttributes(folder);
						}
						catch (Exception exc)
						{
							Tracer.TraceException(exc, true, ErrorLevel.Error);
							return;
						}

						// The recursive flag comes from the caller, which reads it from the
						// toolbar toggle.
						OpenFolder(this, new ExplorerTreeOpenArgs(folder, recursive));
					}
				}
			}
		}

		private static readonly char[] _folderSeps = new char[] { '\\' };
		/// <summary>
		/// Adds container file nodes under parent for an item that is not a container node. An
		/// existing non-directory path yields just that file, and a directory yields its PST, OST
		/// and MBOX files.
		/// </summary>
		private void _AddPSTFileToTree(TreeListNode parent, IFolderTreeNodeItem item, TreeControl ctrl)
		{
			string[] files = null;

			if (File.Exists(item.Path) && ((File.GetAttributes(item.Path) & FileAttributes.Directory) != FileAttributes.Directory))
			{
				files = new List<string> { item.Path }.ToArray();
			}
			else if (item.Path.Length >= 2
				&& item.Path[0] != ':')
			{
				// selected folder - try to find pst files there
				try
				{
					// Paths shorter than two characters or starting with ':' are not searched. A
					// directory access error leaves files null, so nothing is added.
					var all = new List<string>();
					all.AddRange( Directory.GetFiles( item.Path, "*" + Helper.PstExtension ) );
					all.AddRange( Directory.GetFiles( item.Path, "*" + Helper.OstExtension ) );
					all.AddRange( Directory.GetFiles( item.Path, "*" + Helper.MboxExtension ) );
					// Sorting merges the three lists, so the nodes appear in path order whatever
					// their extension, for example a.ost before b.pst.
					all.Sort();
					files = all.ToArray();
				}
				catch { }
			}

			if (files != null && files.Length > 0)
			{
				// OST/PST/MBOX files found
				AddPSTOSTImages();

				foreach (var pst in files)
				{
					// Every file is checked again here, so a single file passed in is added only
					// if it is a supported container.
					if (!Helper.IsMailContainer(pst))
						// skip unsupported formats
						continue;

					PstFileItem newPst = new PstFileItem(pst);

					// The extension, without its dot and upper-cased, chooses the icon; anything
					// that is not MBOX or OST gets the PST icon.
					var ext = Path.GetExtension(pst).TrimStart('.').ToUpper();
					if (Helper.MboxExtension == ext)
						// select image for mbox file
						ctrl.AppendTreeNode(parent, newPst, _mboxImageIndex, _mboxImageIndex);
					else if (Helper.OstExtension == ext)
						// select image for ost file
						ctrl.AppendTreeNode(parent, newPst, _ostImageIndex, _ostImageIndex);
					else
						// select image for pst file
						ctrl.AppendTreeNode(parent, newPst, _pstImageIndex, _pstImageIndex);
				}
			}
		}

		/// <summary>
		/// Appends one node per folder found inside the container folder pstPath. Existing children
		/// are matched by display name, so repeated preparation does not duplicate nodes. The
		/// reader's current folder is saved and restored because this method moves it through child
		/// folders.
		/// </summary>
		private void _Impl_AddSubfoldersToTree(TreeListNode parent, string pstFullPath, string pstPath, TreeControl ctrl, MailReader reader)
		{
			var ext = Path.GetExtension(pstFullPath).TrimStart('.').ToUpper();
			var imgInd = _pstImageIndex;
			if (Helper.OstExtension == ext)
				imgInd = _ostImageIndex;
			else if (Helper.MboxExtension == ext)
				imgInd = _mboxImageIndex;

			// save current folder
			var curPath = reader.CurrentFolder;
			reader.ChangeFolder(pstPath);
			var fldrs = reader.GetFolders();

			foreach (var fdr in fldrs)
			{
				TreeListNode child = null;

				var curFdr = pstPath;
				curFdr = MailContainerPath.CombinePath(curFdr, fdr);

				for (int i = 0; i < parent.Nodes.Count; i++)
				{
					var node = parent.Nodes[i];
					var nodeItem = TreeControl.GetNodeItem(node) as PstFolderItem;
					if (nodeItem.Name == fdr)
					{
						child = node;
						break;
					}
				}

				if (child == null)
				{
					// The new folder item keeps the container file path and the folder's inner
					// path.
					PstFolderItem pstFolder = new PstFolderItem(pstFullPath, curFdr);
					child = ctrl.AppendTreeNode(parent, pstFolder, imgInd, imgInd);

					// Determine, if current folder has subfolders, and add an expand handle on the node
					var tmpRelatPath = pstPath;
					// For each new node the reader looks one level deeper; a folder with no
					// subfolders has its child nodes cleared, which removes the expand handle.
					// This check is skipped when pstPath is empty.
					if (!String.IsNullOrEmpty(tmpRelatPath))
					{
						// A backslash is appended only when missing: a root "\\" plus "Inbox"
						// gives "\\Inbox", and "\\Inbox" plus "Drafts" gives "\\Inbox\\Drafts".
						if (tmpRelatPath[tmpRelatPath.Length - 1] != '\\')
							tmpRelatPath += '\\';
						tmpRelatPath += fdr;

						reader.ChangeFolder(tmpRelatPath);
						var subfolders = reader.GetFolders();
						if (subfolders.Length < 1)
						{
							child.Nodes.Clear();
						}
					}
				}
			}

			// The lookups above leave the reader in the last child folder, so the saved folder is
			// restored here.
			reader.ChangeFolder(curPath);
		}


		private void _AddPSTSubfoldersToTree(TreeListNode parent, PstFolderItem pst, TreeControl ctrl)
		{
			MailReader reader;
			// The reader lookup and all folder navigation happen under MailReader.SyncObj, since
			// the walk changes the reader's current folder. A null reader adds nothing.
			lock (MailReader.SyncObj)
			{
				reader = MailReader.ReaderForPath(pst.Path, true, AppContext.DateFormat);
				if (reader != null)
				{
					reader.ChangeFolder(pst.PstPath);
					_Impl_AddSubfoldersToTree(parent, pst.PstFullPath, pst.PstPath, ctrl, reader);
				}
			}
		}

		private void _AddPSTFoldersToTree(TreeListNode parent, PstFileItem pst, TreeControl ctrl)
		{
			// Icons are ensured first because _Impl_AddSubfoldersToTree uses their image indices.
			AddPSTOSTImages();

			MailReader reader;
			lock (MailReader.SyncObj)
			{
				reader = MailReader.ReaderForPath(pst.Path, true, AppContext.DateFormat);
				if (reader != null)
				{
					// "\\" is the container root, so a file node receives the top-level folders.
					_Impl_AddSubfoldersToTree(parent, pst.Path, "\\", ctrl, reader);
				}
			}
		}

		/// <summary>
		/// Adds each icon once. Its index is the image list count just before the add, and -1 means
		/// not yet added, so repeated calls reuse the same indices.
		/// </summary>
		private void AddPSTOSTImages()
		{
			if (_pstImageIndex < 0)
			{
				Image img = Resources.Get16_PST();
				_pstImageIndex = explorerTreeControl1.FolderTree.ImageList.Images.Count;
				explorerTreeControl1.FolderTree.ImageList.Images.Add(img);
			}
			if (_ostImageIndex < 0)
			{
				Image img = Resources.Get16_OST();
				_ostImageIndex = explorerTreeControl1.FolderTree.ImageList.Images.Count;
				explorerTreeControl1.FolderTree.ImageList.Images.Add(img);
			}
			if (_mboxImageIndex < 0)
			{
				Image img = Resources.get16_mbox();
				_mboxImageIndex = explorerTreeControl1.FolderTree.ImageList.Images.Count;
				explorerTreeControl1.FolderTree.ImageList.Images.Add(img);
			}
		}

		/// <summary>
		/// Runs when the tree prepares children for e.Node. Nothing is added while
		/// OpenPSTWithExplorerTree is off.
		/// </summary>
		private void _FolderTree_PrepareExtraNodes(object sender, PrepareExtraNodesArgs e)
		{
			if (!AppContext.Settings.OpenPSTWithExplorerTree)
				return;

			var item = TreeControl.GetNodeItem(e.Node) as IFolderTreeNodeItem;
			var ctrl = explorerTreeControl1.FolderTree.Tree;

			// Exact type checks route container file nodes and container folder nodes. Every other
			// item is treated as a file-system entry that may hold container files.
			if (item.GetType() == typeof(PstFileItem))
			{
				_AddPSTFoldersToTree(e.Node, item as PstFileItem, ctrl);
			}
			else if (item.GetType() == typeof(PstFolderItem))
			{
				_AddPSTSubfoldersToTree(e.Node, item as PstFolderItem, ctrl);
			}
			else
			{
				_AddPSTFileToTree(e.Node, item, ctrl);
			}
		}

		/// <summary>
		/// Wires the toolbar at load time. The enumerate and refresh-tree items both redeploy the
		/// selection, the recursive toggle starts from the saved setting, and favorites stays
		/// disabled until a path is selected. RestorePosition runs last, after the handlers are
		/// attached. Any exception in this block is caught and ignored.
		/// </summary>
		private void _ExplorerTreeControl_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					//
					// add toolbar items
					//
					BarItem item = explorerTreeControl1.EnumerateBarItem;
					item.ItemClick += _Item_Enumerate_ItemClick;
					explorerTreeControl1.barItem_RefreshTree.ItemClick += _Item_Enumerate_ItemClick;

					explorerTreeControl1.RecursiveBarItem.Checked = AppContext.Settings.RecursiveFolderReading;
					explorerTreeControl1.RecursiveBarItem.ItemClick += _Item_EnumerateRec_ItemClick;
					explorerTreeControl1.AddBarItem(explorerTreeControl1.RecursiveBarItem, 1, -1);

					explorerTreeControl1.AddBarItem(_barItem_AddToFav, -1, 3);
					_barItem_AddToFav.Enabled = false;

					RestorePosition();
				}
				catch 
				{ 
				}
			}
		}

		private void _Item_Enumerate_ItemClick(object sender, ItemClickEventArgs e)
		{
			_DeployFolder(explorerTreeControl1.RecursiveBarItem.Checked);
		}

		private void _Item_EnumerateRec_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The toggle state is saved before redeploying, so the next load starts in the same
			// recursive mode.
			AppContext.Settings.RecursiveFolderReading = explorerTreeControl1.RecursiveBarItem.Checked;
			_DeployFolder(explorerTreeControl1.RecursiveBarItem.Checked);
		}

		/// <summary>
		/// Each selection change enables favorites only for a non-empty path, then offers the new
		/// selection to OpenFolder.
		/// </summary>
		private void explorerTreeControl1_PathSelected(object sender, PathSelectArgs e)
		{
			// Enable/disable favorites menu item
			if (_barItem_AddToFav != null)
				_barItem_AddToFav.Enabled = !String.IsNullOrEmpty(e.Path);

			_DeployFolder(explorerTreeControl1.RecursiveBarItem.Checked);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Connects PathSelected and the folder tree's PrepareUnboundNodes to the handlers above;
		/// without the second connection, container nodes are never filled.
		/// </summary>
		private void InitializeComponent()
		{
			this.explorerTreeControl1 = new Zaltenor.Forms.ExplorerTreeControl();
			this.SuspendLayout();
			// 
			// explorerTreeControl1
			// 
			this.explorerTreeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorerTreeControl1.Location = new System.Drawing.Point(0, 0);
			this.explorerTreeControl1.MenuEnabled = true;
			this.explorerTreeControl1.Name = "explorerTreeControl1";
			this.explorerTreeControl1.SelectedFolder = null;
			this.explorerTreeControl1.SelectTimeout = 100;
			this.explorerTreeControl1.Size = new System.Drawing.Size(364, 589);
			this.explorerTreeControl1.TabIndex = 0;
			this.explorerTreeControl1.ToolBarEnabled = true;
			this.explorerTreeControl1.AllowDrop = true;
			this.explorerTreeControl1.SelectedRootAtStart = false;
			this.explorerTreeControl1.PathSelected += new System.EventHandler<PathSelectArgs>(this.explorerTreeControl1_PathSelected);
			this.explorerTreeControl1.FolderTree.PrepareUnboundNodes += new System.EventHandler<PrepareExtraNodesArgs>(this._FolderTree_PrepareExtraNodes);
			// 
			// ExplorerTreeControl
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.explorerTreeControl1);
			this.Name = "ExplorerTreeControl";
			this.Size = new System.Drawing.Size(364, 589);
			this.Load += new System.EventHandler(this._ExplorerTreeControl_Load);
			this.ResumeLayout(false);
		}

		#endregion

		// Local type defs

		#region PstRootFolderItem

		sealed class PstFolderItem : IFolderTreeNodeItem
		{
			/// <summary>
			/// Path of the container file on disk.
			/// </summary>
			private readonly string _pstFullPath;
			/// <summary>
			/// Folder path inside the container.
			/// </summary>
			private readonly string _pstPath;
			private readonly string _folderName;

			/// <summary>
			/// The display name is the last segment of the inner path, after the character
			/// replacements in _Optimize_gmx.
			/// </summary>
			public PstFolderItem(string pstFullPath, string pstPath)
			{
				_pstFullPath = pstFullPath;
				_pstPath = pstPath;
				_folderName = MailContainerPath.GetLastFolder(pstPath);
				_folderName = _Optimize_gmx(_folderName);
			}
			
			/// <summary>
			/// Replaces fixed character sequences in a folder name with other fixed sequences,
			/// checking each pair with Contains in turn. A null or empty name is returned
			/// unchanged.
			/// </summary>
			private static string _Optimize_gmx(string file)
			{
				string fileVar = file;
				if (!String.IsNullOrEmpty(file))
				{
					// handle errors for GMX specific folder names (corrupt pst\nm.pst)
					// for GMX-Postfach
					if (file.Contains("\xC3" + "Ã"))
						fileVar = fileVar.Replace("\xC3" + "Ã", '\xC4' + "Ä");
					// for GMX-Entwürfe
					if (file.Contains("\xC3" + "Ã¤"))
						fileVar = fileVar.Replace("\xC3" + "Ã¤", "\xC3" + "ü");
					// for GMX-Vorlagen
					if (file.Contains("\xC3" + "Ã¼"))
						fileVar = fileVar.Replace("\xC3" + "Ã¼", "\xC3" + "w");
					// for GMX-Papierkorb
					if (file.Contains("\xC3" + "Ã¶"))
						fileVar = fileVar.Replace("\xC3" + "Ã¶", "\xC3" + "o");
				}
				return fileVar;
			}

			public string PstFullPath { get { return _pstFullPath; } }
			public string PstPath { get { return _pstPath; } }

			#region IFolderTreeNodeItem Interface

			public string Path
			{
				// Combines the file path and the inner folder into one container path string,
				// which _DeployFolder and RestorePosition parse with MailContainerPath.
				get { return MailContainerPath.MakeString( _pstFullPath, _pstPath, false ); }
			}
			public bool IsFolder
			{
				get { return true; }
			}
			public bool IsBrowsable
			{
				get { return true; }
			}

			public string Name
			{
				get { return _folderName; }
			}

			public void Refresh()
			{
			}

			#endregion
		}

		#endregion

		#region Data
		private IContainer components;
		private Zaltenor.Forms.ExplorerTreeControl explorerTreeControl1;
		private Timer _explore_timer = new Timer();

		public BarItem _barItem_AddToFav;
		/// <summary>
		/// -1 means the icon is not yet in the image list; see AddPSTOSTImages.
		/// </summary>
		private int _pstImageIndex = -1;
		private int _ostImageIndex = -1;
		private int _mboxImageIndex = -1;
		#endregion
	}

	/// <summary>
	/// Payload of OpenFolder: the folder path, which may be a container path, and whether the
	/// folder should be read recursively.
	/// </summary>
	public class ExplorerTreeOpenArgs : EventArgs
	{
		private string	_folder;
		private bool	_recursive;

		public ExplorerTreeOpenArgs(string folder, bool recursive)
		{
			_folder = folder;
			_recursive = recursive;
		}

		public string	Folder		{	get { return _folder; }			}
		public bool		Recursive	{	get { return _recursive; }		}
	}
}
