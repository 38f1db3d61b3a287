/*
 * Builds the mail window's ribbon, backstage, status bar and navigation pane, and wires their
 * events.
 */
namespace App.MailTools
{
    internal partial class MainForm2 : Zaltenor.Forms.RibbonBaseForm, Zaltenor.MV.Interfaces.IViewerStatus, Zaltenor.MV.Interfaces.IViewer, Zaltenor.Mail.IAppModule
    {
        /// <summary>
        /// Init and layout stay suspended until every property is set, then resume together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            // Some keys differ only in case (aE, ae ...), which one resource set cannot hold twice.
            resources.IgnoreCase = true;
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem6 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem7 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem8 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem9 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem10 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem11 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem12 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainRibbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.backstageView = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.backstageClientExit = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.backstageHelpClient = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.imagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.backstageOpenTab = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstagePrintTab = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstagePrintItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstagePrintPreviewItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageSettingsItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageFileAssocItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageExitItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.imagesSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.viewGallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.defaultLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.flipLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.showPreviewItem = new DevExpress.XtraBars.BarCheckItem();
            this.showHeadersItem = new DevExpress.XtraBars.BarCheckItem();
            this.replyButton = new DevExpress.XtraBars.BarButtonItem();
            this.forwardButton = new DevExpress.XtraBars.BarButtonItem();
            this.replyAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.navigationMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.contextOpenItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextSaveItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextSaveAsItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextPropertiesItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextMoreMenu = new DevExpress.XtraBars.BarSubItem();
            this.contextCopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextMoveItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextPrintItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextMarkItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextSelectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextRefreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextCloseItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewItem = new DevExpress.XtraBars.BarButtonItem();
            this.printMailItem = new DevExpress.XtraBars.BarButtonItem();
            this.settingsItem = new DevExpress.XtraBars.BarButtonItem();
            this.zoomGallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.zoomEditItem = new DevExpress.XtraBars.BarEditItem();
            this.zoomTrackBar = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.fileAssocItem = new DevExpress.XtraBars.BarButtonItem();
            this.stopItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.layoutGallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.searchItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.mailListItem = new DevExpress.XtraBars.BarButtonItem();
            this.mailListGroupingItem = new DevExpress.XtraBars.BarButtonItem();
            this.mailListSearchItem = new DevExpress.XtraBars.BarButtonItem();
            this.toolsMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.addFolderItem = new DevExpress.XtraBars.BarButtonItem();
            this.hideFolderItem = new DevExpress.XtraBars.BarButtonItem();
            this.colorItem = new DevExpress.XtraBars.BarButtonItem();
            this.fontItem = new DevExpress.XtraBars.BarButtonItem();
            this.columnItem = new DevExpress.XtraBars.BarButtonItem();
            this.spinItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadMailItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.stopActionItem = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportAdd2PdfItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportMailItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileEdit = new DevExpress.XtraBars.BarEditItem();
            this.exportProfileCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.exportProfileEditItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileNewItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileCopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileSaveItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileRestoreItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportProfileApplyItem = new DevExpress.XtraBars.BarButtonItem();
            this.plainTextBodyItem = new DevExpress.XtraBars.BarButtonItem();
            this.searchMailItem = new DevExpress.XtraBars.BarButtonItem();
            this.contactItem = new DevExpress.XtraBars.BarButtonItem();
            this.feedbackItem = new DevExpress.XtraBars.BarButtonItem();
            this.websiteItem = new DevExpress.XtraBars.BarButtonItem();
            this.manualItem = new DevExpress.XtraBars.BarButtonItem();
            this.licenseItem = new DevExpress.XtraBars.BarButtonItem();
            this.supportItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.sortGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.filterGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.autoHideItem = new DevExpress.XtraBars.BarCheckItem();
            this.helpItem = new DevExpress.XtraBars.BarButtonItem();
            this.connectItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
            this.registrationItem = new DevExpress.XtraBars.BarButtonItem();
            this.buyNowItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkUpdatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.updateSettingsItem = new DevExpress.XtraBars.BarButtonItem();
            this.logItem = new DevExpress.XtraBars.BarButtonItem();
            this.openMailItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.flagButton = new DevExpress.XtraBars.BarButtonItem();
            this.openMailBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.categoryButton = new DevExpress.XtraBars.BarButtonItem();
            this.saveMailBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.junkButton = new DevExpress.XtraBars.BarButtonItem();
            this.printBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.printMailBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.mailListMenu = new DevExpress.XtraBars.BarSubItem();
            this.mailListGroupingCheck = new DevExpress.XtraBars.BarCheckItem();
            this.mailListSearchCheck = new DevExpress.XtraBars.BarCheckItem();
            this.statusStatic = new DevExpress.XtraBars.BarStaticItem();
            this.statusRefreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusSyncItem = new DevExpress.XtraBars.BarButtonItem();
            this.progressEdit = new DevExpress.XtraBars.BarEditItem();
            this.progressRepo = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusInfoStatic = new DevExpress.XtraBars.BarStaticItem();
            this.logCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.forwardMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.searchEdit = new DevExpress.XtraBars.BarEditItem();
            this.searchCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cancelItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextCategory = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.contextPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.contextViewGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.contextMailGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.contextExportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mailPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.mailActionsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mailRespondGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mailSearchGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.exportPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.exportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.viewTweaksGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewLayoutGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewTableGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.showIndicatorItem = new DevExpress.XtraBars.BarCheckItem();
            this.navigationGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.appearanceGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.helpGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.registrationGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.loggingGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.optionsPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.spinEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.textEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.buttonEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.statusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.viewSettingsField = new global::App.Explorer.AboutPanel();
            this.viewStateField = new global::App.Explorer.ExportForm();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.mailGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navGroupContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.favoritesStore = new global::App.Explorer.ExplorerPanel();
            this.explorerContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.favoritesView = new global::Dialogs.FavoritesPanel();
            this.favoritesContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.explorerPanel = new global::Dialogs.FilterPanel();
            this.filterEditorGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.favoritesGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.favoritesGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navPanel = new DevExpress.XtraEditors.PanelControl();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mailContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.folderContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.toolsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.sendItem = new DevExpress.XtraBars.BarButtonItem();
            this.fileOpenButton = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.backstageUpdateItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.splitter = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageView)).BeginInit();
            this.backstageView.SuspendLayout();
            this.backstageClientExit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportProfileCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navGroupContainer.SuspendLayout();
            this.explorerContainer.SuspendLayout();
            this.favoritesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navPanel)).BeginInit();
            this.navPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mailContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mainRibbon
            // 
            this.mainRibbon.ApplicationButtonDropDownControl = this.backstageView;
            this.mainRibbon.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("abf.CategoriesCore"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("abf.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("abf.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("abf.Categories2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("abf.Categories3")))});
            this.mainRibbon.ExpandCollapseItem.Id = 0;
            this.mainRibbon.Images = this.imagesSmall;
            this.mainRibbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mainRibbon.ExpandCollapseItem,
            this.mainRibbon.SearchEditItem,
            this.viewGallery,
            this.defaultLayoutItem,
            this.flipLayoutItem,
            this.showPreviewItem,
            this.showHeadersItem,
            this.replyButton,
            this.forwardButton,
            this.replyAllButton,
            this.navigationMenuItem,
            this.contextOpenItem,
            this.contextSaveItem,
            this.contextSaveAsItem,
            this.contextDeleteItem,
            this.contextPropertiesItem,
            this.contextMoreMenu,
            this.contextCopyItem,
            this.contextMoveItem,
            this.contextPrintItem,
            this.contextMarkItem,
            this.contextSelectAllItem,
            this.contextRefreshItem,
            this.contextCloseItem,
            this.printItem,
            this.printPreviewItem,
            this.printMailItem,
            this.settingsItem,
            this.zoomGallery,
            this.zoomEditItem,
            this.fileAssocItem,
            this.stopItem,
            this.exportItem,
            this.exportAllItem,
            this.layoutGallery,
            this.searchItem,
            this.selectAllItem,
            this.mailListItem,
            this.mailListGroupingItem,
            this.mailListSearchItem,
            this.toolsMenuItem,
            this.addFolderItem,
            this.hideFolderItem,
            this.colorItem,
            this.fontItem,
            this.columnItem,
            this.spinItem,
            this.loadMailItem,
            this.refreshItem,
            this.stopActionItem,
            this.propertiesItem,
            this.exportAdd2PdfItem,
            this.exportMailItem,
            this.exportProfileEdit,
            this.exportProfileEditItem,
            this.exportProfileNewItem,
            this.exportProfileDeleteItem,
            this.exportProfileCopyItem,
            this.exportProfileSaveItem,
            this.exportProfileRestoreItem,
            this.exportProfileApplyItem,
            this.plainTextBodyItem,
            this.searchMailItem,
            this.contactItem,
            this.feedbackItem,
            this.websiteItem,
            this.manualItem,
            this.licenseItem,
            this.supportItem,
            this.alignGroup,
            this.sortGroup,
            this.filterGroup,
            this.autoHideItem,
            this.helpItem,
            this.connectItem,
            this.aboutItem,
            this.registrationItem,
            this.buyNowItem,
            this.checkUpdatesItem,
            this.updateSettingsItem,
            this.logItem,
            this.openMailItem,
            this.moveButton,
            this.deleteButton,
            this.flagButton,
            this.openMailBarItem,
            this.categoryButton,
            this.saveMailBarItem,
            this.junkButton,
            this.printBarItem,
            this.printMailBarItem,
            this.printPreviewBarItem,
            this.mailListMenu,
            this.mailListGroupingCheck,
            this.mailListSearchCheck,
            this.statusStatic,
            this.statusRefreshItem,
            this.statusSyncItem,
            this.progressEdit,
            this.statusInfoStatic,
            this.logCheckItem,
            this.forwardMenuButton,
            this.searchEdit,
            this.cancelItem});
            this.mainRibbon.LargeImages = this.imagesLarge;
            resources.ApplyResources(this.mainRibbon, "abf");
            this.mainRibbon.MaxItemId = 1;
            this.mainRibbon.Name = "abf";
            this.mainRibbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.contextCategory});
            this.mainRibbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.mailPage,
            this.exportPage,
            this.viewPage,
            this.helpPage});
            this.mainRibbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.zoomTrackBar,
            this.spinEditRepo,
            this.exportProfileCombo,
            this.textEditRepo,
            this.buttonEditRepo,
            this.progressRepo,
            this.searchCombo});
            this.mainRibbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.mainRibbon.StatusBar = this.statusBar;
            this.mainRibbon.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            this.mainRibbon.BeforeApplicationButtonContentControlShow += new System.EventHandler(this.OnBackstageMenuUpdate);
            this.mainRibbon.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.OnCustomizationMenuOpening);
            // 
            // backstageView
            // 
            this.backstageView.Controls.Add(this.backstageClientExit);
            this.backstageView.Controls.Add(this.backstageHelpClient);
            this.backstageView.Images = this.imagesLarge;
            this.backstageView.Items.Add(this.backstageOpenTab);
            this.backstageView.Items.Add(this.backstagePrintTab);
            this.backstageView.Items.Add(this.backstagePrintItem);
            this.backstageView.Items.Add(this.backstagePrintPreviewItem);
            this.backstageView.Items.Add(this.backstageSettingsItem);
            this.backstageView.Items.Add(this.backstageFileAssocItem);
            this.backstageView.Items.Add(this.backstageExitItem);
            resources.ApplyResources(this.backstageView, "acx");
            this.backstageView.Name = "acx";
            this.backstageView.OwnerControl = this.mainRibbon;
            this.backstageView.SelectedTab = this.backstageOpenTab;
            this.backstageView.SelectedTabIndex = 0;
            this.backstageView.ShowImage = false;
            this.backstageView.VisibleInDesignTime = true;
            this.backstageView.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnBackstageItemClick);
            // 
            // backstageClientExit
            // 
            this.backstageClientExit.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            resources.ApplyResources(this.backstageClientExit, "acz");
            this.backstageClientExit.Controls.Add(this.previewBox);
            this.backstageClientExit.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.backstageClientExit.Name = "acz";
            // 
            // previewBox
            // 
            this.previewBox.BackgroundImage = global::Activation.UiResources.Picture27();
            resources.ApplyResources(this.previewBox, "agp");
            this.previewBox.Name = "agp";
            this.previewBox.TabStop = false;
            // 
            // backstageHelpClient
            // 
            resources.ApplyResources(this.backstageHelpClient, "adv");
            this.backstageHelpClient.Name = "adv";
            // 
            // imagesLarge
            // 
            resources.ApplyResources(this.imagesLarge, "agd");
            // 
            // imagesLarge.ImageStream
            // 
            this.imagesLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("agd.ImageStream")));
            this.imagesLarge.Images.SetKeyName(0, "blankdocument.png");
            this.imagesLarge.Images.SetKeyName(1, "2_BlankDocument64.png");
            this.imagesLarge.Images.SetKeyName(2, "save_32x32.png");
            this.imagesLarge.Images.SetKeyName(3, "3_Save64.png");
            this.imagesLarge.Images.SetKeyName(4, "save_all_32x32.png");
            this.imagesLarge.Images.SetKeyName(5, "4_SaveAll64.png");
            this.imagesLarge.Images.SetKeyName(6, "copy_32x32.png");
            this.imagesLarge.Images.SetKeyName(7, "6_Copy64.png");
            this.imagesLarge.Images.SetKeyName(8, "paste_32x32.png");
            this.imagesLarge.Images.SetKeyName(9, "7_Paste64.png");
            this.imagesLarge.Images.SetKeyName(10, "cut_32x32.png");
            this.imagesLarge.Images.SetKeyName(11, "8_Cut64.png");
            this.imagesLarge.Images.SetKeyName(12, "undo_32x32.png");
            this.imagesLarge.Images.SetKeyName(13, "9_Undo64.png");
            this.imagesLarge.Images.SetKeyName(14, "add_playlist_32x32.png");
            this.imagesLarge.Images.SetKeyName(15, "16_AddPlaylist64.png");
            this.imagesLarge.Images.SetKeyName(16, "mail_32x32.png");
            this.imagesLarge.Images.SetKeyName(17, "student_meeting_attachment_mail_inquiry_10883.png");
            this.imagesLarge.Images.SetKeyName(18, "webinar_32x32.png");
            this.imagesLarge.Images.SetKeyName(19, "screen_online_lesson_conference_and_training_computer_monitor_network_10847.png");
            this.imagesLarge.Images.SetKeyName(20, "find_32x32.png");
            this.imagesLarge.Images.SetKeyName(21, "50_Find_32x32.png");
            this.imagesLarge.Images.SetKeyName(22, "mail.png");
            this.imagesLarge.Images.SetKeyName(23, "4_SendMail64.png");
            this.imagesLarge.Images.SetKeyName(24, "table.png");
            this.imagesLarge.Images.SetKeyName(25, "1_Table64.png");
            this.imagesLarge.Images.SetKeyName(26, "CreateTocHS.png");
            // 
            // backstageOpenTab
            // 
            resources.ApplyResources(this.backstageOpenTab, "ada");
            this.backstageOpenTab.ContentControl = this.backstageClientExit;
            this.backstageOpenTab.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("ada.ImageOptions.ItemNormal.ImageIndex")));
            this.backstageOpenTab.Name = "ada";
            this.backstageOpenTab.Selected = true;
            this.backstageOpenTab.ItemPressed += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnOpenFileClick);
            // 
            // backstagePrintTab
            // 
            resources.ApplyResources(this.backstagePrintTab, "adw");
            this.backstagePrintTab.ContentControl = this.backstageHelpClient;
            this.backstagePrintTab.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("adw.ImageOptions.ItemNormal.ImageIndex")));
            this.backstagePrintTab.Name = "adw";
            this.backstagePrintTab.Visible = false;
            this.backstagePrintTab.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnBackstageItemSelected);
            // 
            // backstagePrintItem
            // 
            resources.ApplyResources(this.backstagePrintItem, "agr");
            this.backstagePrintItem.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("agr.ImageOptions.ItemNormal.ImageIndex")));
            this.backstagePrintItem.Name = "agr";
            this.backstagePrintItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnBackstagePrintClick);
            // 
            // backstagePrintPreviewItem
            // 
            resources.ApplyResources(this.backstagePrintPreviewItem, "ags");
            this.backstagePrintPreviewItem.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("ags.ImageOptions.ItemNormal.ImageIndex")));
            this.backstagePrintPreviewItem.Name = "ags";
            this.backstagePrintPreviewItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnBackstagePrintPreviewClick);
            // 
            // backstageSettingsItem
            // 
            resources.ApplyResources(this.backstageSettingsItem, "agm");
            this.backstageSettingsItem.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("agm.ImageOptions.ItemNormal.ImageIndex")));
            this.backstageSettingsItem.Name = "agm";
            this.backstageSettingsItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnHelpBackstageClick);
            // 
            // backstageFileAssocItem
            // 
            resources.ApplyResources(this.backstageFileAssocItem, "ago");
            this.backstageFileAssocItem.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("ago.ImageOptions.ItemNormal.ImageIndex")));
            this.backstageFileAssocItem.Name = "ago";
            this.backstageFileAssocItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnOptionsClick);
            // 
            // backstageExitItem
            // 
            resources.ApplyResources(this.backstageExitItem, "acy");
            this.backstageExitItem.ImageOptions.ItemNormal.ImageIndex = ((int)(resources.GetObject("acy.ImageOptions.ItemNormal.ImageIndex")));
            this.backstageExitItem.Name = "acy";
            this.backstageExitItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.OnCloseBackstageClick);
            // 
            // imagesSmall.ImageStream
            // 
            this.imagesSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("agc.ImageStream")));
            this.imagesSmall.Images.SetKeyName(0, "blankdocument.png");
            this.imagesSmall.Images.SetKeyName(1, "2_BlankDocument64.png");
            this.imagesSmall.Images.SetKeyName(2, "save_32x32.png");
            this.imagesSmall.Images.SetKeyName(3, "3_Save64.png");
            this.imagesSmall.Images.SetKeyName(4, "save_all_32x32.png");
            this.imagesSmall.Images.SetKeyName(5, "4_SaveAll64.png");
            this.imagesSmall.Images.SetKeyName(6, "exit_32x32.png");
            this.imagesSmall.Images.SetKeyName(7, "6_Exit64.png");
            this.imagesSmall.Images.SetKeyName(8, "copy_32x32.png");
            this.imagesSmall.Images.SetKeyName(9, "7_Copy64.png");
            this.imagesSmall.Images.SetKeyName(10, "paste_32x32.png");
            this.imagesSmall.Images.SetKeyName(11, "8_Paste64.png");
            this.imagesSmall.Images.SetKeyName(12, "cut_32x32.png");
            this.imagesSmall.Images.SetKeyName(13, "9_Cut64.png");
            this.imagesSmall.Images.SetKeyName(14, "undo_32x32.png");
            this.imagesSmall.Images.SetKeyName(15, "10_Undo64.png");
            this.imagesSmall.Images.SetKeyName(16, "redo_32x32.png");
            this.imagesSmall.Images.SetKeyName(17, "11_Redo64.png");
            this.imagesSmall.Images.SetKeyName(18, "save_as_pdf_32x32.png");
            this.imagesSmall.Images.SetKeyName(19, "18_SaveAsPdf64.png");
            this.imagesSmall.Images.SetKeyName(20, "administrative_tools_archive_32x32.png");
            this.imagesSmall.Images.SetKeyName(21, "32_Archive64.png");
            this.imagesSmall.Images.SetKeyName(22, "add_playlist_32x32.png");
            this.imagesSmall.Images.SetKeyName(23, "33_AddPlaylist64.png");
            this.imagesSmall.Images.SetKeyName(24, "undo_24x24.png");
            this.imagesSmall.Images.SetKeyName(25, "7_Undo64.png");
            this.imagesSmall.Images.SetKeyName(26, "redo_24x24.png");
            this.imagesSmall.Images.SetKeyName(27, "9_Redo64.png");
            this.imagesSmall.Images.SetKeyName(28, "explode_24x24.png");
            this.imagesSmall.Images.SetKeyName(29, "32_ExtractMessage64.png");
            this.imagesSmall.Images.SetKeyName(30, "explode_all_24x24.png");
            this.imagesSmall.Images.SetKeyName(31, "33_ExtractMessages64.png");
            this.imagesSmall.Images.SetKeyName(32, "collapse_all_24x24.png");
            this.imagesSmall.Images.SetKeyName(33, "31_CollapseMessages64.png");
            this.imagesSmall.Images.SetKeyName(34, "webinar_24x24.png");
            // 
            // viewGallery
            // 
            resources.ApplyResources(this.viewGallery, "abp");
            this.viewGallery.Id = 1;
            this.viewGallery.Name = "abp";
            // 
            // defaultLayoutItem
            // 
            resources.ApplyResources(this.defaultLayoutItem, "abs");
            this.defaultLayoutItem.Id = 2;
            this.defaultLayoutItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("abs.ImageOptions.Image")));
            this.defaultLayoutItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("abs.ImageOptions.LargeImage")));
            this.defaultLayoutItem.Name = "abs";
            this.defaultLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleRefreshClick);
            // 
            // flipLayoutItem
            // 
            resources.ApplyResources(this.flipLayoutItem, "abt");
            this.flipLayoutItem.Id = 3;
            this.flipLayoutItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("abt.ImageOptions.Image")));
            this.flipLayoutItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("abt.ImageOptions.LargeImage")));
            this.flipLayoutItem.Name = "abt";
            this.flipLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleSaveHistoryClick);
            // 
            // showPreviewItem
            // 
            resources.ApplyResources(this.showPreviewItem, "abx");
            this.showPreviewItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.showPreviewItem.Id = 4;
            this.showPreviewItem.Name = "abx";
            this.showPreviewItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowPreviewToggled);
            // 
            // showHeadersItem
            // 
            resources.ApplyResources(this.showHeadersItem, "aby");
            this.showHeadersItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.showHeadersItem.Id = 5;
            this.showHeadersItem.Name = "aby";
            this.showHeadersItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFlagToggled);
            // 
            // replyButton
            // 
            resources.ApplyResources(this.replyButton, "aca");
            this.replyButton.Id = 8;
            this.replyButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aca.ImageOptions.Image")));
            this.replyButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control));
            this.replyButton.Name = "aca";
            this.replyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenMailClick);
            // 
            // forwardButton
            // 
            resources.ApplyResources(this.forwardButton, "acb");
            this.forwardButton.Id = 9;
            this.forwardButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acb.ImageOptions.Image")));
            this.forwardButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
            this.forwardButton.Name = "acb";
            this.forwardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintMailClick);
            // 
            // replyAllButton
            // 
            resources.ApplyResources(this.replyAllButton, "acc");
            this.replyAllButton.Id = 10;
            this.replyAllButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acc.ImageOptions.Image")));
            this.replyAllButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.replyAllButton.Name = "acc";
            this.replyAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenMailInWindowClick);
            // 
            // navigationMenuItem
            // 
            resources.ApplyResources(this.navigationMenuItem, "ace");
            this.navigationMenuItem.Id = 16;
            this.navigationMenuItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ace.ImageOptions.Image")));
            this.navigationMenuItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ace.ImageOptions.LargeImage")));
            this.navigationMenuItem.Name = "ace";
            // 
            // contextOpenItem
            // 
            resources.ApplyResources(this.contextOpenItem, "ack");
            this.contextOpenItem.Id = 17;
            this.contextOpenItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ack.ImageOptions.Image")));
            this.contextOpenItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ack.ImageOptions.LargeImage")));
            this.contextOpenItem.Name = "ack";
            // 
            // contextSaveItem
            // 
            resources.ApplyResources(this.contextSaveItem, "acl");
            this.contextSaveItem.Id = 18;
            this.contextSaveItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acl.ImageOptions.Image")));
            this.contextSaveItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("acl.ImageOptions.LargeImage")));
            this.contextSaveItem.Name = "acl";
            // 
            // contextSaveAsItem
            // 
            resources.ApplyResources(this.contextSaveAsItem, "acm");
            this.contextSaveAsItem.Id = 19;
            this.contextSaveAsItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acm.ImageOptions.Image")));
            this.contextSaveAsItem.Name = "acm";
            // 
            // contextDeleteItem
            // 
            resources.ApplyResources(this.contextDeleteItem, "acn");
            this.contextDeleteItem.Id = 20;
            this.contextDeleteItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acn.ImageOptions.Image")));
            this.contextDeleteItem.Name = "acn";
            // 
            // contextPropertiesItem
            // 
            resources.ApplyResources(this.contextPropertiesItem, "aco");
            this.contextPropertiesItem.Id = 23;
            this.contextPropertiesItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aco.ImageOptions.Image")));
            this.contextPropertiesItem.Name = "aco";
            // 
            // contextMoreMenu
            // 
            resources.ApplyResources(this.contextMoreMenu, "acp");
            this.contextMoreMenu.Id = 24;
            this.contextMoreMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.contextCopyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.contextMoveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.contextPrintItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.contextMarkItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.contextSelectAllItem)});
            this.contextMoreMenu.Name = "acp";
            // 
            // contextCopyItem
            // 
            resources.ApplyResources(this.contextCopyItem, "acq");
            this.contextCopyItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.contextCopyItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.contextCopyItem.Id = 25;
            this.contextCopyItem.Name = "acq";
            // 
            // contextMoveItem
            // 
            resources.ApplyResources(this.contextMoveItem, "acr");
            this.contextMoveItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.contextMoveItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.contextMoveItem.Id = 26;
            this.contextMoveItem.Name = "acr";
            // 
            // contextPrintItem
            // 
            resources.ApplyResources(this.contextPrintItem, "acs");
            this.contextPrintItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.contextPrintItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.contextPrintItem.Id = 27;
            this.contextPrintItem.Name = "acs";
            // 
            // contextMarkItem
            // 
            resources.ApplyResources(this.contextMarkItem, "act");
            this.contextMarkItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.contextMarkItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.contextMarkItem.Id = 28;
            this.contextMarkItem.Name = "act";
            // 
            // contextSelectAllItem
            // 
            resources.ApplyResources(this.contextSelectAllItem, "acu");
            this.contextSelectAllItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.contextSelectAllItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.contextSelectAllItem.Id = 29;
            this.contextSelectAllItem.Name = "acu";
            // 
            // contextRefreshItem
            // 
            resources.ApplyResources(this.contextRefreshItem, "acv");
            this.contextRefreshItem.ActAsDropDown = true;
            this.contextRefreshItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.contextRefreshItem.Id = 30;
            this.contextRefreshItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acv.ImageOptions.Image")));
            this.contextRefreshItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("acv.ImageOptions.LargeImage")));
            this.contextRefreshItem.Name = "acv";
            // 
            // contextCloseItem
            // 
            resources.ApplyResources(this.contextCloseItem, "acw");
            this.contextCloseItem.Id = 31;
            this.contextCloseItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("acw.ImageOptions.Image")));
            this.contextCloseItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("acw.ImageOptions.LargeImage")));
            this.contextCloseItem.Name = "acw";
            // 
            // printItem
            // 
            resources.ApplyResources(this.printItem, "adb");
            this.printItem.Id = 32;
            this.printItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adb.ImageOptions.Image")));
            this.printItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("adb.ImageOptions.LargeImage")));
            this.printItem.Name = "adb";
            // 
            // printPreviewItem
            // 
            resources.ApplyResources(this.printPreviewItem, "adc");
            this.printPreviewItem.Id = 33;
            this.printPreviewItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adc.ImageOptions.Image")));
            this.printPreviewItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("adc.ImageOptions.LargeImage")));
            this.printPreviewItem.Name = "adc";
            // 
            // printMailItem
            // 
            resources.ApplyResources(this.printMailItem, "ade");
            this.printMailItem.Id = 34;
            this.printMailItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ade.ImageOptions.Image")));
            this.printMailItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ade.ImageOptions.LargeImage")));
            this.printMailItem.Name = "ade";
            // 
            // settingsItem
            // 
            resources.ApplyResources(this.settingsItem, "adf");
            this.settingsItem.Id = 35;
            this.settingsItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adf.ImageOptions.Image")));
            this.settingsItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("adf.ImageOptions.LargeImage")));
            this.settingsItem.Name = "adf";
            // 
            // zoomGallery
            // 
            resources.ApplyResources(this.zoomGallery, "adg");
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.zoomGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zoomGallery.Gallery.ColumnCount = 4;
            galleryItem1.Checked = true;
            galleryItem1.Tag = "ShowHeaders";
            galleryItem2.Tag = "Collapsed";
            galleryItem3.Tag = "Expanded";
            galleryItem4.Tag = "Custom";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4});
            this.zoomGallery.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.zoomGallery.Gallery.ImageSize = new System.Drawing.Size(32, 32);
            this.zoomGallery.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
            this.zoomGallery.Gallery.RowCount = 1;
            this.zoomGallery.Gallery.ShowItemText = true;
            this.zoomGallery.Id = 36;
            this.zoomGallery.Name = "adg";
            this.zoomGallery.GalleryInitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.OnInplaceGalleryShown);
            // 
            // zoomEditItem
            // 
            resources.ApplyResources(this.zoomEditItem, "adh");
            this.zoomEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.zoomEditItem.Edit = this.zoomTrackBar;
            this.zoomEditItem.EditValue = 10;
            this.zoomEditItem.Id = 38;
            this.zoomEditItem.Name = "adh";
            // 
            // zoomTrackBar
            // 
            this.zoomTrackBar.Alignment = DevExpress.Utils.VertAlignment.Center;
            this.zoomTrackBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.zoomTrackBar.Maximum = ((short)(20));
            this.zoomTrackBar.Middle = ((short)(10));
            this.zoomTrackBar.Minimum = ((short)(1));
            this.zoomTrackBar.Name = "adi";
            // 
            // fileAssocItem
            // 
            resources.ApplyResources(this.fileAssocItem, "adj");
            this.fileAssocItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.fileAssocItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.fileAssocItem.Id = 39;
            this.fileAssocItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adj.ImageOptions.Image")));
            this.fileAssocItem.Name = "adj";
            this.fileAssocItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavPaneButtonClick);
            // 
            // stopItem
            // 
            resources.ApplyResources(this.stopItem, "adk");
            this.stopItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.stopItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.stopItem.Id = 40;
            this.stopItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adk.ImageOptions.Image")));
            this.stopItem.Name = "adk";
            this.stopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavPaneCollapseClick);
            // 
            // exportItem
            // 
            resources.ApplyResources(this.exportItem, "adl");
            this.exportItem.Enabled = false;
            this.exportItem.Id = 42;
            this.exportItem.Name = "adl";
            // 
            // exportAllItem
            // 
            resources.ApplyResources(this.exportAllItem, "adm");
            this.exportAllItem.Enabled = false;
            this.exportAllItem.Id = 43;
            this.exportAllItem.Name = "adm";
            // 
            // layoutGallery
            // 
            resources.ApplyResources(this.layoutGallery, "adn");
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Disabled.Options.UseFont = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.layoutGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutGallery.Gallery.ColumnCount = 4;
            galleryItem5.Tag = "RetainMode";
            galleryItem6.Tag = "Off";
            galleryItem7.Tag = "Always";
            galleryItem8.Tag = "ThreadMode";
            galleryItem9.Tag = "Auto";
            galleryItem10.Tag = "ConversMode";
            galleryItem11.Tag = "Large";
            galleryItem12.Checked = true;
            galleryItem12.Tag = "Normal";
            galleryItemGroup2.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem5,
            galleryItem6,
            galleryItem7,
            galleryItem8,
            galleryItem9,
            galleryItem10,
            galleryItem11,
            galleryItem12});
            this.layoutGallery.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.layoutGallery.Gallery.ImageSize = new System.Drawing.Size(32, 32);
            this.layoutGallery.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
            this.layoutGallery.Gallery.RowCount = 2;
            this.layoutGallery.Gallery.ShowItemText = true;
            this.layoutGallery.Id = 44;
            this.layoutGallery.Name = "adn";
            this.layoutGallery.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.OnGalleryItemClick);
            this.layoutGallery.GalleryInitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.OnInplaceGalleryShown);
            // 
            // searchItem
            // 
            resources.ApplyResources(this.searchItem, "ado");
            this.searchItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.searchItem.Id = 45;
            this.searchItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ado.ImageOptions.Image")));
            this.searchItem.Name = "ado";
            // 
            // selectAllItem
            // 
            resources.ApplyResources(this.selectAllItem, "adp");
            this.selectAllItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.selectAllItem.Id = 46;
            this.selectAllItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adp.ImageOptions.Image")));
            this.selectAllItem.Name = "adp";
            // 
            // mailListItem
            // 
            resources.ApplyResources(this.mailListItem, "adq");
            this.mailListItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mailListItem.Id = 47;
            this.mailListItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adq.ImageOptions.Image")));
            this.mailListItem.Name = "adq";
            // 
            // mailListGroupingItem
            // 
            resources.ApplyResources(this.mailListGroupingItem, "adr");
            this.mailListGroupingItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mailListGroupingItem.Id = 48;
            this.mailListGroupingItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adr.ImageOptions.Image")));
            this.mailListGroupingItem.Name = "adr";
            // 
            // mailListSearchItem
            // 
            resources.ApplyResources(this.mailListSearchItem, "ads");
            this.mailListSearchItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mailListSearchItem.Id = 49;
            this.mailListSearchItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ads.ImageOptions.Image")));
            this.mailListSearchItem.Name = "ads";
            // 
            // toolsMenuItem
            // 
            resources.ApplyResources(this.toolsMenuItem, "adt");
            this.toolsMenuItem.Id = 50;
            this.toolsMenuItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adt.ImageOptions.Image")));
            this.toolsMenuItem.Name = "adt";
            // 
            // addFolderItem
            // 
            resources.ApplyResources(this.addFolderItem, "adz");
            this.addFolderItem.Id = 51;
            this.addFolderItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("adz.ImageOptions.Image")));
            this.addFolderItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("adz.ImageOptions.LargeImage")));
            this.addFolderItem.Name = "adz";
            // 
            // hideFolderItem
            // 
            resources.ApplyResources(this.hideFolderItem, "aea");
            this.hideFolderItem.Id = 52;
            this.hideFolderItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aea.ImageOptions.Image")));
            this.hideFolderItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aea.ImageOptions.LargeImage")));
            this.hideFolderItem.Name = "aea";
            // 
            // colorItem
            // 
            resources.ApplyResources(this.colorItem, "aeb");
            this.colorItem.Id = 53;
            this.colorItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aeb.ImageOptions.Image")));
            this.colorItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aeb.ImageOptions.LargeImage")));
            this.colorItem.Name = "aeb";
            // 
            // fontItem
            // 
            resources.ApplyResources(this.fontItem, "aec");
            this.fontItem.Id = 54;
            this.fontItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aec.ImageOptions.Image")));
            this.fontItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aec.ImageOptions.LargeImage")));
            this.fontItem.Name = "aec";
            // 
            // columnItem
            // 
            resources.ApplyResources(this.columnItem, "aed");
            this.columnItem.Id = 55;
            this.columnItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aed.ImageOptions.Image")));
            this.columnItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aed.ImageOptions.LargeImage")));
            this.columnItem.Name = "aed";
            // 
            // spinItem
            // 
            resources.ApplyResources(this.spinItem, "aee");
            this.spinItem.Id = 56;
            this.spinItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aee.ImageOptions.Image")));
            this.spinItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aee.ImageOptions.LargeImage")));
            this.spinItem.Name = "aee";
            // 
            // loadMailItem
            // 
            resources.ApplyResources(this.loadMailItem, "aeh");
            this.loadMailItem.Id = 12;
            this.loadMailItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aeh.ImageOptions.Image")));
            this.loadMailItem.Name = "aeh";
            // 
            // refreshItem
            // 
            resources.ApplyResources(this.refreshItem, "aei");
            this.refreshItem.ActAsDropDown = true;
            this.refreshItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.refreshItem.Id = 15;
            this.refreshItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aei.ImageOptions.Image")));
            this.refreshItem.Name = "aei";
            // 
            // stopActionItem
            // 
            resources.ApplyResources(this.stopActionItem, "aek");
            this.stopActionItem.Id = 97;
            this.stopActionItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aek.ImageOptions.ImageIndex")));
            this.stopActionItem.ImageOptions.LargeImage = global::Activation.UiResources.Picture39();
            this.stopActionItem.Name = "aek";
            this.stopActionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnStopClick);
            // 
            // propertiesItem
            // 
            resources.ApplyResources(this.propertiesItem, "ael");
            this.propertiesItem.Id = 100;
            this.propertiesItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ael.ImageOptions.ImageIndex")));
            this.propertiesItem.Name = "ael";
            this.propertiesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMailPropertiesClick);
            // 
            // exportAdd2PdfItem
            // 
            resources.ApplyResources(this.exportAdd2PdfItem, "aem");
            this.exportAdd2PdfItem.Id = 101;
            this.exportAdd2PdfItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aem.ImageOptions.Image")));
            this.exportAdd2PdfItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aem.ImageOptions.LargeImage")));
            this.exportAdd2PdfItem.Name = "aem";
            this.exportAdd2PdfItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveMailsClick);
            // 
            // exportMailItem
            // 
            resources.ApplyResources(this.exportMailItem, "aen");
            this.exportMailItem.Id = 102;
            this.exportMailItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aen.ImageOptions.Image")));
            this.exportMailItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aen.ImageOptions.LargeImage")));
            this.exportMailItem.Name = "aen";
            this.exportMailItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportMailsClick);
            // 
            // exportProfileEdit
            // 
            resources.ApplyResources(this.exportProfileEdit, "aeq");
            this.exportProfileEdit.Edit = this.exportProfileCombo;
            this.exportProfileEdit.Id = 103;
            this.exportProfileEdit.Name = "aeq";
            this.exportProfileEdit.EditValueChanged += new System.EventHandler(this.HandleExportProfileChanged);
            // 
            // exportProfileCombo
            // 
            resources.ApplyResources(this.exportProfileCombo, "aer");
            this.exportProfileCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.exportProfileCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("aer.Buttons"))))});
            this.exportProfileCombo.DropDownRows = 20;
            this.exportProfileCombo.Name = "aer";
            this.exportProfileCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // exportProfileEditItem
            // 
            resources.ApplyResources(this.exportProfileEditItem, "aes");
            this.exportProfileEditItem.Id = 104;
            this.exportProfileEditItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aes.ImageOptions.Image")));
            this.exportProfileEditItem.Name = "aes";
            this.exportProfileEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditProfileClicked);
            // 
            // exportProfileNewItem
            // 
            resources.ApplyResources(this.exportProfileNewItem, "aet");
            this.exportProfileNewItem.Id = 105;
            this.exportProfileNewItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aet.ImageOptions.Image")));
            this.exportProfileNewItem.Name = "aet";
            this.exportProfileNewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewProfileClicked);
            // 
            // exportProfileDeleteItem
            // 
            resources.ApplyResources(this.exportProfileDeleteItem, "aeu");
            this.exportProfileDeleteItem.Id = 106;
            this.exportProfileDeleteItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aeu.ImageOptions.Image")));
            this.exportProfileDeleteItem.Name = "aeu";
            this.exportProfileDeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteProfileClicked);
            // 
            // exportProfileCopyItem
            // 
            resources.ApplyResources(this.exportProfileCopyItem, "aev");
            this.exportProfileCopyItem.Id = 110;
            this.exportProfileCopyItem.Name = "aev";
            // 
            // exportProfileSaveItem
            // 
            resources.ApplyResources(this.exportProfileSaveItem, "aew");
            this.exportProfileSaveItem.Id = 111;
            this.exportProfileSaveItem.Name = "aew";
            // 
            // exportProfileRestoreItem
            // 
            resources.ApplyResources(this.exportProfileRestoreItem, "aex");
            this.exportProfileRestoreItem.Id = 113;
            this.exportProfileRestoreItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aex.ImageOptions.Image")));
            this.exportProfileRestoreItem.Name = "aex";
            this.exportProfileRestoreItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRestoreDefaultsClick);
            // 
            // exportProfileApplyItem
            // 
            this.exportProfileApplyItem.Enabled = false;
            this.exportProfileApplyItem.Id = 114;
            this.exportProfileApplyItem.Name = "aey";
            // 
            // plainTextBodyItem
            // 
            resources.ApplyResources(this.plainTextBodyItem, "aez");
            this.plainTextBodyItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.plainTextBodyItem.Id = 115;
            this.plainTextBodyItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aez.ImageOptions.LargeImage")));
            this.plainTextBodyItem.Name = "aez";
            this.plainTextBodyItem.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPlainTextToggled);
            // 
            // searchMailItem
            // 
            resources.ApplyResources(this.searchMailItem, "afa");
            this.searchMailItem.Id = 116;
            this.searchMailItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("afa.ImageOptions.LargeImage")));
            this.searchMailItem.Name = "afa";
            this.searchMailItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshSearchClick);
            // 
            // contactItem
            // 
            resources.ApplyResources(this.contactItem, "afl");
            this.contactItem.Id = 119;
            this.contactItem.Name = "afl";
            // 
            // feedbackItem
            // 
            resources.ApplyResources(this.feedbackItem, "afm");
            this.feedbackItem.Id = 120;
            this.feedbackItem.Name = "afm";
            // 
            // websiteItem
            // 
            resources.ApplyResources(this.websiteItem, "afn");
            this.websiteItem.Id = 121;
            this.websiteItem.Name = "afn";
            // 
            // manualItem
            // 
            resources.ApplyResources(this.manualItem, "afo");
            this.manualItem.Id = 122;
            this.manualItem.Name = "afo";
            // 
            // licenseItem
            // 
            resources.ApplyResources(this.licenseItem, "afp");
            this.licenseItem.Id = 123;
            this.licenseItem.Name = "afp";
            // 
            // supportItem
            // 
            resources.ApplyResources(this.supportItem, "afq");
            this.supportItem.Id = 124;
            this.supportItem.Name = "afq";
            // 
            // alignGroup
            // 
            resources.ApplyResources(this.alignGroup, "afr");
            this.alignGroup.Id = 125;
            this.alignGroup.Name = "afr";
            // 
            // sortGroup
            // 
            resources.ApplyResources(this.sortGroup, "afs");
            this.sortGroup.Id = 126;
            this.sortGroup.Name = "afs";
            // 
            // filterGroup
            // 
            resources.ApplyResources(this.filterGroup, "aft");
            this.filterGroup.Id = 127;
            this.filterGroup.Name = "aft";
            // 
            // autoHideItem
            // 
            resources.ApplyResources(this.autoHideItem, "afu");
            this.autoHideItem.Id = 128;
            this.autoHideItem.Name = "afu";
            // 
            // helpItem
            // 
            resources.ApplyResources(this.helpItem, "afv");
            this.helpItem.Id = 129;
            this.helpItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("afv.ImageOptions.ImageIndex")));
            this.helpItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("afv.ImageOptions.LargeImageIndex")));
            this.helpItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.helpItem.Name = "afv";
            this.helpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenHelpClick);
            // 
            // connectItem
            // 
            resources.ApplyResources(this.connectItem, "aE");
            this.connectItem.Id = 130;
            this.connectItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aE.ImageOptions.ImageIndex")));
            this.connectItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("aE.ImageOptions.LargeImageIndex")));
            this.connectItem.Name = "aE";
            this.connectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnWebsiteClick);
            // 
            // aboutItem
            // 
            resources.ApplyResources(this.aboutItem, "ae");
            this.aboutItem.Id = 131;
            this.aboutItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ae.ImageOptions.ImageIndex")));
            this.aboutItem.Name = "ae";
            this.aboutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAboutClick);
            // 
            // registrationItem
            // 
            resources.ApplyResources(this.registrationItem, "aF");
            this.registrationItem.Id = 132;
            this.registrationItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aF.ImageOptions.ImageIndex")));
            this.registrationItem.Name = "aF";
            this.registrationItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHelpLauncherClick);
            // 
            // buyNowItem
            // 
            resources.ApplyResources(this.buyNowItem, "af");
            this.buyNowItem.Id = 133;
            this.buyNowItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("af.ImageOptions.ImageIndex")));
            this.buyNowItem.Name = "af";
            this.buyNowItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSupportClick);
            // 
            // checkUpdatesItem
            // 
            resources.ApplyResources(this.checkUpdatesItem, "aG");
            this.checkUpdatesItem.Id = 134;
            this.checkUpdatesItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aG.ImageOptions.ImageIndex")));
            this.checkUpdatesItem.Name = "aG";
            this.checkUpdatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCheckUpdatesClicked);
            // 
            // updateSettingsItem
            // 
            resources.ApplyResources(this.updateSettingsItem, "ag");
            this.updateSettingsItem.Id = 135;
            this.updateSettingsItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ag.ImageOptions.ImageIndex")));
            this.updateSettingsItem.Name = "ag";
            this.updateSettingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUpdateSettingsClicked);
            // 
            // logItem
            // 
            resources.ApplyResources(this.logItem, "aH");
            this.logItem.Id = 137;
            this.logItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aH.ImageOptions.ImageIndex")));
            this.logItem.Name = "aH";
            this.logItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenLogFileClick);
            // 
            // openMailItem
            // 
            resources.ApplyResources(this.openMailItem, "ah");
            this.openMailItem.Id = 138;
            this.openMailItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ah.ImageOptions.ImageIndex")));
            this.openMailItem.Name = "ah";
            this.openMailItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenSeparateSelected);
            // 
            // moveButton
            // 
            resources.ApplyResources(this.moveButton, "aI");
            this.moveButton.Id = 139;
            this.moveButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("aI.ImageOptions.ImageIndex")));
            this.moveButton.Name = "aI";
            this.moveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveMailsClick);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "ai");
            this.deleteButton.Id = 140;
            this.deleteButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("ai.ImageOptions.ImageIndex")));
            this.deleteButton.Name = "ai";
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteClick);
            // 
            // flagButton
            // 
            resources.ApplyResources(this.flagButton, "aJ");
            this.flagButton.Id = 141;
            this.flagButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("aJ.ImageOptions.ImageIndex")));
            this.flagButton.Name = "aJ";
            this.flagButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveMailAsClick);
            // 
            // openMailBarItem
            // 
            resources.ApplyResources(this.openMailBarItem, "aj");
            this.openMailBarItem.Id = 142;
            this.openMailBarItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aj.ImageOptions.ImageIndex")));
            this.openMailBarItem.Name = "aj";
            this.openMailBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenSeparateSelected);
            // 
            // categoryButton
            // 
            resources.ApplyResources(this.categoryButton, "aK");
            this.categoryButton.Id = 143;
            this.categoryButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("aK.ImageOptions.ImageIndex")));
            this.categoryButton.Name = "aK";
            this.categoryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshMailsClick);
            // 
            // saveMailBarItem
            // 
            resources.ApplyResources(this.saveMailBarItem, "ak");
            this.saveMailBarItem.Id = 144;
            this.saveMailBarItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ak.ImageOptions.ImageIndex")));
            this.saveMailBarItem.Name = "ak";
            this.saveMailBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveMailsClick);
            // 
            // junkButton
            // 
            resources.ApplyResources(this.junkButton, "aL");
            this.junkButton.Id = 145;
            this.junkButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("aL.ImageOptions.ImageIndex")));
            this.junkButton.Name = "aL";
            this.junkButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveMailAsClick);
            // 
            // printBarItem
            // 
            resources.ApplyResources(this.printBarItem, "al");
            this.printBarItem.Id = 146;
            this.printBarItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("al.ImageOptions.ImageIndex")));
            this.printBarItem.Name = "al";
            this.printBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportMailsClick);
            // 
            // printMailBarItem
            // 
            resources.ApplyResources(this.printMailBarItem, "aM");
            this.printMailBarItem.Id = 147;
            this.printMailBarItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("aM.ImageOptions.ImageIndex")));
            this.printMailBarItem.Name = "aM";
            this.printMailBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMailPropertiesClick);
            // 
            // printPreviewBarItem
            // 
            resources.ApplyResources(this.printPreviewBarItem, "am");
            this.printPreviewBarItem.Id = 148;
            this.printPreviewBarItem.Name = "am";
            // 
            // mailListMenu
            // 
            resources.ApplyResources(this.mailListMenu, "afz");
            this.mailListMenu.Id = 149;
            this.mailListMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mailListGroupingCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.mailListSearchCheck)});
            this.mailListMenu.Name = "afz";
            // 
            // mailListGroupingCheck
            // 
            resources.ApplyResources(this.mailListGroupingCheck, "aga");
            this.mailListGroupingCheck.Id = 150;
            this.mailListGroupingCheck.Name = "aga";
            this.mailListGroupingCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowGroupPanelChanged);
            // 
            // mailListSearchCheck
            // 
            resources.ApplyResources(this.mailListSearchCheck, "agb");
            this.mailListSearchCheck.Id = 151;
            this.mailListSearchCheck.Name = "agb";
            this.mailListSearchCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowAutoFilterChanged);
            // 
            // statusStatic
            // 
            resources.ApplyResources(this.statusStatic, "agf");
            this.statusStatic.Id = 152;
            this.statusStatic.Name = "agf";
            // 
            // statusRefreshItem
            // 
            resources.ApplyResources(this.statusRefreshItem, "aN");
            this.statusRefreshItem.Id = 153;
            this.statusRefreshItem.Name = "aN";
            // 
            // statusSyncItem
            // 
            resources.ApplyResources(this.statusSyncItem, "an");
            this.statusSyncItem.Id = 154;
            this.statusSyncItem.Name = "an";
            // 
            // progressEdit
            // 
            resources.ApplyResources(this.progressEdit, "agg");
            this.progressEdit.Edit = this.progressRepo;
            this.progressEdit.Id = 155;
            this.progressEdit.Name = "agg";
            // 
            // progressRepo
            // 
            this.progressRepo.Name = "agh";
            // 
            // statusInfoStatic
            // 
            resources.ApplyResources(this.statusInfoStatic, "agi");
            this.statusInfoStatic.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusInfoStatic.Id = 156;
            this.statusInfoStatic.Name = "agi";
            // 
            // logCheckItem
            // 
            resources.ApplyResources(this.logCheckItem, "agj");
            this.logCheckItem.Id = 157;
            this.logCheckItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("agj.ImageOptions.ImageIndex")));
            this.logCheckItem.Name = "agj";
            this.logCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportLogClick);
            // 
            // forwardMenuButton
            // 
            resources.ApplyResources(this.forwardMenuButton, "aO");
            this.forwardMenuButton.Id = 159;
            this.forwardMenuButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aO.ImageOptions.Image")));
            this.forwardMenuButton.Name = "aO";
            this.forwardMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.forwardMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPreviewMailClick);
            // 
            // searchEdit
            // 
            resources.ApplyResources(this.searchEdit, "agw");
            this.searchEdit.CategoryGuid = new System.Guid("9254e64a-35ce-474b-86a2-fd03b0c1b94b");
            this.searchEdit.Edit = this.searchCombo;
            this.searchEdit.Id = 1;
            this.searchEdit.Name = "agw";
            this.searchEdit.EditValueChanged += new System.EventHandler(this.HandleSearchTextChanged);
            // 
            // searchCombo
            // 
            resources.ApplyResources(this.searchCombo, "agx");
            this.searchCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("agx.Buttons"))))});
            this.searchCombo.Name = "agx";
            // 
            // cancelItem
            // 
            resources.ApplyResources(this.cancelItem, "ao");
            this.cancelItem.CategoryGuid = new System.Guid("9254e64a-35ce-474b-86a2-fd03b0c1b94b");
            this.cancelItem.Id = 2;
            this.cancelItem.ImageOptions.Image = global::Activation.UiResources.Picture34();
            this.cancelItem.Name = "ao";
            this.cancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleSearchClick);
            // 
            // contextCategory
            // 
            this.contextCategory.Appearance.BackColor = System.Drawing.Color.DarkOrange;
            this.contextCategory.Appearance.Options.UseBackColor = true;
            this.contextCategory.Name = "acf";
            this.contextCategory.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.contextPage});
            resources.ApplyResources(this.contextCategory, "acf");
            // 
            // contextPage
            // 
            this.contextPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.contextViewGroup,
            this.contextMailGroup,
            this.contextExportGroup});
            this.contextPage.Name = "acg";
            resources.ApplyResources(this.contextPage, "acg");
            this.contextPage.Visible = false;
            // 
            // contextViewGroup
            // 
            this.contextViewGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.contextViewGroup.ItemLinks.Add(this.contextSaveItem);
            this.contextViewGroup.ItemLinks.Add(this.contextRefreshItem);
            this.contextViewGroup.ItemLinks.Add(this.contextSaveAsItem);
            this.contextViewGroup.ItemLinks.Add(this.contextDeleteItem);
            this.contextViewGroup.ItemLinks.Add(this.contextCloseItem);
            this.contextViewGroup.Name = "aci";
            this.contextViewGroup.Visible = false;
            // 
            // contextMailGroup
            // 
            this.contextMailGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.contextMailGroup.ItemLinks.Add(this.contextMoreMenu);
            this.contextMailGroup.ItemLinks.Add(this.contextPropertiesItem);
            this.contextMailGroup.Name = "ach";
            // 
            // contextExportGroup
            // 
            this.contextExportGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.contextExportGroup.ItemLinks.Add(this.contextOpenItem);
            this.contextExportGroup.Name = "acj";
            // 
            // mailPage
            // 
            this.mailPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.mailActionsGroup,
            this.mailRespondGroup,
            this.mailSearchGroup});
            this.mailPage.Name = "abg";
            this.mailPage.Tag = "99";
            resources.ApplyResources(this.mailPage, "abg");
            // 
            // mailActionsGroup
            // 
            this.mailActionsGroup.ItemLinks.Add(this.openMailItem);
            this.mailActionsGroup.ItemLinks.Add(this.moveButton);
            this.mailActionsGroup.ItemLinks.Add(this.flagButton);
            this.mailActionsGroup.ItemLinks.Add(this.deleteButton);
            this.mailActionsGroup.ItemLinks.Add(this.propertiesItem);
            this.mailActionsGroup.ItemLinks.Add(this.categoryButton);
            this.mailActionsGroup.ItemLinks.Add(this.stopActionItem);
            this.mailActionsGroup.Name = "afx";
            resources.ApplyResources(this.mailActionsGroup, "afx");
            // 
            // mailRespondGroup
            // 
            this.mailRespondGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.mailRespondGroup.ItemLinks.Add(this.replyButton, true);
            this.mailRespondGroup.ItemLinks.Add(this.replyAllButton);
            this.mailRespondGroup.ItemLinks.Add(this.forwardButton);
            this.mailRespondGroup.ItemLinks.Add(this.forwardMenuButton);
            this.mailRespondGroup.Name = "abh";
            resources.ApplyResources(this.mailRespondGroup, "abh");
            // 
            // mailSearchGroup
            // 
            this.mailSearchGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.mailSearchGroup.ItemLinks.Add(this.searchMailItem);
            this.mailSearchGroup.ItemLinks.Add(this.searchEdit, false, global::App.Resources.StringTable.CachedString46(), global::App.Resources.StringTable.CachedString46(), true);
            this.mailSearchGroup.ItemLinks.Add(this.cancelItem);
            this.mailSearchGroup.Name = "afb";
            resources.ApplyResources(this.mailSearchGroup, "afb");
            // 
            // exportPage
            // 
            this.exportPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.exportGroup});
            this.exportPage.Name = "aeo";
            resources.ApplyResources(this.exportPage, "aeo");
            // 
            // exportGroup
            // 
            this.exportGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.exportGroup.ItemLinks.Add(this.exportAdd2PdfItem);
            this.exportGroup.ItemLinks.Add(this.exportMailItem);
            this.exportGroup.ItemLinks.Add(this.exportProfileEdit);
            this.exportGroup.ItemLinks.Add(this.exportProfileEditItem);
            this.exportGroup.ItemLinks.Add(this.exportProfileApplyItem);
            this.exportGroup.ItemLinks.Add(this.exportProfileNewItem);
            this.exportGroup.ItemLinks.Add(this.exportProfileDeleteItem);
            this.exportGroup.ItemLinks.Add(this.exportProfileRestoreItem);
            this.exportGroup.Name = "aep";
            resources.ApplyResources(this.exportGroup, "aep");
            // 
            // viewPage
            // 
            this.viewPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.viewTweaksGroup,
            this.viewLayoutGroup,
            this.viewTableGroup,
            this.navigationGroup,
            this.appearanceGroup});
            this.viewPage.Name = "abo";
            resources.ApplyResources(this.viewPage, "abo");
            // 
            // viewTweaksGroup
            // 
            this.viewTweaksGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.viewTweaksGroup.ItemLinks.Add(this.plainTextBodyItem);
            this.viewTweaksGroup.Name = "afc";
            resources.ApplyResources(this.viewTweaksGroup, "afc");
            // 
            // viewLayoutGroup
            // 
            this.viewLayoutGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.viewLayoutGroup.ItemLinks.Add(this.defaultLayoutItem);
            this.viewLayoutGroup.ItemLinks.Add(this.flipLayoutItem);
            this.viewLayoutGroup.Name = "abv";
            resources.ApplyResources(this.viewLayoutGroup, "abv");
            // 
            // viewTableGroup
            // 
            this.viewTableGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.viewTableGroup.ItemLinks.Add(this.showIndicatorItem);
            this.viewTableGroup.Name = "abw";
            resources.ApplyResources(this.viewTableGroup, "abw");
            // 
            // showIndicatorItem
            // 
            resources.ApplyResources(this.showIndicatorItem, "abu");
            this.showIndicatorItem.Id = 99;
            this.showIndicatorItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("abu.ImageOptions.Image")));
            this.showIndicatorItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("abu.ImageOptions.LargeImage")));
            this.showIndicatorItem.Name = "abu";
            this.showIndicatorItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleShowIndicatorClick);
            // 
            // navigationGroup
            // 
            this.navigationGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.navigationGroup.ItemLinks.Add(this.navigationMenuItem);
            this.navigationGroup.Name = "abq";
            resources.ApplyResources(this.navigationGroup, "abq");
            // 
            // appearanceGroup
            // 
            this.appearanceGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.appearanceGroup.ItemLinks.Add(this.viewGallery);
            this.appearanceGroup.Name = "abr";
            resources.ApplyResources(this.appearanceGroup, "abr");
            // 
            // helpPage
            // 
            this.helpPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.helpGroup,
            this.registrationGroup,
            this.loggingGroup,
            this.optionsPageGroup});
            this.helpPage.Name = "afh";
            resources.ApplyResources(this.helpPage, "afh");
            // 
            // helpGroup
            // 
            this.helpGroup.ItemLinks.Add(this.helpItem);
            this.helpGroup.ItemLinks.Add(this.connectItem);
            this.helpGroup.ItemLinks.Add(this.aboutItem);
            this.helpGroup.Name = "afi";
            resources.ApplyResources(this.helpGroup, "afi");
            // 
            // registrationGroup
            // 
            this.registrationGroup.ItemLinks.Add(this.registrationItem);
            this.registrationGroup.ItemLinks.Add(this.buyNowItem);
            this.registrationGroup.Name = "afj";
            resources.ApplyResources(this.registrationGroup, "afj");
            // 
            // loggingGroup
            // 
            this.loggingGroup.ItemLinks.Add(this.logCheckItem);
            this.loggingGroup.ItemLinks.Add(this.logItem);
            this.loggingGroup.Name = "afw";
            resources.ApplyResources(this.loggingGroup, "afw");
            // 
            // optionsPageGroup
            // 
            this.optionsPageGroup.ItemLinks.Add(this.checkUpdatesItem);
            this.optionsPageGroup.ItemLinks.Add(this.updateSettingsItem);
            this.optionsPageGroup.Name = "afk";
            resources.ApplyResources(this.optionsPageGroup, "afk");
            // 
            // spinEditRepo
            // 
            resources.ApplyResources(this.spinEditRepo, "aef");
            this.spinEditRepo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditRepo.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinEditRepo.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spinEditRepo.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditRepo.Name = "aef";
            // 
            // textEditRepo
            // 
            resources.ApplyResources(this.textEditRepo, "afd");
            this.textEditRepo.Name = "afd";
            // 
            // buttonEditRepo
            // 
            resources.ApplyResources(this.buttonEditRepo, "afe");
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            this.buttonEditRepo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("afe.Buttons"))), resources.GetString("afe.Buttons1"), ((int)(resources.GetObject("afe.Buttons2"))), ((bool)(resources.GetObject("afe.Buttons3"))), ((bool)(resources.GetObject("afe.Buttons4"))), ((bool)(resources.GetObject("afe.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)), ((DevExpress.Utils.SerializableAppearanceObject)(serializableAppearanceObject1)), ((DevExpress.Utils.SerializableAppearanceObject)(serializableAppearanceObject2)), ((DevExpress.Utils.SerializableAppearanceObject)(serializableAppearanceObject3)), ((DevExpress.Utils.SerializableAppearanceObject)(serializableAppearanceObject4)), resources.GetString("afe.Buttons7"), resources.GetObject("afe.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("afe.Buttons9"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("afe.Buttons10"))))});
            this.buttonEditRepo.Name = "afe";
            this.buttonEditRepo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnSearchButtonPressed);
            this.buttonEditRepo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            // 
            // statusBar
            // 
            this.statusBar.ItemLinks.Add(this.statusInfoStatic);
            this.statusBar.ItemLinks.Add(this.fileAssocItem, true);
            this.statusBar.ItemLinks.Add(this.stopItem);
            this.statusBar.ItemLinks.Add(this.zoomEditItem, true);
            this.statusBar.ItemLinks.Add(this.statusRefreshItem);
            this.statusBar.ItemLinks.Add(this.statusSyncItem);
            this.statusBar.ItemLinks.Add(this.progressEdit);
            resources.ApplyResources(this.statusBar, "abi");
            this.statusBar.Name = "abi";
            this.statusBar.Ribbon = this.mainRibbon;
            // 
            // viewSettingsField
            // 
            resources.ApplyResources(this.viewSettingsField, "adx");
            this.viewSettingsField.Name = "adx";
            // 
            // viewStateField
            // 
            resources.ApplyResources(this.viewStateField, "ady");
            this.viewStateField.Name = "ady";
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.mailGroup;
            this.navBar.Controls.Add(this.navGroupContainer);
            this.navBar.Controls.Add(this.explorerContainer);
            this.navBar.Controls.Add(this.favoritesContainer);
            resources.ApplyResources(this.navBar, "abj");
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.mailGroup,
            this.filterEditorGroup,
            this.favoritesGroup2,
            this.favoritesGroup});
            this.navBar.MenuManager = this.mainRibbon;
            this.navBar.Name = "abj";
            this.navBar.NavigationPaneGroupClientHeight = 320;
            this.navBar.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("abj.OptionsNavPane.ExpandedWidth")));
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            this.navBar.NavPaneStateChanged += new System.EventHandler(this.OnSettingsUpdated);
            this.navBar.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.OnNavGroupChanged);
            // 
            // mailGroup
            // 
            resources.ApplyResources(this.mailGroup, "abk");
            this.mailGroup.ControlContainer = this.navGroupContainer;
            this.mailGroup.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.mailGroup.Expanded = true;
            this.mailGroup.GroupClientHeight = 80;
            this.mailGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.mailGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("abk.ImageOptions.LargeImage")));
            this.mailGroup.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("abk.ImageOptions.SmallImage")));
            this.mailGroup.Name = "abk";
            this.mailGroup.ItemChanged += new System.EventHandler(this.HandleFavoritesHidden);
            // 
            // navGroupContainer
            // 
            this.navGroupContainer.Controls.Add(this.favoritesStore);
            resources.ApplyResources(this.navGroupContainer, "abm");
            this.navGroupContainer.Name = "abm";
            // 
            // favoritesStore
            // 
            this.favoritesStore.AllowDrop = true;
            resources.ApplyResources(this.favoritesStore, "abn");
            this.favoritesStore.Name = "abn";
            this.favoritesStore.SelectedFolder = global::App.Resources.StringTable.CachedString46();
            this.favoritesStore.ShowDefaultItem = true;
            this.favoritesStore.MouseHandler += new System.Windows.Forms.MouseEventHandler(this.OnExplorerRightClick);
            this.favoritesStore.Load += new System.EventHandler(this.HandleFolderChoice);
            // 
            // explorerContainer
            // 
            this.explorerContainer.Controls.Add(this.favoritesView);
            this.explorerContainer.Name = "agk";
            resources.ApplyResources(this.explorerContainer, "agk");
            // 
            // favoritesView
            // 
            resources.ApplyResources(this.favoritesView, "agl");
            this.favoritesView.Name = "agl";
            this.favoritesView.Load += new System.EventHandler(this.HandleSearchPanelChoice);
            // 
            // favoritesContainer
            // 
            this.favoritesContainer.Controls.Add(this.explorerPanel);
            this.favoritesContainer.Name = "agu";
            resources.ApplyResources(this.favoritesContainer, "agu");
            // 
            // explorerPanel
            // 
            resources.ApplyResources(this.explorerPanel, "agv");
            this.explorerPanel.Name = "agv";
            // 
            // filterEditorGroup
            // 
            resources.ApplyResources(this.filterEditorGroup, "agt");
            this.filterEditorGroup.ControlContainer = this.favoritesContainer;
            this.filterEditorGroup.GroupClientHeight = 80;
            this.filterEditorGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.filterEditorGroup.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("agt.ImageOptions.SmallImage")));
            this.filterEditorGroup.Name = "agt";
            // 
            // favoritesGroup2
            // 
            resources.ApplyResources(this.favoritesGroup2, "afg");
            this.favoritesGroup2.ControlContainer = this.explorerContainer;
            this.favoritesGroup2.GroupClientHeight = 80;
            this.favoritesGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.favoritesGroup2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("afg.ImageOptions.LargeImage")));
            this.favoritesGroup2.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("afg.ImageOptions.SmallImage")));
            this.favoritesGroup2.Name = "afg";
            this.favoritesGroup2.ItemChanged += new System.EventHandler(this.HandleFavoritesShown);
            // 
            // favoritesGroup
            // 
            resources.ApplyResources(this.favoritesGroup, "aff");
            this.favoritesGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aff.ImageOptions.LargeImage")));
            this.favoritesGroup.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("aff.ImageOptions.SmallImage")));
            this.favoritesGroup.Name = "aff";
            this.favoritesGroup.Visible = false;
            // 
            // navPanel
            // 
            this.navPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navPanel.Controls.Add(this.backstageView);
            resources.ApplyResources(this.navPanel, "abl");
            this.navPanel.Name = "abl";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted);
            // 
            // mailContextMenu
            // 
            this.mailContextMenu.ItemLinks.Add(this.showHeadersItem);
            this.mailContextMenu.ItemLinks.Add(this.showPreviewItem);
            this.mailContextMenu.Name = "abz";
            this.mailContextMenu.Ribbon = this.mainRibbon;
            this.mailContextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnPopupOpening);
            // 
            // folderContextMenu
            // 
            this.folderContextMenu.ItemLinks.Add(this.openMailBarItem);
            this.folderContextMenu.ItemLinks.Add(this.categoryButton, true);
            this.folderContextMenu.ItemLinks.Add(this.mailListMenu);
            this.folderContextMenu.ItemLinks.Add(this.saveMailBarItem, true);
            this.folderContextMenu.ItemLinks.Add(this.junkButton);
            this.folderContextMenu.ItemLinks.Add(this.exportMailItem);
            this.folderContextMenu.ItemLinks.Add(this.replyButton);
            this.folderContextMenu.ItemLinks.Add(this.replyAllButton);
            this.folderContextMenu.ItemLinks.Add(this.forwardButton);
            this.folderContextMenu.ItemLinks.Add(this.propertiesItem, true);
            this.folderContextMenu.Name = "acd";
            this.folderContextMenu.Ribbon = this.mainRibbon;
            // 
            // toolsPopupMenu
            // 
            this.toolsPopupMenu.ItemLinks.Add(this.searchItem);
            this.toolsPopupMenu.ItemLinks.Add(this.selectAllItem);
            this.toolsPopupMenu.ItemLinks.Add(this.mailListItem);
            this.toolsPopupMenu.ItemLinks.Add(this.mailListGroupingItem);
            this.toolsPopupMenu.ItemLinks.Add(this.mailListSearchItem);
            this.toolsPopupMenu.ItemLinks.Add(this.toolsMenuItem, true);
            this.toolsPopupMenu.Name = "adu";
            this.toolsPopupMenu.Ribbon = this.mainRibbon;
            // 
            // sendItem
            // 
            resources.ApplyResources(this.sendItem, "aej");
            this.sendItem.Id = 6;
            this.sendItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aej.ImageOptions.Image")));
            this.sendItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aej.ImageOptions.LargeImage")));
            this.sendItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.sendItem.Name = "aej";
            // 
            // fileOpenButton
            // 
            resources.ApplyResources(this.fileOpenButton, "afy");
            this.fileOpenButton.Name = "afy";
            // 
            // dockManager
            // 
            this.dockManager.Images = this.imagesSmall;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip"});
            // 
            // backstageUpdateItem
            // 
            resources.ApplyResources(this.backstageUpdateItem, "agn");
            this.backstageUpdateItem.Name = "agn";
            // 
            // splitter
            // 
            this.splitter.Cursor = System.Windows.Forms.Cursors.VSplit;
            resources.ApplyResources(this.splitter, "agq");
            this.splitter.Name = "agq";
            this.splitter.TabStop = false;
            // 
            // MainForm2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.navPanel);
            this.Controls.Add(this.navBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainRibbon);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.Name = "r";
            this.Ribbon = this.mainRibbon;
            this.StatusBar = this.statusBar;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleMailDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.HandleMailDragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownInExplorer);
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageView)).EndInit();
            this.backstageView.ResumeLayout(false);
            this.backstageClientExit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportProfileCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navGroupContainer.ResumeLayout(false);
            this.explorerContainer.ResumeLayout(false);
            this.favoritesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navPanel)).EndInit();
            this.navPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mailContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
