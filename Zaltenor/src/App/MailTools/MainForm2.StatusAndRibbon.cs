/*
 * Drives the main window's status bar and ribbon. A temporary status message overrides a
 * persistent one until a timer clears it, and an action caption, image and progress bar follow
 * ActionManager events. The ribbon buttons and galleries are also set up, tagged and enabled here.
 * The constructor builds the ribbon items, the page loader for navigation groups and the zoom
 * controller; Init must run afterwards, because it wires the status events and hands the mail grid
 * view to the controller created in InitializeRibbonItems. Most ribbon, gallery and backstage
 * commands are sent as formatted command strings to whatever content viewerHost currently shows,
 * and the print and caption queries read from that same content.
 */
using Activation;
using App.Explorer;
using App.Resources;
using Dialogs;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraRichEdit;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.MV.Actions;
using Zaltenor.MV.Interfaces;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Windows.Foundation.Metadata;
namespace App.MailTools
{
	internal partial class MainForm2 : RibbonBaseForm, IViewerStatus, IViewer, Zaltenor.Mail.IAppModule, ProductMarker
	{
		/// <summary>
		/// Clears the temporary status text once its interval elapses; InitializeStatus sets the
		/// interval from settings and attaches the tick handler.
		/// </summary>
		private Timer statusTimer = new Timer();

		/// <summary>
		/// Shown in preference to persistentStatusText whenever it is not null or empty, and
		/// restarts statusTimer each time the caption is refreshed with it.
		/// </summary>
		private string temporaryStatusText = StringTable.CachedString46();

		/// <summary>
		/// Fallback caption used once the temporary text has been cleared; only a non-temporary
		/// SetStatusInfoText call changes it.
		/// </summary>
		private string persistentStatusText = StringTable.CachedString46();

		/// <summary>
		/// Items the ribbon customization menu treats as toolbar items; OnCustomizationMenuOpening
		/// keeps its first entry only for links to these.
		/// </summary>
		private List<BarItem> toolbarItems = new List<BarItem>();

		private string searchText = string.Empty;

		private string defaultHint = string.Empty;

		public string StatusActionText
		{
			get
			{
				return statusRefreshItem.Caption;
			}
			set
			{
				// The caption is written only when it differs, so repeated progress events with
				// the same text leave the item untouched.
				if (value != statusRefreshItem.Caption)
				{
					statusRefreshItem.Caption = value;
				}
			}
		}

		public Image StatusActionImage
		{
			get
			{
				return statusRefreshItem.Glyph;
			}
			set
			{
				if (value != statusRefreshItem.Glyph)
				{
					// A non-null image is resized to the panel size before it is stored, so the
					// stored glyph is a resized image rather than the one passed in.
					statusRefreshItem.Glyph = value == null ? null : Activation.ImageHelper.ResizeImage(value, new Size(defaultPanelWidth, defaultPanelHeight));
				}
			}
		}

		public void SetProgressStatus(long total, long step)
		{
			// The bar shows only while work remains. For example, total 10 and step 3 show the bar
			// at 3 of 10, and step 10 or total 0 hide it and bring back the sync item.
			if (total > 0 && step < total)
			{
				statusSyncItem.Visibility = BarItemVisibility.Never;
				progressEdit.Visibility = BarItemVisibility.Always;
				progressRepo.Maximum = (int)total;
				progressEdit.EditValue = step;
			}
			else
			{
				statusSyncItem.Visibility = BarItemVisibility.Always;
				progressEdit.Visibility = BarItemVisibility.Never;
			}
		}

		public void SetStatusInfoText(string text, bool temporary)
		{
			// The timer is stopped first so a pending tick cannot clear a temporary message that
			// was just set; RefreshStatusCaption restarts it if temporary text is showing.
			statusTimer.Stop();
			if (temporary)
			{
				temporaryStatusText = text;
			}
			else
			{
				// Setting persistent text also drops any temporary text, so the new persistent
				// text appears at once instead of after the timer.
				temporaryStatusText = StringTable.CachedString46();
				persistentStatusText = text;
			}
			RefreshStatusCaption();
		}

		public void SetProgressStatus(ProgressStatus status)
		{
			// A null status resets the caption and hides the progress bar by passing zero totals.
			if (status == null)
			{
				StatusActionText = StringTable.CachedString46();
				SetProgressStatus(0L, 0L);
				return;
			}
			StatusActionText = status.Text;
			SetProgressStatus(status.Total, status.Step);
		}

		public void SetActionStatus(Zaltenor.Toys.Action action)
		{
			// A missing action, or one that has not started, clears the text and image and hides
			// the progress bar.
			if (action == null || !action.Started)
			{
				StatusActionText = StringTable.CachedString46();
				StatusActionImage = null;
				SetProgressStatus(0L, 0L);
				return;
			}
			// The action's own progress text is preferred; the action title is used only when that
			// text is null or empty.
			if (!string.IsNullOrEmpty(action.Progress.Text))
			{
				StatusActionText = action.Progress.Text;
			}
			else
			{
				StatusActionText = action.Title;
			}
			StatusActionImage = action.Image;
			SetProgressStatus(action.Progress.Total, action.Progress.Step);
		}

		/// <summary>
		/// Called from Init rather than the constructor. The timer interval is read from settings
		/// once, so later changes to WaitBeforeInfoClearTimeout do not affect it.
		/// </summary>
		private void InitializeStatus()
		{
			statusTimer.Tick += new EventHandler(OnStatusTimerTick);
			statusTimer.Interval = Zaltenor.MV.AppContext.GetSettings().WaitBeforeInfoClearTimeout;
			progressRepo.ShowTitle = true;
			progressRepo.PercentView = true;
			// These are static ActionManager events, so the handlers stay attached for as long as
			// the manager exists.
			Zaltenor.Toys.ActionManager.EventActionStarted += new EventHandler<ActionEventArgs>(OnActionStarted);
			Zaltenor.Toys.ActionManager.EventActionStoped += new EventHandler<ActionEventArgs>(OnActionStopped);
			Zaltenor.Toys.ActionManager.EventReportProgress += new EventHandler<ActionEventArgs>(OnActionReportProgress);
			StatusActionText = StringTable.CachedString46();
			StatusActionImage = null;
			SetProgressStatus(0L, 0L);
			// Both status levels are set to the same cached text, persistent first, because the
			// persistent call also resets the temporary level.
			SetStatusInfoText(StringTable.CachedString46(), temporary: false);
			SetStatusInfoText(StringTable.CachedString46(), temporary: true);
		}

		/// <summary>
		/// After the interval the temporary text is dropped, and the caption falls back to the
		/// persistent text.
		/// </summary>
		private void OnStatusTimerTick(object sender, EventArgs e)
		{
			statusTimer.Stop();
			temporaryStatusText = StringTable.CachedString46();
			RefreshStatusCaption();
		}

		private void RefreshStatusCaption()
		{
			string text;
			// Priority is temporary, then persistent, then the cached default text. Each refresh
			// that shows temporary text starts the timer again.
			if (!string.IsNullOrEmpty(temporaryStatusText))
			{
				text = temporaryStatusText;
				statusTimer.Start();
			}
			else if (!string.IsNullOrEmpty(persistentStatusText))
			{
				text = persistentStatusText;
			}
			else
			{
				text = StringTable.CachedString46();
			}
			// Assigning only on change leaves the caption alone when the chosen text is already
			// shown.
			if (text != statusInfoStatic.Caption)
			{
				statusInfoStatic.Caption = text;
			}
		}

		/// <summary>
		/// Each action event ignores its arguments and re-reads ActionManager.CurrentAction, so the
		/// status shows the current action even when another one raised the event.
		/// </summary>
		private void OnActionReportProgress(object sender, ActionEventArgs e)
		{
			SetActionStatus(ActionManager.CurrentAction);
			Context.Yield();
		}

		private void OnActionStopped(object sender, ActionEventArgs e)
		{
			SetActionStatus(ActionManager.CurrentAction);
		}

		private void OnActionStarted(object sender, ActionEventArgs e)
		{
			SetActionStatus(ActionManager.CurrentAction);
		}

		public IOpenFileFromWindowsHandler FileOpenHandler()
		{
			return null;
		}

		public IOpenFileFromWindowsHandler Outlook => FileOpenHandler();

		public MainForm2()
		{
			// The font is applied before InitializeComponent so the default font is already in
			// place when the designer code creates the controls.
			ApplyAppFont();
			InitializeComponent();
			InitializeExtras();
			favoritesView.OpenPSTWithExplorerTree = Zaltenor.MV.AppContext.GetSettings().OpenPSTWithExplorerTree;
			contextCategory.Text = StringTable.kF();
			SetNavElementTag();
			SkinHelper.InitSkinGallery(viewGallery);
			InitializeRibbonItems();
			// viewerHost must exist before the zoom adapter is built and before any group pages
			// are shown, since both use it.
			viewerHost = new NavGroupPageLoader(mainRibbon, navPanel);
			ZoomHostBase zoomHost = new ZoomHostAdapter(mainRibbon.Manager, viewerHost);
			zoomController = new ZoomMenuController(zoomHost, zoomEditItem);
			viewerHost.ShowGroupPages(navBar.Groups[StringTable.oE()], this);
			AddNavGroupButtons();
			UpdateNavPaneButtons();
			LoadSearchHistory();
			// The localization update handler is attached only at run time, not in the designer.
			if (!base.DesignMode)
			{
				LocalizerContext.EventUpdate += OnLayoutChanged;
			}
		}

		private void InitializeExtras()
		{
		}

		protected override void WndProc(ref Message m)
		{
			// Message 74 is handled here and is not passed on to the base procedure; every other
			// message goes to base.WndProc.
			if (m.Msg == 74)
			{
				Activation.NativeMethods.COPYDATASTRUCT copyData = (Activation.NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Activation.NativeMethods.COPYDATASTRUCT));
				// LParam points to the copy-data structure, and its lpData is read as a
				// null-terminated UTF-16 string.
				string text = Marshal.PtrToStringUni(copyData.lpData);
				OpenFileFromCommandLine(text);
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// The whole received string is treated as one path, not split into several.
		/// </summary>
		public void OpenFileFromCommandLine(string fileList)
		{
			string[] array = new string[1] { fileList };
			MailFileFormat fileTypeByExtension = Zaltenor.Mail.Helper.GetFileTypeByExtension(array[0]);
			// For single MSG or EML files the window is maximized, and TopMost is switched on and
			// off to raise it above other windows without leaving it pinned on top.
			if (fileTypeByExtension == MailFileFormat.MSG || fileTypeByExtension == MailFileFormat.EML)
			{
				WindowState = FormWindowState.Maximized;
				TopMost = true;
				TopMost = false;
			}
			new ActionOpenPaths(array, null)
			{
				OpenFromCommandLine = true,
				OpenFromAnotherApp = true
			}.Run();
		}

		/// <summary>
		/// Any failure while resolving or applying the font is swallowed, which leaves the default
		/// appearance unchanged.
		/// </summary>
		private void ApplyAppFont()
		{
			try
			{
				string text = Zaltenor.MV.AppContext.GetSettings().FontFamilyName;
				// With no font configured, the string-table family is used only if the created
				// Font keeps that name. GDI+ substitutes another family when the requested one is
				// missing, so this tests whether it is installed.
				if (string.IsNullOrEmpty(text) && new Font(StringTable.oe(), AppearanceObject.DefaultFont.Size).Name == StringTable.oe())
				{
					text = StringTable.oe();
				}
				// The font is applied only when the API probe reports the property present and a
				// family name was found.
				if (ApiInformation.IsPropertyPresent(StringTable.oF(), StringTable.of()) && !string.IsNullOrEmpty(text))
				{
					new DXCollectionEditorBase.UISettings();
					Font font = new Font(text, AppearanceObject.DefaultFont.Size);
					base.Appearance.Font = font;
					AppearanceObject.DefaultFont = font;
				}
			}
			catch
			{
			}
		}

		public Form AsForm()
		{
			return this;
		}

		public MailHeader ShownMail
		{
			get
			{
				return currentMail;
			}
			// A null value leaves currentMail unchanged but still passes a null item to the mail
			// list view.
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.AppStarting;
					IMailItem iMailItem = null;
					if (value != null)
					{
						// Mail inside a container file is read through MailReaderManager by source
						// path and entry id, and deleting it is disabled. A standalone mail file
						// is wrapped directly and can be deleted.
						if (Zaltenor.Mail.Helper.IsMailContainer(value.SourceFormat))
						{
							SetItemCaptionAndTip(deleteButton, Zaltenor.MV.Localizer.BarItemLoc_DeleteMail, Zaltenor.MV.Localizer.BarItemLoc_DeleteMailImpossible_Desc);
							deleteButton.Enabled = false;
							iMailItem = new MessageMailItem(MailReaderManager.Instance.ReadMessage(value.SourcePath, value.EntryId), value.SourcePath);
						}
						else
						{
							SetItemCaptionAndTip(deleteButton, Zaltenor.MV.Localizer.BarItemLoc_DeleteMail, Zaltenor.MV.Localizer.BarItemLoc_DeleteMail_Desc);
							deleteButton.Enabled = true;
							iMailItem = new MessageMailItem(value);
						}
						currentMail = value;
					}
					if (GetMailListView() != null)
					{
						GetMailListView().SetCurrentMailItem(iMailItem);
					}
				}
				catch (Exception ex)
				{
					Tracer.TraceException(ex, ErrorLevel.Warning);
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		public SearchForm GetSearchForm()
		{
			// The search form is created on first request and reused after that.
			if (searchForm == null)
			{
				searchForm = new SearchForm(AddSearchTerm);
			}
			return searchForm;
		}

		public IViewerStatus ViewerStatus => this;

		public IMailTable MailList
		{
			get
			{
				// Returns null whenever the current content is not a MailListControl, so callers
				// must handle a missing mail table.
				if (viewerHost.CurrentContent() is MailListControl)
				{
					return (viewerHost.CurrentContent() as MailListControl).GetMailTable();
				}
				return null;
			}
		}

		public MailListControl ActiveMailView()
		{
			if (viewerHost.CurrentContent() is MailListControl)
			{
				return viewerHost.CurrentContent() as MailListControl;
			}
			return null;
		}

		public void SetExplorerFolderPosition(string folder, bool showItem)
		{
			favoritesStore.ShowDefaultItem = showItem;
			favoritesStore.NavigateTo(folder);
		}

		public void RestoreLastFolderPosition()
		{
			favoritesStore.LoadStartFolder();
		}

		/// <summary>
		/// Must run after the constructor, because it uses mailController, which
		/// InitializeRibbonItems creates, and the mail list view's grid.
		/// </summary>
		public void Init()
		{
			PrintDialogRunner.Instance = new SystemPrintDialogRunner();
			GetMailListView().SetPopupMenu(folderContextMenu);
			UpdateWindowTitle();
			InitializeStatus();
			LoadPlainTextState();
			SubscribeEvents();
			SubscribeVisibilityChanged();
			ReloadExportProfiles();
			explorerPanel.BindGridView(GetMailListView().GetGridView());
			mailController.SetGridView(GetMailListView().GetGridView());
		}

		private void UpdateWindowTitle()
		{
			// The title is the cached text plus the current subject. The separator from the string
			// table is added only if that result is non-empty, and the application text always
			// goes last.
			string text = StringTable.CachedString46();
			if (currentMail != null)
			{
				text += currentMail.Subject;
			}
			if (!string.IsNullOrEmpty(text))
			{
				text += StringTable.oG();
			}
			text += StringTable.CachedString128();
			base.Text = text;
		}

		/// <summary>
		/// Adds a menu button for each navigation group except the favorites group, storing the
		/// group in Tag so the click handler can activate it.
		/// </summary>
		private void AddNavGroupButtons()
		{
			foreach (NavBarGroup group in navBar.Groups)
			{
				if (group != favoritesGroup)
				{
					BarButtonItem buttonItem = new BarButtonItem(mainRibbon.Manager, group.Caption);
					buttonItem.Tag = group;
					buttonItem.Glyph = group.SmallImage;
					buttonItem.ItemClick += OnNavGroupButtonClick;
					navigationMenuItem.ItemLinks.Add(buttonItem);
				}
			}
		}

		private void OnNavGroupButtonClick(object sender, ItemClickEventArgs e)
		{
			navBar.ActiveGroup = (NavBarGroup)e.Item.Tag;
		}

		private void InitializeRibbonItems()
		{
			// ConfigureButtonItem attaches a no-op click handler and stores the tag and hint. The
			// DueBucket tags on the search and mail-list buttons are matched later by
			// SetGalleryItemsEnabled.
			ConfigureButtonItem(defaultLayoutItem, StringTable.og(), Strings.Cu());
			ConfigureButtonItem(flipLayoutItem, StringTable.oH(), Strings.az());
			ConfigureCheckItem(showIndicatorItem, StringTable.oh(), Strings.cE());
			ConfigureButtonItem(sendItem, StringTable.oI(), Strings.aC());
			ConfigureButtonItem(replyButton, StringTable.CachedString235(), Strings.CT());
			ConfigureButtonItem(replyAllButton, StringTable.jp(), Strings.Cs());
			ConfigureButtonItem(forwardButton, StringTable.CachedString238(), Strings.Ba());
			ConfigureButtonItem(forwardMenuButton, StringTable.ED(), Strings.Ba());
			ConfigureButtonItem(loadMailItem, StringTable.oi(), Strings.cY());
			ConfigureButtonItem(contextOpenItem, StringTable.oJ(), Strings.k());
			SetItemTag(contextCopyItem, StringTable.CachedString348());
			SetItemTag(contextMoveItem, StringTable.kA());
			SetItemTag(contextPrintItem, StringTable.CachedString341());
			SetItemTag(contextMarkItem, StringTable.kC());
			SetItemTag(contextSelectAllItem, StringTable.kD());
			SetItemTag(contextPropertiesItem, StringTable.oj());
			SetItemTag(contextRefreshItem, StringTable.kE());
			SetItemTag(contextCloseItem, StringTable.oK());
			ConfigureButtonItem(printItem, StringTable.ok(), Strings.bG());
			ConfigureButtonItem(printPreviewItem, StringTable.oL(), Strings.ah());
			ConfigureButtonItem(printMailItem, StringTable.ol(), Strings.ab());
			ConfigureButtonItem(settingsItem, StringTable.oM(), Strings.CR());
			ConfigureButtonItem(addFolderItem, StringTable.om(), Strings.be());
			ConfigureButtonItem(hideFolderItem, StringTable.oN(), Strings.aG());
			ConfigureButtonItem(colorItem, StringTable.on(), Strings.aa());
			ConfigureButtonItem(fontItem, StringTable.oO(), Strings.bK());
			ConfigureButtonItem(columnItem, StringTable.oo(), Strings.aJ());
			ConfigureButtonItem(spinItem, StringTable.oP(), Strings.ac());
			// Tagging these six buttons with distinct DueBucket values lets SetGalleryItemsEnabled
			// press exactly the one that matches the current bucket.
			ConfigureButtonItem(searchItem, DueBucket.A, Strings.ay());
			ConfigureButtonItem(selectAllItem, DueBucket.a, Strings.aZ());
			ConfigureButtonItem(mailListItem, DueBucket.B, Strings.aY());
			ConfigureButtonItem(mailListGroupingItem, DueBucket.b, Strings.aX());
			ConfigureButtonItem(mailListSearchItem, DueBucket.C, Strings.ax());
			ConfigureButtonItem(toolsMenuItem, DueBucket.c, Strings.aw());
			// Fixed indexes assume the zoom gallery's first group has at least four items and the
			// layout gallery's has at least eight; fewer would throw.
			SetGalleryItemInfo(zoomGallery.Gallery.Groups[0].Items[0], StringTable.op(), Strings.r());
			SetGalleryItemInfo(zoomGallery.Gallery.Groups[0].Items[1], StringTable.oQ(), Strings.Q());
			SetGalleryItemInfo(zoomGallery.Gallery.Groups[0].Items[2], StringTable.oq(), Strings.q());
			SetGalleryItemInfo(zoomGallery.Gallery.Groups[0].Items[3], StringTable.oR(), Strings.R());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[0], StringTable.or(), Strings.cj());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[1], StringTable.oS(), Strings.cP());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[2], StringTable.os(), Strings.ci());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[3], StringTable.oT(), Strings.co());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[4], StringTable.ot(), Strings.ck());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[5], StringTable.oU(), Strings.cK());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[6], StringTable.ou(), Strings.cL());
			SetGalleryItemInfo(layoutGallery.Gallery.Groups[0].Items[7], StringTable.oV(), Strings.cJ());
			refreshItem.Hint = Strings.CM();
			navigationMenuItem.Hint = Strings.bD();
			contextSaveItem.Hint = Strings.cD();
			contextRefreshItem.Hint = Strings.cb();
			contextSaveAsItem.Hint = Strings.cB();
			contextDeleteItem.Hint = Strings.ca();
			contextCloseItem.Hint = Strings.CZ();
			contextMoreMenu.Hint = Strings.cA();
			contextPropertiesItem.Hint = Strings.cC();
			contextOpenItem.Hint = Strings.Cz();
			List<BarButtonItem> list = new List<BarButtonItem>();
			list.Add(contextCopyItem);
			list.Add(contextMoveItem);
			list.Add(contextPrintItem);
			list.Add(contextMarkItem);
			list.Add(contextSelectAllItem);
			list.Add(contextRefreshItem);
			// The controller receives these six context buttons; Init later gives it the mail grid
			// view.
			mailController = new FindFilterButtons(list);
			// Only these items keep the first customization-menu entry when the ribbon
			// customization menu opens on them.
			toolbarItems.Add(flipLayoutItem);
			toolbarItems.Add(defaultLayoutItem);
			toolbarItems.Add(showIndicatorItem);
			toolbarItems.Add(navigationMenuItem);
			toolbarItems.Add(viewGallery);
			mainRibbon.Toolbar.ItemLinks.Add(viewGallery);
		}

		private void SetGalleryItemInfo(GalleryItem item, string tag, string hint)
		{
			item.Tag = tag;
			item.Hint = hint;
		}

		internal ZoomMenuController GetZoomController()
		{
			return zoomController;
		}

		internal BarButtonItem GetReplyButton()
		{
			return contextSaveItem;
		}

		internal BarButtonItem GetForwardButton()
		{
			return contextSaveAsItem;
		}

		internal BarButtonItem GetDeleteButton()
		{
			return contextDeleteItem;
		}

		internal BarButtonItem GetMarkButton()
		{
			return contextCloseItem;
		}

		internal InRibbonGallery GetInRibbonGallery()
		{
			return layoutGallery.Gallery;
		}

		internal PopupMenu GetPopupMenu()
		{
			return toolsPopupMenu;
		}

		/// <summary>
		/// Stores only a tag: the hint is empty and the attached click handler does nothing.
		/// </summary>
		private void SetItemTag(BarButtonItem item, object tag)
		{
			ConfigureButtonItem(item, tag, string.Empty);
		}

		private void ConfigureCheckItem(BarCheckItem item, object tag, string hint)
		{
			item.Hint = hint;
			item.Tag = tag;
		}

		private void ConfigureButtonItem(BarButtonItem item, object tag, string hint)
		{
			item.ItemClick += OnEmptyItemClick2;
			item.Hint = hint;
			item.Tag = tag;
		}

		private void SetNavElementTag()
		{
			mailGroup.Tag = new NavGroupInfo(StringTable.dS(), typeof(MailListControl));
		}

		public void RefreshExplorer()
		{
			favoritesStore.Refresh();
		}

		public void RefreshExplorerTree()
		{
			favoritesStore.Refresh();
		}

		internal void SetMailItemsEnabled(bool value)
		{
			sendItem.Enabled = value;
			loadMailItem.Enabled = value;
			refreshItem.Enabled = value;
		}

		/// <summary>
		/// The second argument is not read; enabling depends only on the first argument and the
		/// stored row kind.
		/// </summary>
		internal void SetSelectionItemsEnabled(bool saveExplorerPosition, bool needTryToRestoreExplorerPosition)
		{
			// These buttons are enabled only while the stored row kind is RowKind.A, its
			// default.
			replyButton.Enabled = saveExplorerPosition && settingsStore == RowKind.A;
			replyAllButton.Enabled = saveExplorerPosition && settingsStore == RowKind.A;
			forwardButton.Enabled = saveExplorerPosition && settingsStore == RowKind.A;
			forwardMenuButton.Enabled = saveExplorerPosition && settingsStore == RowKind.A;
		}

		internal void SetPrintItemsEnabled(bool value)
		{
			printMailItem.Enabled = value;
			printPreviewItem.Enabled = value;
			settingsItem.Enabled = value;
		}

		internal void SetViewItemsEnabled(bool enabled)
		{
			colorItem.Enabled = enabled;
			hideFolderItem.Enabled = enabled;
		}

		internal void SetFolderItemsEnabled(bool enabled)
		{
			defaultLayoutItem.Enabled = enabled;
			flipLayoutItem.Enabled = enabled;
		}

		/// <summary>
		/// Every listed button gets the same enabled state, but only a button whose tag equals
		/// mailStatus is pressed. For example, DueBucket.B presses mailListItem and raises the
		/// other five.
		/// </summary>
		internal void SetGalleryItemsEnabled(bool enabled, DueBucket mailStatus)
		{
			List<BarButtonItem> list = new List<BarButtonItem>();
			list.Add(searchItem);
			list.Add(selectAllItem);
			list.Add(mailListItem);
			list.Add(mailListGroupingItem);
			list.Add(mailListSearchItem);
			list.Add(toolsMenuItem);
			foreach (BarButtonItem item in list)
			{
				item.Enabled = enabled;
				item.Down = mailStatus.Equals(item.Tag);
			}
			spinItem.Enabled = enabled;
			columnItem.Enabled = enabled;
		}

		internal void SetSaveItemEnabled(bool enabled)
		{
			zoomEditItem.Enabled = enabled;
		}

		internal void SetMoreDropDown(PopupMenu popupMenu)
		{
			refreshItem.DropDownControl = popupMenu;
		}

		internal void SetOptionsDropDown(PopupMenu popupMenu)
		{
			contextRefreshItem.DropDownControl = popupMenu;
		}

		internal void ShowContextMenu(Point point)
		{
			folderContextMenu.ShowPopup(point);
		}

		/// <summary>
		/// A null count clears the count caption. Either way the form's HTML title is rebuilt from
		/// the folder and status text.
		/// </summary>
		internal void UpdateCountCaption(int? foundCount)
		{
			if (!foundCount.HasValue)
			{
				statusRefreshItem.Caption = string.Empty;
			}
			else
			{
				statusRefreshItem.Caption = string.Format(Strings.BI(), foundCount.Value);
			}
			base.HtmlText = string.Format(StringTable.gF(), GetHtmlFolderText(), GetHtmlStatusText());
		}

		private string GetHtmlFolderText()
		{
			// When the current content has no status text, the plain folder name is used;
			// otherwise the name goes through the string-table format.
			if (string.IsNullOrEmpty(viewerHost.CurrentContent().GetStatusText()))
			{
				return GetCurrentFolderName();
			}
			return string.Format(StringTable.ov(), GetCurrentFolderName());
		}

		private string GetHtmlStatusText()
		{
			if (string.IsNullOrEmpty(viewerHost.CurrentContent().GetStatusText()))
			{
				// Returning null makes string.Format insert an empty string in UpdateCountCaption.
				return null;
			}
			return string.Format(StringTable.oW(), viewerHost.CurrentContent().GetStatusText());
		}

		private void OnNavGroupChanged(object sender, NavBarGroupEventArgs e)
		{
			// GetNodeData in this class always returns null, so the group's pages are shown with
			// null data.
			object obj = GetNodeData((NavGroupInfo)e.Group.Tag);
			viewerHost.ShowGroupPages(e.Group, obj);
		}

		private void OnEmptyItemClick2(object sender, ItemClickEventArgs e)
		{
		}

		private void OnExplorerRightClick(object sender, MouseEventArgs e)
		{
			mailContextMenu.ShowPopup(favoritesStore.PointToScreen(e.Location));
		}

		private void OnPopupOpening(object sender, CancelEventArgs e)
		{
			// The check marks are synced from the shared DataCache flags each time the popup
			// opens, since the toggle handlers write to those same flags.
			showHeadersItem.Checked = DataCache.reloadPending;
			showPreviewItem.Checked = DataCache.autoRefresh;
		}

		private void OnShowFlagToggled(object sender, ItemClickEventArgs e)
		{
			DataCache.reloadPending = showHeadersItem.Checked;
			// The explorer is refreshed after each toggle so the changed flag takes effect at
			// once.
			favoritesStore.Refresh();
		}

		private void OnShowPreviewToggled(object sender, ItemClickEventArgs e)
		{
			DataCache.autoRefresh = showPreviewItem.Checked;
			favoritesStore.Refresh();
		}

		private void OnKeyDownInExplorer(object sender, KeyEventArgs e)
		{
			viewerHost.CurrentContent().HandleFindShortcut(e);
		}

		protected object GetNodeData(NavGroupInfo info)
		{
			return null;
		}

		private void OnSettingsUpdated(object sender, EventArgs e)
		{
			UpdateNavPaneButtons();
		}

		private void OnCheckEditClick(object sender, EventArgs e)
		{
			// The check editor's Tag is formatted into a command string and run by the current
			// content. No null check is made here, unlike in the backstage handler.
			viewerHost.CurrentContent().ExecuteCommand(string.Format(StringTable.Gk(), ((CheckEdit)sender).Tag));
		}

		private void OnBackstageItemClick(object sender, BackstageViewItemEventArgs e)
		{
			if (viewerHost.CurrentContent() != null)
			{
				viewerHost.CurrentContent().ExecuteCommand(string.Format(StringTable.Gk(), e.Item.Tag));
			}
		}

		private void UpdateNavPaneButtons()
		{
			// Each of the two buttons is pressed only while the nav pane is in its matching state.
			fileAssocItem.Down = navBar.OptionsNavPane.NavPaneState == NavPaneState.Expanded;
			stopItem.Down = navBar.OptionsNavPane.NavPaneState == NavPaneState.Collapsed;
		}

		private void OnNavPaneButtonClick(object sender, ItemClickEventArgs e)
		{
			// Makes the button act like a radio button: a click that leaves it pressed expands the
			// pane, and a click that would unpress it presses it again.
			if (fileAssocItem.Down)
			{
				navBar.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
			}
			else
			{
				fileAssocItem.Down = true;
			}
		}

		private void OnNavPaneCollapseClick(object sender, ItemClickEventArgs e)
		{
			// Same radio-like behavior as the expand button, for the collapsed state.
			if (stopItem.Down)
			{
				navBar.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
			}
			else
			{
				stopItem.Down = true;
			}
		}

		private void OnInplaceGalleryShown(object sender, InplaceGalleryEventArgs e)
		{
			// The two export items are added to the popup gallery's drop-down each time it is
			// shown, and the popup is kept in sync with the in-ribbon gallery.
			e.PopupGallery.GalleryDropDown.ItemLinks.Add(exportItem);
			e.PopupGallery.GalleryDropDown.ItemLinks.Add(exportAllItem);
			e.PopupGallery.SynchWithInRibbonGallery = true;
		}

		private void OnGalleryItemClick(object sender, GalleryItemClickEventArgs e)
		{
			// Gallery items carry the tags set in InitializeRibbonItems, which become the command
			// string passed to the current content.
			viewerHost.CurrentContent().ExecuteCommand(string.Format(StringTable.Gk(), e.Item.Tag));
		}

		private void OnBackstageItemSelected(object sender, BackstageViewItemEventArgs e)
		{
		}

		private void OnBackstageMenuUpdate(object sender, EventArgs e)
		{
			// The print tab is enabled when the current content offers either a rich editor or a
			// printable document.
			backstagePrintTab.Enabled = GetRichEditor() != null || GetPrintableDocument() != null;
		}

		public IPrintable GetPrintableDocument()
		{
			return viewerHost.CurrentContent().Printable;
		}

		public IPrintable GetPrintablePreview()
		{
			return viewerHost.CurrentContent().PrintTarget;
		}

		public RichEditControl GetRichEditor()
		{
			return viewerHost.CurrentContent().RichEditor;
		}

		public string GetCurrentFolderName()
		{
			return viewerHost.CurrentContent().GetCaption();
		}

		private void OnCustomizationMenuOpening(object sender, RibbonCustomizationMenuEventArgs e)
		{
			e.CustomizationMenu.InitializeMenu();
			// The first entry of the customization menu is removed unless the menu was opened on
			// one of toolbarItems.
			if (e.Link == null || !toolbarItems.Contains(e.Link.Item))
			{
				e.CustomizationMenu.RemoveLink(e.CustomizationMenu.ItemLinks[0]);
			}
		}
	}
}
