/*
 * Applies localized captions and tooltips to the main mail window's ribbon, backstage view and
 * navigation bar, and saves or restores its docking layout. ApplyRibbonLocalization passes each
 * ribbon page, backstage tab, backstage button, page group and bar item a caption and an optional
 * description from the localizer. Small setters do the work: each writes the caption and, only
 * when a description is given, attaches a two-line super tooltip. RefreshNavCaptions re-labels the
 * navigation bar groups and the favorites item, and LoadPlainTextState copies one setting onto its
 * toggle button. RestoreDockLayout and SaveDockLayout read and write the dock manager's XML inside
 * a GlobalLocker scope, and they trace any failure as a warning instead of throwing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Microsoft.Win32;

using DevExpress;
using DevExpress.Skins;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Ribbon;

using Redemption;

using Zaltenor.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Zaltenor.Export;
using Zaltenor.MailDex.Lib;
using Zaltenor.Mail;
using Zaltenor.MV.Jobs;
using Zaltenor.Toys;
using Zaltenor.MV;
using Zaltenor.MV.Interfaces;
using App.Resources;

namespace App.MailTools
{
    internal partial class MainForm2 : RibbonBaseForm, IViewerStatus, IViewer, IAppModule
    {
        /// <summary>
        /// Declared volatile, so a write made on one thread is seen by reads on other threads
        /// without a lock; the background worker and the UI thread can both reach this form.
        /// </summary>
        volatile bool isClosing;
        Activation.RowKind settingsStore;
        Dialogs.NavGroupPageLoader viewerHost;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can reach this
        /// controller directly.
        /// </summary>
        internal Dialogs.FindFilterButtons mailController;
        Dialogs.ZoomMenuController zoomController;
        IContainer components;
        RibbonControl mainRibbon;
        RibbonPage mailPage;
        RibbonPageGroup mailRespondGroup;
        RibbonStatusBar statusBar;
        NavBarControl navBar;
        NavBarGroup mailGroup;
        PanelControl navPanel;
        NavBarGroupControlContainer navGroupContainer;
        App.Explorer.ExplorerPanel favoritesStore;
        RibbonPage viewPage;
        RibbonGalleryBarItem viewGallery;
        RibbonPageGroup navigationGroup;
        RibbonPageGroup appearanceGroup;
        BarButtonItem defaultLayoutItem;
        BarButtonItem flipLayoutItem;
        BarCheckItem showIndicatorItem;
        RibbonPageGroup viewLayoutGroup;
        RibbonPageGroup viewTableGroup;
        BarCheckItem showPreviewItem;
        BarCheckItem showHeadersItem;
        PopupMenu mailContextMenu;
        BarButtonItem replyButton;
        BarButtonItem forwardButton;
        BarButtonItem replyAllButton;
        PopupMenu folderContextMenu;
        BarSubItem navigationMenuItem;
        RibbonPageCategory contextCategory;
        RibbonPage contextPage;
        RibbonPageGroup contextMailGroup;
        RibbonPageGroup contextViewGroup;
        RibbonPageGroup contextExportGroup;
        BarButtonItem contextOpenItem;
        BarButtonItem contextSaveItem;
        BarButtonItem contextSaveAsItem;
        BarButtonItem contextDeleteItem;
        BarButtonItem contextPropertiesItem;
        BarSubItem contextMoreMenu;
        BarButtonItem contextCopyItem;
        BarButtonItem contextMoveItem;
        BarButtonItem contextPrintItem;
        BarButtonItem contextMarkItem;
        BarButtonItem contextSelectAllItem;
        BarButtonItem contextRefreshItem;
        BarButtonItem contextCloseItem;
        BackstageViewControl backstageView;
        BackstageViewButtonItem backstageExitItem;
        BackstageViewClientControl backstageClientExit;
        BackstageViewTabItem backstageOpenTab;
        BarButtonItem printItem;
        BarButtonItem printPreviewItem;
        BarButtonItem printMailItem;
        BarButtonItem settingsItem;
        RibbonGalleryBarItem zoomGallery;
        BarEditItem zoomEditItem;
        RepositoryItemZoomTrackBar zoomTrackBar;
        BarButtonItem fileAssocItem;
        BarButtonItem stopItem;
        BarButtonItem exportItem;
        BarButtonItem exportAllItem;
        RibbonGalleryBarItem layoutGallery;
        BarButtonItem searchItem;
        BarButtonItem selectAllItem;
        BarButtonItem mailListItem;
        BarButtonItem mailListGroupingItem;
        BarButtonItem mailListSearchItem;
        BarButtonItem toolsMenuItem;
        PopupMenu toolsPopupMenu;
        BackstageViewClientControl backstageHelpClient;
        BackstageViewTabItem backstagePrintTab;
        App.Explorer.AboutPanel viewSettingsField;
        App.Explorer.ExportForm viewStateField;
        BarButtonItem addFolderItem;
        BarButtonItem hideFolderItem;
        BarButtonItem colorItem;
        BarButtonItem fontItem;
        BarButtonItem columnItem;
        BarButtonItem spinItem;
        RepositoryItemSpinEdit spinEditRepo;
        BackgroundWorker backgroundWorker;
        BarButtonItem loadMailItem;
        BarButtonItem refreshItem;
        BarButtonItem sendItem;
        BarButtonItem stopActionItem;
        BarButtonItem propertiesItem;
        BarButtonItem exportAdd2PdfItem;
        BarButtonItem exportMailItem;
        RibbonPage exportPage;
        RibbonPageGroup exportGroup;
        BarEditItem exportProfileEdit;
        RepositoryItemComboBox exportProfileCombo;
        BarButtonItem exportProfileEditItem;
        BarButtonItem exportProfileNewItem;
        BarButtonItem exportProfileDeleteItem;
        BarButtonItem exportProfileCopyItem;
        BarButtonItem exportProfileSaveItem;
        BarButtonItem exportProfileRestoreItem;
        BarButtonItem exportProfileApplyItem;
        BarButtonItem plainTextBodyItem;
        BarButtonItem searchMailItem;
        RibbonPageGroup mailSearchGroup;
        RibbonPageGroup viewTweaksGroup;
        RepositoryItemTextEdit textEditRepo;
        RepositoryItemButtonEdit buttonEditRepo;
        NavBarGroup favoritesGroup;
        NavBarGroup favoritesGroup2;
        RibbonPage helpPage;
        RibbonPageGroup helpGroup;
        RibbonPageGroup registrationGroup;
        RibbonPageGroup optionsPageGroup;
        BarButtonItem contactItem;
        BarButtonItem feedbackItem;
        BarButtonItem websiteItem;
        BarButtonItem manualItem;
        BarButtonItem licenseItem;
        BarButtonItem supportItem;
        BarButtonGroup alignGroup;
        BarButtonGroup sortGroup;
        BarButtonGroup filterGroup;
        BarCheckItem autoHideItem;
        BarButtonItem helpItem;
        BarButtonItem connectItem;
        BarButtonItem aboutItem;
        BarButtonItem registrationItem;
        BarButtonItem buyNowItem;
        BarButtonItem checkUpdatesItem;
        BarButtonItem updateSettingsItem;
        BarButtonItem logItem;
        RibbonPageGroup loggingGroup;
        BarButtonItem openMailItem;
        BarButtonItem moveButton;
        BarButtonItem deleteButton;
        BarButtonItem flagButton;
        RibbonPageGroup mailActionsGroup;
        BackstageViewButtonItem fileOpenButton;
        BarButtonItem openMailBarItem;
        BarButtonItem categoryButton;
        BarButtonItem saveMailBarItem;
        BarButtonItem junkButton;
        BarButtonItem printBarItem;
        BarButtonItem printMailBarItem;
        BarButtonItem printPreviewBarItem;
        BarSubItem mailListMenu;
        BarCheckItem mailListGroupingCheck;
        BarCheckItem mailListSearchCheck;
        ImageCollection imagesSmall;
        ImageCollection imagesLarge;
        DockManager dockManager;
        BarStaticItem statusStatic;
        BarButtonItem statusRefreshItem;
        BarButtonItem statusSyncItem;
        BarEditItem progressEdit;
        RepositoryItemProgressBar progressRepo;
        BarStaticItem statusInfoStatic;
        BarCheckItem logCheckItem;
        NavBarGroupControlContainer explorerContainer;
        Dialogs.FavoritesPanel favoritesView;
        BackstageViewButtonItem backstageSettingsItem;
        BackstageViewButtonItem backstageUpdateItem;
        BackstageViewButtonItem backstageFileAssocItem;
        PictureBox previewBox;
        Splitter splitter;
        BackstageViewButtonItem backstagePrintItem;
        BackstageViewButtonItem backstagePrintPreviewItem;
        BarButtonItem forwardMenuButton;
        NavBarGroup filterEditorGroup;
        NavBarGroupControlContainer favoritesContainer;
        Dialogs.FilterPanel explorerPanel;
        BarEditItem searchEdit;
        RepositoryItemComboBox searchCombo;
        BarButtonItem cancelItem;
        Dialogs.SearchForm searchForm;
        MailHeader currentMail;
        IJob currentJob;
        Zaltenor.Export.ExportProfile exportProfile;
        Zaltenor.Forms.ProgressForm progressForm;

        /// <summary>
        /// Always overwrites the item's caption. A super tooltip is attached only when a
        /// description is given, so a null or empty description leaves any SuperTip the item
        /// already had in place. Because the parameter is the BarItem base type, buttons, check
        /// items, sub-menus and edit items such as searchEdit can all use this setter.
        /// </summary>
        private void SetItemCaptionAndTip(BarItem item, string caption, string description)
        {
            item.Caption = caption;
            // Null and empty descriptions are treated the same way: the caption changes and the
            // tooltip is not touched.
            if (!string.IsNullOrEmpty(description))
            {
                // A new tooltip is built on every call, and the title comes before the body. The
                // caption is repeated as the bold title, so the tooltip reads caption first and
                // description second.
                SuperToolTip superTip = new SuperToolTip();
                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;
                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;
                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                item.SuperTip = superTip;
            }
        }

        /// <summary>
        /// Same steps as SetItemCaptionAndTip, but for a ribbon page group, whose label is its Text
        /// property rather than a Caption. Its body matches SetGroupTextAndTip line for line. Every
        /// call in ApplyRibbonLocalization passes null, so only the group text changes.
        /// </summary>
        void SetGroupCaptionAndTip(RibbonPageGroup group, string caption, string description)
        {
            group.Text = caption;
            if (!string.IsNullOrEmpty(description))
            {
                SuperToolTip superTip = new SuperToolTip();

                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;

                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;

                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                group.SuperTip = superTip;
            }
        }

        /// <summary>
        /// Backstage tab version of the caption-and-tooltip setter. The tooltip is only set when
        /// the description is non-empty, otherwise the tab's existing SuperTip is kept.
        /// </summary>
        void SetBackstageTabCaptionAndTip(BackstageViewTabItem item, string caption, string description)
        {
            item.Caption = caption;
            if (!string.IsNullOrEmpty(description))
            {
                SuperToolTip superTip = new SuperToolTip();
                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;
                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;
                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                item.SuperTip = superTip;
            }
        }

        /// <summary>
        /// Backstage button version of the same pattern: the caption is always written, and the
        /// two-line tooltip only when a description is given.
        /// </summary>
        void SetBackstageButtonCaptionAndTip(BackstageViewButtonItem item, string caption, string description)
        {
            item.Caption = caption;
            if (!string.IsNullOrEmpty(description))
            {
                SuperToolTip superTip = new SuperToolTip();
                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;
                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;
                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                item.SuperTip = superTip;
            }
        }

        /// <summary>
        /// Same effect as SetGroupCaptionAndTip. The group Text is always set, and the
        /// title-plus-body tooltip is set only for a non-empty description.
        /// </summary>
        void SetGroupTextAndTip(RibbonPageGroup group, string caption, string description)
        {
            group.Text = caption;
            if (!string.IsNullOrEmpty(description))
            {
                SuperToolTip superTip = new SuperToolTip();

                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;

                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;

                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                group.SuperTip = superTip;
            }
        }

        /// <summary>
        /// Sets the page text. When a description is given, it writes that description into the
        /// page's KeyTip. Every caller below passes null, so in practice only Text changes and the
        /// KeyTip stays as it was.
        /// </summary>
        void SetPageTextAndKeyTip(RibbonPage page, string caption, string description)
        {
            page.Text = caption;
            if (!string.IsNullOrEmpty(description))
            {
                SuperToolTip superTip = new SuperToolTip();

                ToolTipTitleItem titleItem = new ToolTipTitleItem();
                titleItem.Text = caption;

                ToolTipItem textItem = new ToolTipItem();
                textItem.Text = description;

                superTip.Items.Add(titleItem);
                superTip.Items.Add(textItem);
                page.KeyTip = description;
            }
        }

        /// <summary>
        /// Pushes the current localized strings onto every named ribbon, backstage and menu
        /// element. The method reads each value from the localizer at the moment of the call and
        /// assigns it again, so running it a second time re-applies whatever the localizer returns
        /// then. The fields it touches must already be created, because it dereferences each one
        /// without a null check.
        /// </summary>
        private void ApplyRibbonLocalization()
        {
            // The four top-level ribbon pages get captions only. With a null description,
            // SetPageTextAndKeyTip leaves their KeyTip alone.
            SetPageTextAndKeyTip(this.mailPage,
                Zaltenor.MV.Localizer.BarItemLoc_MenuMail,
                null);

            SetPageTextAndKeyTip(this.exportPage,
                Zaltenor.MV.Localizer.BarItemLoc_MenuExport,
                null);

            SetPageTextAndKeyTip(this.viewPage,
                Zaltenor.MV.Localizer.BarItemLoc_MenuView,
                null);

            SetPageTextAndKeyTip(this.helpPage,
                Zaltenor.MV.Localizer.BarItemLoc_MenuHelp,
                null);

            // Backstage tabs and buttons get both a caption and a description, so each gains a
            // two-line tooltip. The print tab and the print button use the same pair of strings
            // and end up labelled identically.
            SetBackstageTabCaptionAndTip(this.backstageOpenTab,
                Zaltenor.MV.Localizer.BarItemLoc_OpenFile,
                Zaltenor.MV.Localizer.BarItemLoc_OpenFile_Desc);

            SetBackstageTabCaptionAndTip(this.backstagePrintTab,
                Zaltenor.MV.Localizer.BarItemLoc_PrintMail,
                Zaltenor.MV.Localizer.BarItemLoc_PrintMail_Desc);

            SetBackstageButtonCaptionAndTip(this.backstagePrintItem,
                Zaltenor.MV.Localizer.BarItemLoc_PrintMail,
                Zaltenor.MV.Localizer.BarItemLoc_PrintMail_Desc);

            SetBackstageButtonCaptionAndTip(this.backstagePrintPreviewItem,
                Zaltenor.MV.Localizer.BarItemLoc_PrintPreview,
                Zaltenor.MV.Localizer.BarItemLoc_PrintPreview_Desc);

            SetBackstageButtonCaptionAndTip(this.backstageSettingsItem,
                Zaltenor.MV.Localizer.BarItemLoc_SettingsForm,
                Zaltenor.MV.Localizer.BarItemLoc_SettingsForm_Desc);

            SetBackstageButtonCaptionAndTip(this.backstageFileAssocItem,
                Zaltenor.MV.Localizer.BarItemLoc_FileAssoc,
                Zaltenor.MV.Localizer.BarItemLoc_FileAssoc_Desc);

            SetBackstageButtonCaptionAndTip(this.backstageExitItem,
                Zaltenor.MV.Localizer.BarItemLoc_AppExit,
                Zaltenor.MV.Localizer.BarItemLoc_AppExit_Desc);

            // Page group labels are set with a null description, so these groups keep whatever
            // tooltip they had before.
            SetGroupCaptionAndTip(this.mailActionsGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupMailActions,
                null);

            SetGroupCaptionAndTip(this.mailRespondGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupMailRespond,
                null);

            SetGroupCaptionAndTip(this.mailSearchGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupMailSearch,
                null);

            // From here, bar items are labelled through SetItemCaptionAndTip. An item that appears
            // more than once, such as propertiesItem or exportMailItem, simply ends up with the
            // values of its last call.
            SetItemCaptionAndTip(this.propertiesItem,
                Zaltenor.MV.Localizer.BarItemLoc_PropertiesMail,
                Zaltenor.MV.Localizer.BarItemLoc_PropertiesMail_Desc);

            SetItemCaptionAndTip(this.openMailItem,
                Zaltenor.MV.Localizer.BarItemLoc_OpenMail,
                Zaltenor.MV.Localizer.BarItemLoc_OpenMail_Desc);

            SetItemCaptionAndTip(this.moveButton,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMail,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMail_Desc);

            SetItemCaptionAndTip(this.flagButton,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMailAs,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMailAs_Desc);

            SetItemCaptionAndTip(this.deleteButton,
                Zaltenor.MV.Localizer.BarItemLoc_DeleteMail,
                Zaltenor.MV.Localizer.BarItemLoc_DeleteMail_Desc);

            // searchEdit is a BarEditItem, not a button. It is accepted here because the setter
            // takes any BarItem.
            SetItemCaptionAndTip(this.searchEdit,
                Zaltenor.MV.Localizer.BarItemLoc_SearchMail,
                Zaltenor.MV.Localizer.BarItemLoc_SearchMail_Desc);

            SetItemCaptionAndTip(this.replyButton,
                Zaltenor.MV.Localizer.BarItemLoc_MailReply,
                Zaltenor.MV.Localizer.BarItemLoc_MailReply_Desc);

            SetItemCaptionAndTip(this.replyAllButton,
                Zaltenor.MV.Localizer.BarItemLoc_MailReplyAll,
                Zaltenor.MV.Localizer.BarItemLoc_MailReplyAll_Desc);

            SetItemCaptionAndTip(this.forwardButton,
                Zaltenor.MV.Localizer.BarItemLoc_MailForward,
                Zaltenor.MV.Localizer.BarItemLoc_MailForward_Desc);

            SetItemCaptionAndTip(this.forwardMenuButton,
                Zaltenor.MV.Localizer.BarItemLoc_MailEditAndForward,
                Zaltenor.MV.Localizer.BarItemLoc_MailEditAndForward_Desc);

            SetItemCaptionAndTip(this.categoryButton,
                Zaltenor.MV.Localizer.BarItemLoc_SelectAll,
                Zaltenor.MV.Localizer.BarItemLoc_SelectAll_Desc);

            SetItemCaptionAndTip(this.searchMailItem,
                Zaltenor.MV.Localizer.BarItemLoc_SearchMail,
                Zaltenor.MV.Localizer.BarItemLoc_SearchMail_Desc);

            SetItemCaptionAndTip(this.openMailBarItem,
                Zaltenor.MV.Localizer.BarItemLoc_OpenMail,
                Zaltenor.MV.Localizer.BarItemLoc_OpenMail_Desc);

            // mailListMenu is a sub-menu and the two items after it are check items. All three go
            // through the same BarItem setter as the plain buttons.
            SetItemCaptionAndTip(this.mailListMenu,
                Zaltenor.MV.Localizer.BarItemLoc_MailListViewMenu,
                Zaltenor.MV.Localizer.BarItemLoc_MailListViewMenu_Desc);

            SetItemCaptionAndTip(this.mailListGroupingCheck,
                Zaltenor.MV.Localizer.BarItemLoc_MailListGroupingVisible,
                Zaltenor.MV.Localizer.BarItemLoc_MailListGroupingVisible_Desc);

            // The caption here comes from Zaltenor.MV.Localizer but the description from
            // Zaltenor.Mail.Localizer. Changing either string means editing the matching
            // localizer.
            SetItemCaptionAndTip(this.mailListSearchCheck,
                Zaltenor.MV.Localizer.BarItemLoc_MailListSearchVisible,
                Zaltenor.Mail.Localizer.BarItemLoc_MailListSearchVisible_Desc);

            SetItemCaptionAndTip(this.saveMailBarItem,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMail,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMail_Desc);

            SetItemCaptionAndTip(this.junkButton,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMailAs,
                Zaltenor.MV.Localizer.BarItemLoc_SaveMailAs_Desc);

            SetItemCaptionAndTip(this.exportMailItem,
                Zaltenor.MV.Localizer.BarItemLoc_ExportMail,
                Zaltenor.MV.Localizer.BarItemLoc_ExportMail_Desc);

            SetItemCaptionAndTip(this.propertiesItem,
                Zaltenor.MV.Localizer.BarItemLoc_PropertiesMail,
                Zaltenor.MV.Localizer.BarItemLoc_PropertiesMail_Desc);

            SetGroupCaptionAndTip(this.exportGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupExport,
                null);

            SetItemCaptionAndTip(this.exportAdd2PdfItem,
                Zaltenor.MV.Localizer.BarItemLoc_ExportAdd2Pdf,
                Zaltenor.MV.Localizer.BarItemLoc_ExportAdd2Pdf_Desc);

            SetItemCaptionAndTip(this.exportMailItem,
                Zaltenor.MV.Localizer.BarItemLoc_ExportMail,
                Zaltenor.MV.Localizer.BarItemLoc_ExportMail_Desc);

            // For the export profile commands, the same string is passed as both caption and
            // description. The tooltip therefore shows that text twice, once as the title and once
            // as the body.
            SetItemCaptionAndTip(this.exportProfileNewItem,
                Zaltenor.MV.Localizer.ExportProfile_New_ToolTip,
                Zaltenor.MV.Localizer.ExportProfile_New_ToolTip);

            SetItemCaptionAndTip(this.exportProfileEditItem,
                Zaltenor.MV.Localizer.ExportProfile_Edit_ToolTip,
                Zaltenor.MV.Localizer.ExportProfile_Edit_ToolTip);

            SetItemCaptionAndTip(this.exportProfileDeleteItem,
                Zaltenor.MV.Localizer.ExportProfile_Delete_ToolTip,
                Zaltenor.MV.Localizer.ExportProfile_Delete_ToolTip);

            SetItemCaptionAndTip(this.exportProfileRestoreItem,
                Zaltenor.MV.Localizer.ExportProfile_RestoreDefaults,
                Zaltenor.MV.Localizer.ExportProfile_RestoreDefaults);

            // The View page groups receive labels only, in the same way as the Mail page groups
            // above.
            SetGroupCaptionAndTip(this.viewTweaksGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupViewTweaks,
                null);

            SetGroupCaptionAndTip(this.viewLayoutGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupViewLayout,
                null);

            SetGroupCaptionAndTip(this.viewTableGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupViewTable,
                null);

            SetGroupCaptionAndTip(this.navigationGroup,
                Zaltenor.MV.Localizer.BarItemLoc_Navigation,
                null);

            SetGroupCaptionAndTip(this.appearanceGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupViewAppearance,
                null);

            SetItemCaptionAndTip(this.plainTextBodyItem,
                Zaltenor.MV.Localizer.BarItemLoc_PlainTextBody,
                Zaltenor.MV.Localizer.BarItemLoc_PlainTextBody_Desc);

            SetItemCaptionAndTip(this.defaultLayoutItem,
                Zaltenor.MV.Localizer.BarItemLoc_RotateLayout,
                Zaltenor.MV.Localizer.BarItemLoc_RotateLayout_Desc);

            SetItemCaptionAndTip(this.flipLayoutItem,
                Zaltenor.MV.Localizer.BarItemLoc_FlipLayout,
                Zaltenor.MV.Localizer.BarItemLoc_FlipLayout_Desc);

            SetItemCaptionAndTip(this.showIndicatorItem,
                Zaltenor.MV.Localizer.BarItemLoc_ShowRowIndicators,
                Zaltenor.MV.Localizer.BarItemLoc_ShowRowIndicators_Desc);

            // The navigation sub-menu is labelled first. The loop below then renames its
            // individual entries.
            SetItemCaptionAndTip(this.navigationMenuItem,
                Zaltenor.MV.Localizer.BarItemLoc_Navigation,
                Zaltenor.MV.Localizer.BarItemLoc_Navigation_Desc);

            // Captions are written on each link rather than on the linked item, so only this
            // menu's entries change. The navigation bar groups themselves are renamed in
            // RefreshNavCaptions.
            foreach (BarItemLink it in navigationMenuItem.ItemLinks)
            {
                // Tag is compared by reference with the group fields, so a link matches only if
                // its item was tagged with that exact group object. Links tagged with anything
                // else, or with null, keep their current caption.
                if (it.Item.Tag == this.mailGroup)
                    it.Caption = Zaltenor.MV.Localizer.Form_ExplorerTree_Caption;
                else if (it.Item.Tag == this.favoritesGroup2)
                    it.Caption = Zaltenor.MV.Localizer.Form_Favorites_Caption;
            }

            // The Help page groups, including logging and updates, get labels without tooltips.
            SetGroupCaptionAndTip(this.helpGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupHelp,
                null);

            SetGroupCaptionAndTip(this.registrationGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupRegistration,
                null);

            SetGroupCaptionAndTip(this.loggingGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupLogging,
                null);

            SetGroupCaptionAndTip(this.optionsPageGroup,
                Zaltenor.MV.Localizer.BarItemLoc_PageGroupUpdates,
                null);

            // The result of StringTable.CachedString128() is inserted at {0} of the localized
            // description. string.Format throws FormatException if a translation contains a
            // placeholder such as {1}, because only one argument is supplied. The same applies to
            // every formatted description below.
            SetItemCaptionAndTip(this.helpItem,
                Zaltenor.MV.Localizer.BarItemLoc_Help,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_Help_Desc, StringTable.CachedString128()));

            // The caption and the description use the same string, so the tooltip repeats the
            // caption as its body.
            SetItemCaptionAndTip(this.connectItem,
                Zaltenor.MV.Localizer.Form_About_ConnectWithUs,
                Zaltenor.MV.Localizer.Form_About_ConnectWithUs);

            SetItemCaptionAndTip(this.aboutItem,
                Zaltenor.MV.Localizer.BarItemLoc_About,
                Zaltenor.MV.Localizer.BarItemLoc_About_Desc);

            SetItemCaptionAndTip(this.registrationItem,
                Zaltenor.MV.Localizer.BarItemLoc_Registration,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_Registration_Desc, StringTable.CachedString128()));

            SetItemCaptionAndTip(this.buyNowItem,
                Zaltenor.MV.Localizer.BarItemLoc_BuyNow,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_BuyNow_Desc, StringTable.CachedString128()));

            SetItemCaptionAndTip(this.logCheckItem,
                Zaltenor.MV.Localizer.BarItemLoc_StartLogging,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_StartLogging_Desc, StringTable.CachedString128()));

            SetItemCaptionAndTip(this.logItem,
                Zaltenor.MV.Localizer.BarItemLoc_OpenLogFile,
                Zaltenor.MV.Localizer.BarItemLoc_OpenLogFile_Desc);

            SetItemCaptionAndTip(this.checkUpdatesItem,
                Zaltenor.MV.Localizer.BarItemLoc_CheckUpdates,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_CheckUpdates_Desc, StringTable.CachedString128()));

            SetItemCaptionAndTip(this.updateSettingsItem,
                Zaltenor.MV.Localizer.BarItemLoc_UpdateSettings,
                string.Format(Zaltenor.MV.Localizer.BarItemLoc_UpdateSettings_Desc, StringTable.CachedString128()));

            // Last assignment. Nothing in this method depends on call order except that repeated
            // items keep their final values.
            SetItemCaptionAndTip(this.stopActionItem,
                Zaltenor.MV.Localizer.BarItemLoc_StopAction,
                Zaltenor.MV.Localizer.BarItemLoc_StopAction_Desc);
        }

        /// <summary>
        /// Makes the toggle's pressed state match the stored UsePlainTextBody setting. It only
        /// reads the setting and never writes it back.
        /// </summary>
        void LoadPlainTextState()
        {
            plainTextBodyItem.Down = Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody;
        }

        void ReservedHook()
        {
        }

        /// <summary>
        /// Loads the dock panel arrangement from an XML file in the settings folder. It returns
        /// true only if RestoreLayoutFromXml completes without throwing. A missing or unreadable
        /// file is traced and reported as false, never thrown to the caller.
        /// </summary>
        bool RestoreDockLayout()
        {
            // Starts as false and changes only after the restore call returns, so any exception
            // leaves the result false.
            bool restored = false;
            // The GlobalLocker is created before the file is touched and disposed when the block
            // exits, including when an exception is caught inside.
            using(new GlobalLocker())
            {
                try
                {
                    // Path.Combine joins the settings folder and the configured file name. With a
                    // folder of C:\S and a name of dock.xml, the result is C:\S\dock.xml; a name
                    // that is already rooted, such as D:\dock.xml, replaces the folder entirely.
                    dockManager.RestoreLayoutFromXml(Path.Combine(Zaltenor.MV.AppContext.SettingsPath, Zaltenor.MV.AppContext.GetSettings().DockLayoutFileName));
                    restored = true;
                }
                catch(Exception ex)
                {
                    // Passing false and ErrorLevel.Warning to the tracer records the failure at
                    // warning level. Execution then continues to return false.
                    Tracer.TraceException(ex, false, ErrorLevel.Warning);
                }
            }
            return restored;
        }

        /// <summary>
        /// Writes the current dock arrangement to the same path that RestoreDockLayout reads, so a
        /// saved layout can be restored on the next load. Failures are traced as warnings, and the
        /// caller is not told whether the save worked.
        /// </summary>
        void SaveDockLayout()
        {
            using(new GlobalLocker())
            {
                try
                {
                    // The path is rebuilt from the settings at each call. If DockLayoutFileName
                    // changes between a save and a restore, the two calls use different files.
                    dockManager.SaveLayoutToXml(Path.Combine(Zaltenor.MV.AppContext.SettingsPath, Zaltenor.MV.AppContext.GetSettings().DockLayoutFileName));
                }
                catch(Exception ex)
                {
                    Tracer.TraceException(ex, false, ErrorLevel.Warning);
                }
            }
        }

        /// <summary>
        /// Renames the three navigation bar groups and the favorites panel's add-to-favorites item
        /// from the localizer. favoritesStore and its FavoritesItem must exist before this runs,
        /// because both are dereferenced directly.
        /// </summary>
        void RefreshNavCaptions()
        {
            mailGroup.Caption = Zaltenor.MV.Localizer.Form_ExplorerTree_Caption;
            favoritesGroup2.Caption = Zaltenor.MV.Localizer.Form_Favorites_Caption;
            filterEditorGroup.Caption = Zaltenor.MV.Localizer.Form_Filter_Caption;

            // Both the caption and the description of the favorites item are replaced, so its
            // label and help text change together.
            favoritesStore.FavoritesItem.Caption = Zaltenor.MV.Localizer.BarItemLoc_AddFolderToFavorites;
            favoritesStore.FavoritesItem.Description = Zaltenor.MV.Localizer.BarItemLoc_AddFolderToFavorites_Desc;
        }
    }
}
