/*
 * Shows a mail list as a DevExpress grid beside a preview pane, with a splitter between them
 * inside a LayoutControl, and reports user actions on the list through events. Rows are bound to
 * mailTable.Data. A change of focused row restarts exploreTimer, and its tick raises mailChosen
 * with the header of that row. Double clicks raise mailDoubleClicked and the Delete key raises
 * mailDelete. A check-box column is unbound and backed by checkedIds; when any ids are checked
 * they take priority over the grid selection in the counting and collecting methods. Grid setup
 * runs on activation, and preview refreshes are ignored while `suspended` is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Activation;
using App.MailTools;
using App.Resources;
using Dialogs;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit.API.Native;
using Zaltenor.Mail;
using Zaltenor.MV.Controls;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using log4net;
using AppContext = Zaltenor.MV.AppContext;
using RichEditDocumentServer = DevExpress.XtraRichEdit.RichEditDocumentServer;

namespace App.Explorer
{
	/// <summary>
	/// View, SourceColumn and IconColumn are used throughout but not declared here; they are
	/// assigned in InitializeComponent and SetupGrid.
	/// </summary>
	internal class MailListControl : IconCellPainter
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(MailListControl));

		/// <summary>
		/// Raised by OnZoomChanged to pass on the preview's zoom factor. The
		/// EventHandler&lt;double&gt; overloads of AddMailChosenHandler and RemoveMailChosenHandler
		/// add and remove its handlers.
		/// </summary>
		private EventHandler<double> zoomChanged;

		/// <summary>
		/// Read only by UpdateStatusText, where ListMode.SearchResults selects the search-results
		/// wording.
		/// </summary>
		private ListMode listMode;

		/// <summary>
		/// The item shown in the preview. SetCurrentMailItem allows only a MessageMailItem or null
		/// here.
		/// </summary>
		private IMailItem currentMailItem;

		private PopupMenu columnPopupMenu;

		private RibbonControl ribbon;

		private ColumnFilterManager filterManager;

		/// <summary>
		/// Focused row handle recorded by SaveSelectionState. SetActive(false) focuses this row
		/// again.
		/// </summary>
		private int savedFocusedRow;

		/// <summary>
		/// Keeps a Shift seen when Delete went down, so the key-up handler still treats the press
		/// as Shift+Delete if Shift was released first. It is reset after every Delete key-up.
		/// </summary>
		private Keys pendingDeleteModifier;

		/// <summary>
		/// Set by OnListLoaded. OnMailTableDataUpdated uses it to choose what to raise when the
		/// table becomes empty.
		/// </summary>
		private bool isLoaded;

		/// <summary>
		/// Row count at the previous data update. A larger new count clears checkedIds.
		/// </summary>
		private int lastCount;

		private EventHandler<MailListChoseArgs> mailChosen;

		private EventHandler<MailListChoseArgs> mailDoubleClicked;

		private EventHandler<MailListDeleteArgs> mailDelete;

		private PopupMenu popupMenu;

		private IContainer components;

		private LayoutControl layoutControl;

		private LayoutControlGroup layoutRoot;

		private MailDisplayForm mailDisplay;

		private LayoutControlItem displayItem;

		private SplitterItem splitterItem;

		private DevExpress.Utils.ImageCollection imageCollection;

		private ImageList imageList;

		public GridControl MailGrid;

		private RepositoryItemCheckEdit checkEdit;

		private LayoutControlItem gridItem;

		/// <summary>
		/// Starts true, so preview refreshes are ignored until the initial focus timer fires or
		/// SetActive(false) runs. SaveSelectionState sets it true again.
		/// </summary>
		private bool suspended = true;

		/// <summary>
		/// Delays the mailChosen event after the focus moves. Its Tag holds the row handle that was
		/// last scheduled.
		/// </summary>
		private readonly Timer exploreTimer = new Timer();

		/// <summary>
		/// The date format is read once, when the control is constructed.
		/// </summary>
		private readonly IMailTable mailTable = new MailTable(AppContext.GetSettings().DateFormat);

		/// <summary>
		/// Ids of checked rows, taken from the first column of each bound DataRowView.
		/// OnCustomUnboundColumnData keeps duplicates out of the list.
		/// </summary>
		private readonly List<int> checkedIds = new List<int>();

		/// <summary>
		/// This overload shares the name of the mail-chosen overloads but subscribes to zoom
		/// changes from the preview.
		/// </summary>
		public void AddMailChosenHandler(EventHandler<double> handler)
		{
			zoomChanged += handler;
		}

		public void RemoveMailChosenHandler(EventHandler<double> handler)
		{
			zoomChanged -= handler;
		}

		internal ListMode GetListMode()
		{
			return listMode;
		}

		internal void SetListMode(ListMode mode)
		{
			listMode = mode;
		}

		public override string GetCaption()
		{
			return Strings.MailListCaption();
		}

		public void AddMailChosenHandler(EventHandler<MailListChoseArgs> handler)
		{
			mailChosen += handler;
		}

		public void RemoveMailChosenHandler(EventHandler<MailListChoseArgs> handler)
		{
			mailChosen -= handler;
		}

		public void AddMailDoubleClickedHandler(EventHandler<MailListChoseArgs> handler)
		{
			mailDoubleClicked += handler;
		}

		public void RemoveMailDoubleClickedHandler(EventHandler<MailListChoseArgs> handler)
		{
			mailDoubleClicked -= handler;
		}

		/// <summary>
		/// The MailListDeleteArgs overload subscribes to delete requests raised by OnGridKeyUp.
		/// </summary>
		public void AddMailChosenHandler(EventHandler<MailListDeleteArgs> handler)
		{
			mailDelete += handler;
		}

		public void RemoveMailChosenHandler(EventHandler<MailListDeleteArgs> handler)
		{
			mailDelete -= handler;
		}

		public MailListControl()
		{
			InitializeComponent();
			// Rotates the designer layout once, so the grid and preview, built side by side, start
			// out stacked.
			layoutControl.Root.RotateLayout();
			// Events are wired only at run time, so the designer never subscribes to settings or
			// data events.
			if (!base.DesignMode)
			{
				_HandleControlDragging(MailGrid);
				MailGrid.KeyDown += OnGridKeyDown;
				MailGrid.KeyUp += OnGridKeyUp;
				StartDragging += OnStartDragging;
				AppContext.SettingsChanged += OnSettingsChanged;
				mailTable.DataUpdated += OnMailTableDataUpdated;
				mailDisplay.ZoomChanged += OnZoomChanged;
			}
		}

		internal override void Initialize()
		{
			// Starts the preview's asynchronous initialization without waiting for it to finish.
			mailDisplay.InitializeAsync();
		}

		private void OnZoomChanged(object sender, double zoom)
		{
			if (zoomChanged != null)
			{
				zoomChanged(this, zoom);
			}
		}

		public void DeactivatePreview()
		{
			mailDisplay.SelectAll();
		}

		public LayoutControl GetLayoutControl()
		{
			return layoutControl;
		}

		public override GridControl GetMailGrid()
		{
			return MailGrid;
		}

		internal override void AttachMenuManager(IDXMenuManager menuManager, object message)
		{
			base.AttachMenuManager(menuManager, message);
			// Stored for GetColumnPopupMenu, which reads ribbon.Manager. The menu manager must
			// therefore be a RibbonControl before that menu is first built.
			ribbon = menuManager as RibbonControl;
			StartInitialFocusTimer();
		}

		/// <summary>
		/// Creates a new one-shot 100 ms timer on each call. Its tick handler stops the timer.
		/// </summary>
		private void StartInitialFocusTimer()
		{
			Timer timer = new Timer
			{
				Interval = 100
			};
			timer.Tick += OnInitialFocusTimerTick;
			timer.Start();
		}

		private void OnInitialFocusTimerTick(object sender, EventArgs e)
		{
			// Lifts the suspension before focusing, so the preview starts reacting to focus
			// changes from here on.
			suspended = false;
			FocusSingleRow(0);
			((Timer)sender).Stop();
		}

		/// <summary>
		/// Focuses the given row and leaves it as the only selected row.
		/// </summary>
		private void FocusSingleRow(int rowHandle)
		{
			View.FocusedRowHandle = rowHandle;
			View.ClearSelection();
			View.SelectRow(rowHandle);
		}

		/// <summary>
		/// Activation builds the filter manager and column menu, passes View to the mail controller
		/// and runs grid setup through OnListLoaded. Deactivation lifts the suspension and returns
		/// focus to the row saved by SaveSelectionState. Both paths end by focusing the grid.
		/// </summary>
		internal override void SetActive(bool active)
		{
			base.SetActive(active);
			if (active)
			{
				filterManager = new ColumnFilterManager(View);
				AttachColumnMenu();
				GetExplorerHost()?.mailController.SetGridView(View);
				OnListLoaded(this, null);
			}
			else
			{
				suspended = false;
				FocusSingleRow(savedFocusedRow);
			}
			MailGrid.Focus();
		}

		internal override void SaveSelectionState()
		{
			suspended = true;
			savedFocusedRow = View.FocusedRowHandle;
		}

		protected override void RefreshAppearance()
		{
			base.RefreshAppearance();
			SkinColors.RecolorImages(imageList, MailGrid.LookAndFeel);
		}

		private void RefreshFlags()
		{
			GetExplorerHost().RefreshExplorer();
		}

		private void UpdateSelectionState(bool hasSelection)
		{
			GetExplorerHost().SetMailItemsEnabled(hasSelection);
		}

		private void UpdateFocusState(bool hasFocus)
		{
			// The second flag is true only when a row is focused and the current item is unread.
			GetExplorerHost().SetSelectionItemsEnabled(hasFocus, hasFocus && GetCurrentMailItem() != null && GetCurrentMailItem().IsUnread);
		}

		private void AttachColumnMenu()
		{
			GetExplorerHost()?.SetMoreDropDown(GetColumnPopupMenu());
		}

		public void ResetPreview()
		{
			mailDisplay.CopySelection();
		}

		internal IMailItem GetCurrentMailItem()
		{
			return currentMailItem;
		}

		/// <summary>
		/// Throws when either the new item or the current item is something other than a
		/// MessageMailItem. The preview is reloaded only when nothing is shown yet, or when the two
		/// items compare unequal as MessageMailItem, so selecting the same item again does no
		/// reload.
		/// </summary>
		internal void SetCurrentMailItem(IMailItem mailItem)
		{
			if ((mailItem != null && !(mailItem is MessageMailItem)) || (currentMailItem != null && currentMailItem as MessageMailItem == null))
			{
				throw new ArgumentException(StringTable.CachedString2060());
			}
			if (currentMailItem == null || !(currentMailItem as MessageMailItem == mailItem as MessageMailItem))
			{
				currentMailItem = mailItem;
				mailDisplay.ShowMailItem(currentMailItem);
			}
		}

		public void RefreshCurrentPreview()
		{
			if (!suspended)
			{
				mailDisplay.ShowMailItem(currentMailItem);
			}
		}

		/// <summary>
		/// A negative focused handle means a group row rather than a mail. In that case the preview
		/// is cleared by passing null.
		/// </summary>
		public void UpdateSelectionPreview()
		{
			if (suspended)
			{
				return;
			}
			if (View.FocusedRowHandle >= 0)
			{
				SetCurrentMailItem(View.GetFocusedRow() as IMailItem);
			}
			else
			{
				List<MailListEntry> list = new List<MailListEntry>();
				GridHelper.CollectChildRows(View, View.FocusedRowHandle, list);
				SetCurrentMailItem(null);
			}
			UpdateFocusState(View.FocusedRowHandle >= 0);
			UpdateSelectionState(HasSelectedRows());
		}

		/// <summary>
		/// Commands are compared against cached strings in turn, and an unmatched command does
		/// nothing. Row handles below zero, which are group rows, are skipped in each loop over the
		/// selection.
		/// </summary>
		protected internal override void ExecuteCommand(string command)
		{
			if (command == StringTable.CachedString1521())
			{
				layoutControl.Root.RotateLayout();
			}
			else if (command == StringTable.CachedString1522())
			{
				layoutControl.Root.FlipLayout();
			}
			else if (command == StringTable.CachedString1524())
			{
				int[] selectedRows = View.GetSelectedRows();
				foreach (int rowHandle in selectedRows)
				{
					if (rowHandle >= 0)
					{
						MailListEntry entry = (MailListEntry)View.GetRow(rowHandle);
						// Primary rows get checked, and any other row becomes Primary, so a second
						// run on the same row also checks it.
						if (entry.GetKind() == RowKind.Primary)
						{
							entry.SetChecked(true);
						}
						else
						{
							entry.SetKind(RowKind.Primary);
						}
					}
				}
				RefreshFlags();
			}
			else if (command == StringTable.CachedString235())
			{
				CreateReplyForSingle();
			}
			else if (command == StringTable.CachedString1019())
			{
				CreateRepliesForSelection();
			}
			else if (command == StringTable.CachedString238())
			{
				CreateForwardForSingle();
			}
			else if (command == StringTable.CachedString1525())
			{
				int[] selectedRows = View.GetSelectedRows();
				foreach (int rowHandle in selectedRows)
				{
					if (rowHandle >= 0)
					{
						((MailListEntry)View.GetRow(rowHandle)).ToggleRecent();
					}
				}
				View.LayoutChanged();
				GetExplorerHost().RefreshExplorerTree();
			}
			else if (command == StringTable.CachedString1526())
			{
				View.Focus();
			}
			else if (command == StringTable.CachedString1527())
			{
				GetExplorerHost().mailController.SyncButtonStates();
			}
			else if (command == StringTable.CachedString1528())
			{
				View.ActiveFilter.Clear();
			}
		}

		/// <summary>
		/// Group rows have negative handles, so a selection made only of group rows counts as
		/// empty.
		/// </summary>
		private bool HasSelectedRows()
		{
			int[] selectedRows = View.GetSelectedRows();
			foreach (int rowHandle in selectedRows)
			{
				if (rowHandle >= 0)
				{
					return true;
				}
			}
			return false;
		}

		private void CreateRepliesForSelection()
		{
			int[] selectedRows = View.GetSelectedRows();
			foreach (int rowHandle in selectedRows)
			{
				CreateReply(rowHandle);
			}
		}

		private void CreateReplyForSingle()
		{
			int[] selectedRows = View.GetSelectedRows();
			// Does nothing unless exactly one row is selected. For example, two selected rows
			// produce no reply.
			if (selectedRows.Length != 1)
			{
				return;
			}
			CreateReply(selectedRows[0]);
		}

		private void CreateReply(int rowHandle)
		{
			if (rowHandle >= 0)
			{
				MailListEntry entry = (MailListEntry)View.GetRow(rowHandle);
				// Only data rows that are neither Primary nor checked get a reply entry.
				if (entry != null && entry.GetKind() != RowKind.Primary && !entry.IsChecked())
				{
					CreateReplyEntry(entry);
				}
			}
		}

		private void CreateReplyEntry(MailListEntry source)
		{
			// Builds a Secondary entry that copies the subject and sender. Its recipients field
			// holds the source recipients HTML with quote marks added.
			MailListEntry entry = new MailListEntry();
			entry.SetKind(RowKind.Secondary);
			entry.SetSubject(source.GetSubject());
			entry.SetSender(source.GetSender());
			entry.SetRecipients(BuildQuotedHtml(source.GetRecipients(), entry.GetSubject(), source.GetReceivedTime()));
			entry.SetValid(true);
		}

		private void CreateForwardForSingle()
		{
			int[] selectedRows = View.GetSelectedRows();
			if (selectedRows.Length != 1)
			{
				return;
			}
			CreateForward(selectedRows[0]);
		}

		private void CreateForward(int rowHandle)
		{
			if (rowHandle >= 0)
			{
				MailListEntry entry = (MailListEntry)View.GetRow(rowHandle);
				if (entry.GetKind() != RowKind.Primary && !entry.IsChecked())
				{
					CreateForwardEntry(entry);
				}
			}
		}

		private void CreateForwardEntry(MailListEntry source)
		{
			MailListEntry entry = new MailListEntry();
			entry.SetKind(RowKind.Secondary);
			entry.SetSender(source.GetSender());
			entry.SetRecipients(BuildForwardHtml(source.GetRecipients(), string.Empty));
		}

		private string BuildQuotedHtml(string html, string subject, DateTime time)
		{
			// The HTML goes through a temporary RichEditDocumentServer that is disposed here, and
			// is exported back as HTML after editing.
			using (RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer())
			{
				richEditDocumentServer.HtmlText = html;
				InsertQuoteHeader(richEditDocumentServer, subject, time);
				return richEditDocumentServer.HtmlText;
			}
		}

		private string BuildForwardHtml(string html, string subject)
		{
			using (RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer())
			{
				richEditDocumentServer.HtmlText = html;
				InsertForwardMarkers(richEditDocumentServer, subject);
				return richEditDocumentServer.HtmlText;
			}
		}

		private void InsertQuoteHeader(RichEditDocumentServer server, string subject, DateTime time)
		{
			// Paragraphs get their quote prefix before the header goes in, so the header line is
			// not prefixed.
			QuoteParagraphs(server);
			Document document = server.Document;
			// Subject and time are passed as format arguments 0 and 1 of the localized header
			// format.
			string text = string.Format(Strings.QuoteHeaderFormat(), subject, time);
			document.InsertText(document.Range.Start, text);
		}

		private void QuoteParagraphs(RichEditDocumentServer server)
		{
			Document document = server.Document;
			TableCollection tables = document.Tables;
			foreach (Paragraph item in document.Paragraphs)
			{
				DocumentRange range = item.Range;
				// Adds the prefix at the start of each paragraph that is outside tables and lists.
				if (tables.GetTableCell(range.Start) == null && !item.IsInList)
				{
					document.InsertText(range.Start, StringTable.CachedString2061());
				}
			}
		}

		private void InsertForwardMarkers(RichEditDocumentServer server, string subject)
		{
			Document document = server.Document;
			// Puts one separator before the content and one after it.
			string text = Strings.QuoteSeparator();
			document.InsertText(document.Range.Start, text);
			document.AppendText(Strings.QuoteSeparator());
		}

		private FindControl GetFindControl()
		{
			// The grid's find panel is one of its child controls. The method returns null while
			// that panel is not shown.
			foreach (Control control in MailGrid.Controls)
			{
				FindControl findControl = control as FindControl;
				if (findControl != null)
				{
					return findControl;
				}
			}
			return null;
		}

		private PopupMenu GetColumnPopupMenu()
		{
			// Built once and then reused. It needs ribbon to be set by AttachMenuManager.
			if (columnPopupMenu == null)
			{
				columnPopupMenu = new ColumnPopupMenu(ribbon.Manager, View, Strings.ColumnMenuCaption(), Strings.ColumnMenuDescription());
			}
			return columnPopupMenu;
		}

		protected internal override void HandleFindShortcut(KeyEventArgs e)
		{
			base.HandleFindShortcut(e);
			// Ctrl+E moves focus into the find box, but only while the find panel exists.
			if (e.KeyData == (Keys.Control | Keys.E))
			{
				GetFindControl()?.FindEdit.Focus();
			}
		}

		/// <summary>
		/// These splitter-position members all read or write the preview's zoom factor.
		/// </summary>
		public void SetSplitterPosition(double position)
		{
			mailDisplay.ApplyZoomFactor(position);
		}

		public override double GetSplitterPosition()
		{
			return mailDisplay.GetZoomFactor();
		}

		public override void ApplySplitterPosition(double value)
		{
			mailDisplay.SetZoomFactor(value);
		}

		public GridView GetGridView()
		{
			return View;
		}

		public IMailTable GetMailTable()
		{
			return mailTable;
		}

		public PopupMenu GetPopupMenu()
		{
			return popupMenu;
		}

		public void SetPopupMenu(PopupMenu menu)
		{
			popupMenu = menu;
		}

		/// <summary>
		/// Checked ids take priority over the selection. With 3 checked rows and 5 selected rows
		/// this returns 3. With nothing checked or selected it counts the focused row, if there is
		/// one.
		/// </summary>
		public int GetSelectedCount()
		{
			if (checkedIds.Count > 0)
			{
				return checkedIds.Count;
			}
			return GetSelectedRowHandles().Count;
		}

		public MailHeader GetFocusedMail()
		{
			return GetMailHeader(GetGridView().FocusedRowHandle);
		}

		public void CollectSelectedMail(ICollection<MailHeader> headers)
		{
			if (checkedIds.Count > 0)
			{
				foreach (int item in checkedIds)
				{
					// An id with no header in the table is skipped, so the result can hold fewer
					// items than GetSelectedCount reports.
					MailHeader infoById = mailTable.GetInfoById(item);
					if (infoById != null)
					{
						headers.Add(infoById);
					}
				}
				return;
			}
			foreach (int item2 in GetSelectedRowHandles())
			{
				object rowCellValue = GetGridView().GetRowCellValue(item2, StringTable.CachedString2062());
				if (rowCellValue != null)
				{
					string text = rowCellValue.ToString();
					// The id cell is read as text and parsed, so a value that is not numeric
					// throws FormatException.
					MailHeader infoById2 = mailTable.GetInfoById(int.Parse(text));
					if (infoById2 != null)
					{
						headers.Add(infoById2);
					}
				}
			}
		}

		public void ClearCheckedMail()
		{
			checkedIds.Clear();
			// Refreshing makes the unbound check column read its values again, so every box now
			// shows unchecked.
			View.RefreshData();
		}

		public void SaveLayoutToFile()
		{
			// Saving runs under GlobalLocker. Any failure is traced and does not reach the caller.
			using (new GlobalLocker())
			{
				try
				{
					string xmlFileName = Path.Combine(AppContext.SettingsPath, AppContext.GetSettings().MailListLayoutSettingsFileName);
					GetGridView().SaveLayoutToXml(xmlFileName);
				}
				catch (Exception ex)
				{
					Tracer.TraceException(ex, true, ErrorLevel.Error);
				}
			}
		}

		/// <summary>
		/// Reapplies the date display format and each column caption for the current language.
		/// Columns not present in the view are skipped.
		/// </summary>
		protected override void _UpdateLocalization()
		{
			base._UpdateLocalization();
			MailGrid.RefreshDataSource();
			GridColumn gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2063());
			if (gridColumn != null)
			{
				gridColumn.DisplayFormat.FormatString = AppContext.GetSettings().DateFormat;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2064());
			if (gridColumn != null)
			{
				gridColumn.DisplayFormat.FormatString = AppContext.GetSettings().DateFormat;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString348());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldSubject;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString347());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldFrom;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString350());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldTo;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString351());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldCC;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString1333());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldBCC;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2063());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldDeliveryTime;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2064());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldSubmitTime;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2020());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldSourceFormat;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2065());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldSourcePath;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2066());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldInternalPath;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2022());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldHasAttachments;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2067());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldSize;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString327());
			if (gridColumn != null)
			{
				gridColumn.Caption = Zaltenor.Mail.Localizer.MailTable_FieldFilename;
			}
		}

		public void UpdateStatusText()
		{
			int num = GetMailTable().Count;
			// A count of zero or less shows "nothing found". Search mode shows the number of
			// results. Any other mode formats the count together with a report-items label.
			if (num <= 0)
			{
				AppContext.GetViewer().ViewerStatus.SetStatusInfoText(Zaltenor.MV.Localizer.Mail_UpdateStatusMessage_Nothing_found, false);
			}
			else if (GetListMode() == ListMode.SearchResults)
			{
				AppContext.GetViewer().ViewerStatus.SetStatusInfoText(string.Format(Zaltenor.MV.Localizer.Mail_UpdateStatusMessage_Displaying__0__search_results, num), false);
			}
			else
			{
				string arg = Zaltenor.MV.Localizer.Form_MailList_ReportItems;
				string text = string.Format(StringTable.CachedString2068(), arg, num);
				AppContext.GetViewer().ViewerStatus.SetStatusInfoText(text, false);
			}
		}

		private bool RestoreLayoutFromFile()
		{
			bool result = false;
			using (new GlobalLocker())
			{
				try
				{
					string xmlFileName = Path.Combine(AppContext.SettingsPath, AppContext.GetSettings().MailListLayoutSettingsFileName);
					// Any failure here, such as a missing or unreadable file, falls back to the
					// default column layout and returns false.
					GetGridView().RestoreLayoutFromXml(xmlFileName);
					result = true;
				}
				catch
				{
					ApplyDefaultColumnLayout();
				}
			}
			return result;
		}

		private MailHeader GetMailHeader(int rowHandle)
		{
			MailHeader result = null;
			// Yields null when the row has no id cell value, for example on a group row.
			object rowCellValue = View.GetRowCellValue(rowHandle, StringTable.CachedString2062());
			if (rowCellValue != null)
			{
				int id = int.Parse(rowCellValue.ToString());
				result = mailTable.GetInfoById(id);
			}
			return result;
		}

		private ICollection<int> GetSelectedRowHandles()
		{
			List<int> list = new List<int>();
			list.AddRange(GetGridView().GetSelectedRows());
			// When nothing is selected, the focused data row counts as the selection.
			if (list.Count == 0 && GetGridView().FocusedRowHandle >= 0)
			{
				list.Add(GetGridView().FocusedRowHandle);
			}
			return list;
		}

		/// <summary>
		/// The check and icon columns get a fixed 25 px. The next five columns take 25, 25, 31, 11
		/// and 8 percent of the client width, which totals 100. At width 1000 they come to 250,
		/// 250, 310, 110 and 80 px, rounded down by integer division. All other columns are hidden.
		/// </summary>
		private void ApplyDefaultColumnLayout()
		{
			SourceColumn.Width = 25;
			SourceColumn.VisibleIndex = 0;
			IconColumn.Width = 25;
			IconColumn.VisibleIndex = 1;
			GridColumn gridColumn = View.Columns.ColumnByFieldName(StringTable.CachedString347());
			gridColumn.Width = 25 * base.ClientSize.Width / 100;
			gridColumn.VisibleIndex = 2;
			GridColumn gridColumn2 = View.Columns.ColumnByFieldName(StringTable.CachedString350());
			gridColumn2.Width = 25 * base.ClientSize.Width / 100;
			gridColumn2.VisibleIndex = 3;
			GridColumn gridColumn3 = View.Columns.ColumnByFieldName(StringTable.CachedString348());
			gridColumn3.Width = 31 * base.ClientSize.Width / 100;
			gridColumn3.VisibleIndex = 4;
			GridColumn gridColumn4 = View.Columns.ColumnByFieldName(StringTable.CachedString2063());
			gridColumn4.Width = 11 * base.ClientSize.Width / 100;
			gridColumn4.VisibleIndex = 5;
			GridColumn gridColumn5 = View.Columns.ColumnByFieldName(StringTable.CachedString2067());
			gridColumn5.Width = 8 * base.ClientSize.Width / 100;
			gridColumn5.VisibleIndex = 6;
			View.Columns.ColumnByFieldName(StringTable.CachedString351()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString1333()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString2064()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString2020()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString2065()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString2066()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString2022()).Visible = false;
			View.Columns.ColumnByFieldName(StringTable.CachedString327()).Visible = false;
		}

		private void SetupGrid()
		{
			MailGrid.BackColor = Color.Black;
			// Binding happens before any columns are added, so the data columns already exist when
			// the unbound columns join them.
			MailGrid.DataSource = mailTable.Data;
			SourceColumn = GetGridView().Columns.AddVisible(StringTable.CachedString2069(), Zaltenor.MV.Localizer.Form_MailList_SelectColumn);
			SourceColumn.Width = 25;
			SourceColumn.MinWidth = 25;
			SourceColumn.MaxWidth = 25;
			SourceColumn.VisibleIndex = 0;
			SourceColumn.ColumnEdit = checkEdit;
			// The values for this column come from OnCustomUnboundColumnData, which reads and
			// writes checkedIds.
			SourceColumn.UnboundType = UnboundColumnType.Boolean;
			SourceColumn.OptionsFilter.AllowFilter = false;
			SourceColumn.OptionsColumn.AllowEdit = true;
			SourceColumn.OptionsColumn.ReadOnly = false;
			SourceColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
			SourceColumn.OptionsColumn.AllowSize = false;
			SourceColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
			SourceColumn.OptionsColumn.ShowCaption = false;
			SourceColumn.OptionsColumn.FixedWidth = true;
			IconColumn = GetGridView().Columns.AddVisible(StringTable.CachedString2070(), Zaltenor.MV.Localizer.Form_MailList_IconColumn);
			IconColumn.Width = 25;
			IconColumn.MinWidth = 25;
			IconColumn.MaxWidth = 25;
			IconColumn.VisibleIndex = 1;
			IconColumn.OptionsFilter.AllowFilter = false;
			IconColumn.OptionsColumn.AllowEdit = false;
			IconColumn.OptionsColumn.ReadOnly = true;
			IconColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
			IconColumn.OptionsColumn.AllowSize = false;
			IconColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
			IconColumn.OptionsColumn.ShowCaption = false;
			IconColumn.OptionsColumn.FixedWidth = true;
			GridColumn gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2067());
			if (gridColumn != null)
			{
				gridColumn.DisplayFormat.FormatType = FormatType.Numeric;
				gridColumn.DisplayFormat.Format = new CurrencyFormatter();
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2063());
			if (gridColumn != null)
			{
				gridColumn.DisplayFormat.Format = System.Threading.Thread.CurrentThread.CurrentUICulture;
				gridColumn.DisplayFormat.FormatType = FormatType.DateTime;
				gridColumn.DisplayFormat.FormatString = AppContext.GetSettings().DateFormat;
			}
			gridColumn = GetGridView().Columns.ColumnByFieldName(StringTable.CachedString2064());
			if (gridColumn != null)
			{
				gridColumn.DisplayFormat.FormatType = FormatType.DateTime;
				gridColumn.DisplayFormat.FormatString = AppContext.GetSettings().DateFormat;
			}
			GetGridView().Click += OnGridClick;
			GetGridView().CustomDrawCell += DrawCell;
			GetGridView().CustomUnboundColumnData += OnCustomUnboundColumnData;
			UpdateExploreInterval();
			exploreTimer.Tick += OnExploreTimerTick;
			GetGridView().RowCellDefaultAlignment += OnRowCellDefaultAlignment;
			// The saved column layout is restored after both unbound columns exist, so it can
			// place and size them. The splitter arrangement is restored next from application
			// settings.
			RestoreLayoutFromFile();
			RestoreLayoutSettings();
			GridColumn gridColumn2 = View.Columns.ColumnByFieldName(StringTable.CachedString2071());
			gridColumn2.Visible = false;
			// The hidden column is also removed from the customization form, so users cannot show
			// it again from there.
			gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
		}

		/// <summary>
		/// An empty Tag counts as -1. The timer restarts only when the focused handle differs from
		/// the one last scheduled, so repeated calls for the same row do not push the event back or
		/// raise it again.
		/// </summary>
		private void RestartExploreTimer()
		{
			int num = -1;
			if (exploreTimer.Tag != null)
			{
				num = (int)exploreTimer.Tag;
			}
			if (num != GetGridView().FocusedRowHandle)
			{
				exploreTimer.Tag = GetGridView().FocusedRowHandle;
				exploreTimer.Stop();
				exploreTimer.Start();
			}
		}

		private void UpdateExploreInterval()
		{
			if (AppContext.GetSettings().WaitBeforeExploreTimeout > 0)
			{
				exploreTimer.Interval = AppContext.GetSettings().WaitBeforeExploreTimeout;
			}
			else
			{
				// Windows Forms timers reject intervals below 1 ms, so a timeout of zero or less
				// maps to 1 ms.
				exploreTimer.Interval = 1;
			}
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && e.Shift)
			{
				pendingDeleteModifier = Keys.Shift;
			}
		}

		private void OnGridKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				MailListDeleteArgs mailListDeleteArgs = null;
				MailHeader focusedMail = GetFocusedMail();
				// Shift+Delete, held now or seen at key-down, sends false in the args, and a plain
				// Delete sends true. Other modifiers, such as Ctrl+Delete, raise nothing and leave
				// the key unhandled. The event is raised only when a mail is focused.
				if (e.Modifiers == Keys.Shift || pendingDeleteModifier == Keys.Shift)
				{
					e.Handled = true;
					mailListDeleteArgs = new MailListDeleteArgs(focusedMail, false);
				}
				else if (e.Modifiers == Keys.None)
				{
					e.Handled = true;
					mailListDeleteArgs = new MailListDeleteArgs(focusedMail, true);
				}
				if (mailListDeleteArgs != null && mailDelete != null && focusedMail != null)
				{
					mailDelete(this, mailListDeleteArgs);
				}
				pendingDeleteModifier = Keys.None;
			}
		}

		public void ShowPrintPreview()
		{
			// Printing covers only the selected rows, fitted to the page width. If the printing
			// library is not available an error box is shown instead.
			GridControl gridControl = MailGrid;
			(gridControl.MainView as GridView).OptionsPrint.PrintSelectedRowsOnly = true;
			(gridControl.MainView as GridView).OptionsPrint.AutoWidth = true;
			if (!gridControl.IsPrintingAvailable)
			{
				NotifyBox.ShowError(Zaltenor.MV.Localizer.Mail_ShowGridPrintPreview_The__DevExpress_XtraPrinting__library_is_not_found, Zaltenor.MV.Localizer.Mail_ShowGridPrintPreview_Error);
			}
			else
			{
				gridControl.ShowPrintPreview();
			}
		}

		public void PrintGrid()
		{
			GridControl gridControl = MailGrid;
			(gridControl.MainView as GridView).OptionsPrint.PrintSelectedRowsOnly = true;
			(gridControl.MainView as GridView).OptionsPrint.AutoWidth = true;
			if (!gridControl.IsPrintingAvailable)
			{
				NotifyBox.ShowError(Zaltenor.MV.Localizer.Mail_ShowGridPrintPreview_The__DevExpress_XtraPrinting__library_is_not_found, Zaltenor.MV.Localizer.Mail_ShowGridPrintPreview_Error);
			}
			else
			{
				gridControl.PrintDialog();
			}
		}

		internal void SelectAllRows()
		{
			GetGridView().SelectAll();
			RestartExploreTimer();
		}

		private void OnGridProcessKey(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				e.Handled = true;
				SelectAllRows();
			}
			// Ctrl+C is swallowed unless copy-paste of emails is enabled in the settings.
			if (!AppContext.GetSettings().CopyPasteEmails && e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
			{
				e.Handled = true;
			}
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			UpdateExploreInterval();
		}

		private void OnListLoaded(object sender, EventArgs e)
		{
			isLoaded = true;
			if (!base.DesignMode)
			{
				// Runs on every activation through SetActive(true), but only at run time.
				SetupGrid();
			}
		}

		private void OnGridClick(object sender, EventArgs e)
		{
			Point point = MailGrid.PointToClient(Control.MousePosition);
			GridHitInfo gridHitInfo = GetGridView().CalcHitInfo(point);
			// A click on a cell with no modifier keys makes that row the only selection and
			// schedules mailChosen.
			if (gridHitInfo != null && gridHitInfo.InRowCell && Control.ModifierKeys == Keys.None)
			{
				GetGridView().ClearSelection();
				GetGridView().SelectRow(gridHitInfo.RowHandle);
				RestartExploreTimer();
			}
			// A click in the check column applies the inverse of the clicked row's value to every
			// selected row, provided the clicked row is part of the selection; otherwise only the
			// clicked row changes. For example, if the clicked row is unchecked and two other
			// selected rows are checked, all three end up checked.
			if (gridHitInfo != null && gridHitInfo.InRowCell && gridHitInfo.Column == SourceColumn)
			{
				List<int> list = new List<int>();
				list.AddRange(GetGridView().GetSelectedRows());
				if (!list.Contains(gridHitInfo.RowHandle))
				{
					list.Clear();
					list.Add(gridHitInfo.RowHandle);
				}
				object rowCellValue = GetGridView().GetRowCellValue(gridHitInfo.RowHandle, gridHitInfo.Column);
				if (rowCellValue != null)
				{
					// BeginUpdate and EndUpdate batch the changes into a single redraw.
					GetGridView().BeginUpdate();
					bool flag = (bool)rowCellValue;
					foreach (int item in list)
					{
						GetGridView().SetRowCellValue(item, gridHitInfo.Column, !flag);
						GetGridView().InvalidateRowCell(gridHitInfo.RowHandle, gridHitInfo.Column);
					}
					GetGridView().EndUpdate();
				}
			}
		}

		private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Handles only the check column and rows that map to a real list-source index.
			if (SourceColumn != e.Column || e.ListSourceRowIndex < 0)
			{
				return;
			}
			int num = (int)(e.Row as DataRowView)[0];
			bool flag = checkedIds.Contains(num);
			if (e.IsGetData)
			{
				e.Value = flag;
				return;
			}
			bool flag2 = (bool)e.Value;
			// A set adds the id only if it is missing and removes it only if it is present, so
			// checkedIds never holds duplicates.
			if (flag2 && !flag)
			{
				checkedIds.Add(num);
			}
			else if (!flag2 && flag)
			{
				checkedIds.Remove(num);
			}
		}

		private void OnRowCellDefaultAlignment(object sender, RowCellAlignmentEventArgs e)
		{
			if (e.Column.FieldName == StringTable.CachedString2063() || e.Column.FieldName == StringTable.CachedString2064())
			{
				// Both date columns are centered.
				e.HorzAlignment = HorzAlignment.Center;
			}
		}

		private void OnExploreTimerTick(object sender, EventArgs e)
		{
			// Stopping first makes each scheduled event fire once. The row is selected again
			// before mailChosen is raised, and only when it has a header and there are handlers.
			exploreTimer.Stop();
			if (exploreTimer.Tag != null)
			{
				int num = (int)exploreTimer.Tag;
				MailHeader mailHeader = GetMailHeader(num);
				if (mailHeader != null && mailChosen != null)
				{
					GetGridView().SelectRow(num);
					mailChosen(this, new MailListChoseArgs(mailHeader));
				}
			}
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RestartExploreTimer();
		}

		private void OnStartDragging(object sender, MouseEventArgs e)
		{
			if (!AppContext.GetSettings().DragAndDropEmails)
			{
				return;
			}
			Point point = MailGrid.PointToClient(e.Location);
			GridHitInfo gridHitInfo = (MailGrid.MainView as GridView).CalcHitInfo(point);
			// Dragging begins only when the setting allows it and the pointer is on a data row,
			// not on the row indicator.
			if (!gridHitInfo.InRow || gridHitInfo.HitTest == GridHitTest.RowIndicator)
			{
				return;
			}
			List<MailHeader> list = new List<MailHeader>();
			CollectSelectedMail(list);
			if (list.Count <= 0)
			{
				return;
			}
			string text = null;
			List<MailHeader> list2 = new List<MailHeader>();
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			foreach (MailHeader item in list)
			{
				// Items whose source path is not a mail container are dragged as they are. Items
				// inside containers are copied out as separate files into one temporary folder,
				// created on first need.
				if (!Helper.IsMailContainer(item.SourcePath))
				{
					list2.Add(item);
					continue;
				}
				if (text == null)
				{
					text = TempFolder.CreateFolder();
				}
				// Repeated file names get a counter: the first copy keeps its name, and later ones
				// pass the base name, counts 1, 2 and so on, and the extension to a format string.
				if (dictionary.ContainsKey(item.FileNameForSaving))
				{
					dictionary[item.FileNameForSaving] += 1;
				}
				else
				{
					dictionary.Add(item.FileNameForSaving, 0);
				}
				int num2 = dictionary[item.FileNameForSaving];
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item.FileNameForSaving);
				string extension = Path.GetExtension(item.FileNameForSaving);
				string text2 = ((num2 > 0) ? string.Format(StringTable.CachedString2072(), fileNameWithoutExtension, num2, extension) : item.FileNameForSaving);
				string fileName = Path.Combine(text, text2);
				MessageMailItem messageMailItem = new MessageMailItem(item);
				messageMailItem.CopyTo(fileName);
				List<MailHeader> collection = new List<MailHeader>();
				// Each copied file is read back into headers, so the drag carries the standalone
				// files rather than the container entries.
				MailManagerReplacementHelper.CollectHeaders(new string[1] { fileName }, collection);
				list2.AddRange(collection);
			}
			DataObject dataObject = new DataObject();
			DragAndDrop.Generate(dataObject, list2.ToArray());
			// The drop is offered as either a copy or a link.
			DoDragDrop(dataObject, DragDropEffects.Copy | DragDropEffects.Link);
		}

		private void OnMailTableDataUpdated(object sender, EventArgs e)
		{
			int num = GetMailTable().Count;
			// An empty table before loading tries the first header. After loading, the event is
			// raised with null so handlers can clear their view.
			if (num == 0)
			{
				if (!isLoaded)
				{
					MailHeader mailHeader = GetMailTable().FirstOrDefault();
					if (mailHeader != null && mailChosen != null)
					{
						mailChosen(this, new MailListChoseArgs(mailHeader));
					}
				}
				else if (mailChosen != null)
				{
					mailChosen(this, new MailListChoseArgs(null));
				}
			}
			UpdateStatusText();
			// Checked ids are cleared only when the row count grows. A count that goes from 10 to
			// 12 clears them, while 12 to 10 keeps them.
			if (lastCount < num)
			{
				if (checkedIds.Count > 0)
				{
					checkedIds.Clear();
				}
			}
			lastCount = num;
		}

		private void OnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
		{
			// Only row menus are replaced, and only when a menu has been set. The event point is
			// converted to screen coordinates by this control.
			if (e.MenuType == GridMenuType.Row && GetPopupMenu() != null)
			{
				Focus();
				GetPopupMenu().ShowPopup(PointToScreen(e.Point));
			}
		}

		private void OnDragObjectStart(object sender, DragObjectStartEventArgs e)
		{
			// Columns with this name cannot be dragged.
			if (((e.DragObject as GridColumn)?.Name) == StringTable.CachedString2073())
			{
				e.Allow = false;
			}
		}

		private void OnGridDoubleClick(object sender, EventArgs e)
		{
			Point point = MailGrid.PointToClient(Control.MousePosition);
			GridHitInfo gridHitInfo = GetGridView().CalcHitInfo(point);
			// A double click on a cell in any column other than the one with that name raises
			// mailDoubleClicked for the focused mail.
			if (gridHitInfo.InRowCell && gridHitInfo.Column.Name != StringTable.CachedString2073())
			{
				MailHeader mailHeader = GetFocusedMail();
				if (mailDoubleClicked != null && mailHeader != null)
				{
					mailDoubleClicked(this, new MailListChoseArgs(mailHeader));
				}
			}
		}

		/// <summary>
		/// Both layout changes are saved to application settings right away.
		/// </summary>
		public void RotateAndSaveLayout()
		{
			layoutControl.Root.RotateLayout();
			SaveLayoutSettings();
		}

		public void FlipAndSaveLayout()
		{
			layoutControl.Root.FlipLayout();
			SaveLayoutSettings();
		}

		private void SaveLayoutSettings()
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				layoutControl.SaveLayoutToStream(memoryStream);
				byte[] inArray = memoryStream.ToArray();
				// The layout stream is stored in the settings as a Base64 string and saved
				// immediately.
				Zaltenor.MV.Properties.Settings.Default.Layout = Convert.ToBase64String(inArray);
			}
			Zaltenor.MV.Properties.Settings.Default.Save();
		}

		private void RestoreLayoutSettings()
		{
			// Any failure, such as an empty setting, bad Base64 or a layout that cannot be read,
			// is logged, and the current layout is kept.
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					byte[] array = Convert.FromBase64String(Zaltenor.MV.Properties.Settings.Default.Layout);
					memoryStream.Write(array, 0, array.Length);
					memoryStream.Position = 0L;
					layoutControl.RestoreLayoutFromStream(memoryStream);
				}
			}
			catch (Exception ex)
			{
				Log.Error(StringTable.CachedString2074(), ex);
			}
		}

		private void OnCustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			GridView gridView = (GridView)sender;
			if (gridView.IsDataRow(e.RowHandle))
			{
				// The row indicator shows the row's 1-based visible position, so visible index 0
				// displays "1". The image is cleared, and IndicatorWidth is set to 43 in
				// InitializeComponent to leave room for the numbers.
				e.Info.DisplayText = (gridView.GetVisibleIndex(e.RowHandle) + 1).ToString();
				e.Info.ImageIndex = -1;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; the other child controls are handled
			// by the base class.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style construction. BeginInit/EndInit and SuspendLayout/ResumeLayout wrap the
		/// property setup so no control lays itself out in the middle of configuration.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MailListControl));
			GridLevelNode gridLevelNode = new GridLevelNode();
			imageCollection = new DevExpress.Utils.ImageCollection(components);
			layoutControl = new LayoutControl();
			mailDisplay = new MailDisplayForm();
			MailGrid = new GridControl();
			View = new GridView();
			checkEdit = new RepositoryItemCheckEdit();
			layoutRoot = new LayoutControlGroup();
			gridItem = new LayoutControlItem();
			displayItem = new LayoutControlItem();
			splitterItem = new SplitterItem();
			imageList = new ImageList(components);
			((ISupportInitialize)imageCollection).BeginInit();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)MailGrid).BeginInit();
			((ISupportInitialize)View).BeginInit();
			((ISupportInitialize)checkEdit).BeginInit();
			((ISupportInitialize)layoutRoot).BeginInit();
			((ISupportInitialize)gridItem).BeginInit();
			((ISupportInitialize)displayItem).BeginInit();
			((ISupportInitialize)splitterItem).BeginInit();
			SuspendLayout();
			resources.ApplyResources(imageCollection, StringTable.CachedString2075());
			imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringTable.CachedString2076());
			imageCollection.Images.SetKeyName(0, StringTable.CachedString2077());
			imageCollection.Images.SetKeyName(1, StringTable.CachedString2078());
			imageCollection.Images.SetKeyName(2, StringTable.CachedString2079());
			imageCollection.Images.SetKeyName(3, StringTable.CachedString2080());
			imageCollection.Images.SetKeyName(4, StringTable.CachedString2081());
			imageCollection.Images.SetKeyName(5, StringTable.CachedString2082());
			imageCollection.Images.SetKeyName(6, StringTable.CachedString2083());
			resources.ApplyResources(mailDisplay, StringTable.CachedString2084());
			mailDisplay.Name = StringTable.CachedString2084();
			layoutControl.Controls.Add(mailDisplay);
			layoutControl.Controls.Add(MailGrid);
			resources.ApplyResources(layoutControl, StringTable.CachedString2085());
			layoutControl.Name = StringTable.CachedString2085();
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(694, 412, 450, 350);
			layoutControl.Root = layoutRoot;
			resources.ApplyResources(MailGrid, StringTable.CachedString2086());
			gridLevelNode.RelationName = StringTable.CachedString2087();
			MailGrid.LevelTree.Nodes.AddRange(new GridLevelNode[1] { gridLevelNode });
			MailGrid.MainView = View;
			MailGrid.Name = StringTable.CachedString2086();
			MailGrid.RepositoryItems.AddRange(new RepositoryItem[1] { checkEdit });
			MailGrid.ViewCollection.AddRange(new BaseView[1] { View });
			MailGrid.ProcessGridKey += OnGridProcessKey;
			View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			View.GridControl = MailGrid;
			View.Name = StringTable.CachedString2088();
			View.OptionsBehavior.Editable = false;
			View.OptionsDetail.EnableDetailToolTip = true;
			View.OptionsNavigation.EnterMoveNextColumn = true;
			View.OptionsSelection.EnableAppearanceFocusedCell = false;
			View.OptionsSelection.MultiSelect = true;
			View.OptionsView.ShowAutoFilterRow = true;
			View.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
			View.OptionsView.ShowIndicator = true;
			View.PopupMenuShowing += OnPopupMenuShowing;
			View.FocusedRowChanged += OnFocusedRowChanged;
			View.DoubleClick += OnGridDoubleClick;
			View.DragObjectStart += OnDragObjectStart;
			View.IndicatorWidth = 43;
			View.CustomDrawRowIndicator += OnCustomDrawRowIndicator;
			resources.ApplyResources(checkEdit, StringTable.CachedString2089());
			checkEdit.Name = StringTable.CachedString2089();
			resources.ApplyResources(layoutRoot, StringTable.CachedString2090());
			layoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutRoot.GroupBordersVisible = false;
			layoutRoot.Items.AddRange(new BaseLayoutItem[3] { gridItem, displayItem, splitterItem });
			layoutRoot.Location = new Point(0, 0);
			layoutRoot.Name = StringTable.CachedString2091();
			layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			layoutRoot.Size = new Size(1226, 621);
			layoutRoot.TextVisible = false;
			gridItem.Control = MailGrid;
			resources.ApplyResources(gridItem, StringTable.CachedString2092());
			gridItem.Location = new Point(0, 0);
			gridItem.Name = StringTable.CachedString2092();
			gridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			gridItem.Size = new Size(746, 609);
			gridItem.TextSize = new Size(0, 0);
			gridItem.TextToControlDistance = 0;
			gridItem.TextVisible = false;
			displayItem.Control = mailDisplay;
			resources.ApplyResources(displayItem, StringTable.CachedString2093());
			displayItem.Location = new Point(751, 0);
			displayItem.Name = StringTable.CachedString2093();
			displayItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			displayItem.Size = new Size(463, 609);
			displayItem.TextSize = new Size(0, 0);
			displayItem.TextToControlDistance = 0;
			displayItem.TextVisible = false;
			splitterItem.AllowHotTrack = true;
			resources.ApplyResources(splitterItem, StringTable.CachedString2094());
			splitterItem.Location = new Point(746, 0);
			splitterItem.Name = StringTable.CachedString2094();
			splitterItem.Size = new Size(5, 609);
			imageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.CachedString2095());
			imageList.TransparentColor = Color.Transparent;
			imageList.Images.SetKeyName(0, StringTable.CachedString2096());
			imageList.Images.SetKeyName(1, StringTable.CachedString2097());
			imageList.Images.SetKeyName(2, StringTable.CachedString2098());
			imageList.Images.SetKeyName(3, StringTable.CachedString2099());
			resources.ApplyResources(this, StringTable.CachedString1933());
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(layoutControl);
			base.Name = StringTable.CachedString400();
			((ISupportInitialize)imageCollection).EndInit();
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)MailGrid).EndInit();
			((ISupportInitialize)View).EndInit();
			((ISupportInitialize)checkEdit).EndInit();
			((ISupportInitialize)layoutRoot).EndInit();
			((ISupportInitialize)gridItem).EndInit();
			((ISupportInitialize)displayItem).EndInit();
			((ISupportInitialize)splitterItem).EndInit();
			ResumeLayout(false);
		}
	}
}
