namespace Zaltenor.MV.Controls
{
	partial class FavoritesTree
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeControl1 = new Zaltenor.Forms.TreeControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barItem_NewFolder = new DevExpress.XtraBars.BarButtonItem();
			this.barItem_RenameItem = new DevExpress.XtraBars.BarButtonItem();
			this.barItem_RemoveItems = new DevExpress.XtraBars.BarButtonItem();
			this.barItem_Browse = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barItem_BrowseFavRecursively = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeControl1
			// 
			this.treeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeControl1.Editable = true;
			this.treeControl1.Location = new System.Drawing.Point(0, 49);
			this.treeControl1.Name = "treeControl1";
			this.treeControl1.PostBrowsable = true;
			this.treeControl1.Size = new System.Drawing.Size(336, 624);
			this.treeControl1.TabIndex = 0;
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1,
			this.bar2,
			this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barItem_NewFolder,
			this.barItem_RenameItem,
			this.barItem_RemoveItems,
			this.barItem_Browse,
			this.barItem_BrowseFavRecursively});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 5;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 1;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			this.bar1.Visible = false;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.FloatLocation = new System.Drawing.Point(361, 151);
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			this.bar2.Visible = false;
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			this.bar3.Visible = false;
			// 
			// barItem_NewFolder
			// 
			this.barItem_NewFolder.Caption = "New Folder";
			this.barItem_NewFolder.Glyph = global::Zaltenor.MV.Properties.Resources.NewFolder;
			this.barItem_NewFolder.Id = 0;
			this.barItem_NewFolder.Name = "barItem_NewFolder";
			this.barItem_NewFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._BarItem_NewFolder_ItemClick);
			// 
			// barItem_RenameItem
			// 
			this.barItem_RenameItem.Caption = "Rename";
			this.barItem_RenameItem.Glyph = global::Zaltenor.MV.Properties.Resources.Rename;
			this.barItem_RenameItem.Id = 1;
			this.barItem_RenameItem.Name = "barItem_RenameItem";
			this.barItem_RenameItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._BarItem_RenameItem_ItemClick);
			// 
			// barItem_RemoveItems
			// 
			this.barItem_RemoveItems.Caption = "Remove";
			this.barItem_RemoveItems.Glyph = global::Zaltenor.MV.Properties.Resources.Delete;
			this.barItem_RemoveItems.Id = 2;
			this.barItem_RemoveItems.Name = "barItem_RemoveItems";
			this.barItem_RemoveItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._BarItem_RemoveItems_ItemClick);
			// 
			// barItem_Browse
			// 
			this.barItem_Browse.Caption = "Browse";
			this.barItem_Browse.Id = 3;
			this.barItem_Browse.Name = "barItem_Browse";
			this.barItem_Browse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._BarItem_Browse_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barItem_Browse, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItem_BrowseFavRecursively),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItem_NewFolder, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItem_RenameItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.barItem_RemoveItems)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// barItem_BrowseFavRecursively
			// 
			this.barItem_BrowseFavRecursively.Caption = "Browse Recursively";
			this.barItem_BrowseFavRecursively.Id = 4;
			this.barItem_BrowseFavRecursively.Name = "barItem_BrowseFavRecursively";
			this.barItem_BrowseFavRecursively.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._BarItem_BrowseFavRecursively_ItemClick);
			// 
			// FavoritesTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FavoritesTree";
			this.Size = new System.Drawing.Size(336, 695);
			this.Load += new System.EventHandler(this._FavoritesTree_Load);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Zaltenor.Forms.TreeControl treeControl1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barItem_NewFolder;
		private DevExpress.XtraBars.BarButtonItem barItem_RenameItem;
		private DevExpress.XtraBars.BarButtonItem barItem_RemoveItems;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem barItem_Browse;
		private DevExpress.XtraBars.BarButtonItem barItem_BrowseFavRecursively;
	}
}
