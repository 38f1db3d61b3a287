/*
 * Shows mail headers from a mail table in a DevExpress grid and turns user actions into events. A
 * focus change restarts a delay timer whose tick raises the chosen-mail event, releasing Delete
 * raises a delete request for the focused mail, a double click raises a double-click event, and a
 * drag copies the selected mails into a drag data object. Selection comes from two places: ids
 * ticked in the unbound check column, which take precedence whenever any exist, and otherwise the
 * grid's own selected rows. The constructor creates the timer and the table and wires handlers,
 * while binding, column setup and layout restore wait until Load calls ConfigureControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;

using Zaltenor.MV;
using Zaltenor.Mail;
using CD = DevExpress.XtraGrid.Columns;
using GV = DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using Zaltenor.MV.Mail;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zaltenor.MV.Controls;
using DevExpress.XtraEditors.Repository;
using Zaltenor.Toys;
using App.MailTools;
using App.Resources;
using AppContext = Zaltenor.MV.AppContext;
using Localizer = Zaltenor.MV.Localizer;


namespace App.Explorer
{
	/// <summary>
	/// Control for viewing mail list. Also supports dragging and contains properties to support those operations.
	/// </summary>
	internal class MailListControl2: IconCellPainter	
	{
		#region ==========  Fields  ==========

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays null in design mode. Its Tag holds the last focused view row handle as a boxed
		/// int, or null before the first focus change.
		/// </summary>
		private Timer m_ExploreDelayTimer = null;
		/// <summary>
		/// Built in the constructor with the settings date format. Its Data is bound to the grid in
		/// ConfigureControl, and every id-to-header lookup goes through its GetInfoById.
		/// </summary>
		private IMailTable m_DataSource = null;
		private DevExpress.XtraGrid.GridControl m_grdMessageList;

		/// <summary>
		/// Holds the table's row count from the previous DataUpdated, not a selection count. It is
		/// compared with the new count to decide whether the ticked ids are cleared.
		/// </summary>
		private int m_NumbOfSelectedBeforeChange = 0;

		private PopupMenu m_ContextMenu = null;
		/// <summary>
		/// Ids ticked in the check column, kept in step by the unbound-data handler with no
		/// duplicates. When the list is non-empty it overrides the grid selection in
		/// GetSelectedCount and CollectSelectedMails.
		/// </summary>
		private List<int> m_lstSelectedIDs = new List<int>();

		/// <summary>
		/// Set to Shift when Shift+Delete is pressed, so the key release still counts as
		/// Shift+Delete even if Shift was let go first. It is reset after every Delete release.
		/// </summary>
		private Keys m_lastDeleteKeys = Keys.None;

		#endregion

		#region ==========  Events  ==========


		/// <summary>
		/// Raised on every call to SelectedMessageChangedLoc, at once and without waiting for the
		/// timer.
		/// </summary>
		private EventHandler m_SelectedMailChangedEvent;
		/// <summary>
		/// Subscribes to the change of current selected mail
		/// </summary>
		public void AddDeleteRequested(EventHandler handler)
		{
			m_SelectedMailChangedEvent += handler;
		}

		/// <summary>
		/// Unsubscribes from the change of current selected mail
		/// </summary>
		public void RemoveDeleteRequested(EventHandler handler)
		{
			m_SelectedMailChangedEvent -= handler;
		}

		/// <summary>
		/// Raised by the timer tick after the explore delay, and by DataTable_DataUpdated with
		/// either the first header or null.
		/// </summary>
		private EventHandler<MailListChoseArgs> m_SelectedMailChanged = null;
		/// <summary>
		/// Subscribes to the choice of a mail after the exploring delay
		/// </summary>
		internal void AddDeleteRequested(EventHandler<MailListChoseArgs> handler)
		{
			m_SelectedMailChanged += handler;
		}

		/// <summary>
		/// Unsubscribes from the choice of a mail after the exploring delay
		/// </summary>
		internal void RemoveDeleteRequested(EventHandler<MailListChoseArgs> handler)
		{
			m_SelectedMailChanged -= handler;
		}

		/// <summary>
		/// Raised only by View_DoubleClick, for a click inside a row cell that has a focused mail.
		/// </summary>
		private EventHandler<MailListChoseArgs> m_DoubleClick = null;
		/// <summary>
		/// Subscribes to double clicks on a message in the MailList
		/// </summary>
		internal void AddMailDoubleClicked(EventHandler<MailListChoseArgs> handler)
		{
			m_DoubleClick += handler;
		}

		/// <summary>
		/// Unsubscribes from double clicks on a message in the MailList
		/// </summary>
		internal void RemoveMailDoubleClicked(EventHandler<MailListChoseArgs> handler)
		{
			m_DoubleClick -= handler;
		}

		/// <summary>
		/// Raised only from GridView_KeyUp, and only when a focused mail exists.
		/// </summary>
		private EventHandler<MailListDeleteArgs> m_Delete = null;
		/// <summary>
		/// Subscribes to the user's attempts to delete mail
		/// </summary>
		internal void AddDeleteRequested(EventHandler<MailListDeleteArgs> handler)
		{
			m_Delete += handler;
		}

		/// <summary>
		/// Unsubscribes from the user's attempts to delete mail
		/// </summary>
		internal void RemoveDeleteRequested(EventHandler<MailListDeleteArgs> handler)
		{
			m_Delete -= handler;
		}

		#endregion

		#region ==========  Constructor and Public  ==========


		/// <summary>
		/// Default constructor.
		/// </summary>
		public MailListControl2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Outside design mode only, so in design mode the timer and the table both stay null.
			if (!DesignMode)
			{
				m_ExploreDelayTimer = new Timer();

				// Init data table
				m_DataSource = new MailTable(AppContext.GetSettings().DateFormat);

				// Enable dragging from control
				_HandleControlDragging(this.m_grdMessageList);
				// Delete handling is split between KeyDown and KeyUp. Ctrl+A comes in separately
				// through ProcessGridKey, which is wired in InitializeComponent.
				this.m_grdMessageList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);
				this.m_grdMessageList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyUp);

				this.StartDragging += new System.Windows.Forms.MouseEventHandler(this.MailList_StartDragging);
				// A settings change only re-applies the timer interval. Existing column date
				// formats are updated in _UpdateLocalization.
				AppContext.SettingsChanged += new EventHandler(AppContext_SettingsChanged);

				// On each data update this handler refreshes the status text, may raise the
				// chosen-mail event and may clear the ticked ids.
				m_DataSource.DataUpdated += new EventHandler(DataTable_DataUpdated);
			}
		}

		/// <summary>
		/// Gets a Grid View control
		/// </summary>
		public GV.GridView GetGridView()
		{
			return View;
		}


		/// <summary>
		/// Gets a data source for a list
		/// </summary>
		public IMailTable GetMailTable()
		{
			return m_DataSource;
		}

		/// <summary>
		/// Gets the context menu of the control. For example when right mouse button is pressed.
		/// </summary>
		public PopupMenu GetContextMenu()
		{
			return m_ContextMenu;
		}

		/// <summary>
		/// Sets the context menu of the control.
		/// </summary>
		public void SetContextMenu(PopupMenu menu)
		{
			m_ContextMenu = menu;
		}

		/// <summary>
		/// Gets the number of selected rows
		/// </summary>
		public int GetSelectedCount()
		{
			// Ticked ids win. With ids {4, 9} ticked, the result is 2 even if other rows are
			// highlighted in the grid.
			if (m_lstSelectedIDs.Count > 0)
			{
				return m_lstSelectedIDs.Count;
			}
			// This falls back to the highlighted rows, or to the focused row alone when nothing is
			// highlighted.
			return GetSelectedRows().Count;
		}

		/// <summary>
		/// The focused email in the list
		/// </summary>
		public MailHeader GetFocusedMail()
		{
			// Returns null when the focused row's id cell is null or GetInfoById finds no header.
			return GetHeaderFromView(this.View.FocusedRowHandle);
		}

		/// <summary>
		/// Appends to the caller's collection without clearing it, and skips ids that have no
		/// header. Ticked ids are used when any exist; otherwise the grid selection is used, with
		/// the focused row as a fallback.
		/// </summary>
		public void CollectSelectedMails(ICollection<MailHeader> headers)
		{
			if (m_lstSelectedIDs.Count > 0)
			{
				foreach (int intSelected in m_lstSelectedIDs)
				{
					MailHeader header = this.m_DataSource.GetInfoById(intSelected);
					if (header != null)
					{
						headers.Add(header);
					}
				}
			}
			else
			{
				foreach (int intRowHandle in this.GetSelectedRows())
				{
					// These are view row handles, so the id cell is read in the view's sorted and
					// filtered order. Int32.Parse throws if the value is not an integer.
					object oID = this.View.GetRowCellValue(intRowHandle, StringTable.CachedString2062());
					if (oID != null)
					{
						string ID = oID.ToString();
						MailHeader header = this.m_DataSource.GetInfoById(Int32.Parse(ID));
						if (header != null)
						{
							headers.Add(header);
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves current state of Grid view into the mail list layout settings file
		/// </summary>
		public void SaveLayout()
		{
			// The global lock serializes this write with RestoreListColumnSettingsFromFile, which
			// reads the same file.
			using (new GlobalLocker())
			{
				try
				{
					string path = Path.Combine(AppContext.SettingsPath, AppContext.GetSettings().MailListLayoutSettingsFileName);
					this.View.SaveLayoutToXml(path);
				}
				catch (Exception ex)
				{
					// Failures are traced and swallowed, so a failed save never reaches the
					// caller.
					Tracer.TraceException(ex, true, ErrorLevel.Error);
				}
			}
		}
		#endregion

		#region ==========  Protected  ==========

		/// <summary>
		/// Updates UI on localization
		/// </summary>
		protected override void _UpdateLocalization()
		{
			base._UpdateLocalization();

			// Refreshing after the base update makes the grid redraw its cells with the new texts.
			m_grdMessageList.RefreshDataSource();

			CD.GridColumn xDateColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2063());
			if (xDateColumn != null)
			{
				xDateColumn.DisplayFormat.FormatString = Zaltenor.MV.AppContext.GetSettings().DateFormat;
			}

			// Both date fields get the settings format here, matching what ConfigureControl set at
			// load time.
			xDateColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2064());
			if (xDateColumn != null)
			{
				xDateColumn.DisplayFormat.FormatString = Zaltenor.MV.AppContext.GetSettings().DateFormat;
			}

			int count = this.GetMailTable().Count;
			// The status text is the localized label, a separator string and the table's row
			// count.
			AppContext.GetViewer().ViewerStatus.SetStatusInfoText(Localizer.Form_MailList_ReportItems + StringTable.CachedString129() + count.ToString(), false);
		}
		#endregion

		#region ==========  Private  ==========
		/// <summary>
		/// Returns true only if the XML layout loaded. Any exception, such as a missing file, falls
		/// back to the default layout and returns false.
		/// </summary>
		private bool RestoreListColumnSettingsFromFile()
		{
			bool retVal = false;
			using (new GlobalLocker())
			{
				// Restore actual layout from file
				try
				{
					string path = Path.Combine(AppContext.SettingsPath, AppContext.GetSettings().MailListLayoutSettingsFileName);
					this.View.RestoreLayoutFromXml(path);
					retVal = true;
				}
				catch
				{
					// Set default grid layout
					SetDefaultGridLayout();
				}
			}
			return retVal;
		}

		/// <summary>
		/// Gets header at selected row
		/// </summary>
		/// <param name="rowHandle">Row index</param>
		/// <returns><see cref="MailHeader"/></returns>
		private MailHeader GetHeaderFromRow(int rowHandle)
		{
			MailHeader selectedHeader = null;
			// Unlike GetHeaderFromView, this treats rowHandle as a data-source row index, so
			// sorting and filtering do not change which row it reads.
			object oID = this.View.GetListSourceRowCellValue(rowHandle, StringTable.CachedString2062());
			if (oID != null)
			{
				int id = Int32.Parse(oID.ToString());
				selectedHeader = this.m_DataSource.GetInfoById(id);
			}
			return selectedHeader;
		}

		/// <summary>
		/// Gets header at view row
		/// </summary>
		/// <param name="rowHandle">Row index in View</param>
		/// <returns><see cref="MailHeader"/></returns>
		private MailHeader GetHeaderFromView(int rowHandle)
		{
			MailHeader selectedHeader = null;
			object oID = this.View.GetRowCellValue(rowHandle, StringTable.CachedString2062());
			if (oID != null)
			{
				int id = Int32.Parse(oID.ToString());
				selectedHeader = this.m_DataSource.GetInfoById(id);
			}
			return selectedHeader;
		}
		/// <summary>
		/// Returns selected rows. If no selected rows, focused row index is returned if it is not negative.
		/// </summary>
		/// <returns>Selected rows list</returns>
		private ICollection<int> GetSelectedRows()
		{
			// Copies the handles so the caller can change the list without touching the view.
			List<int> retVal = new List<int>();
			retVal.AddRange(this.View.GetSelectedRows());

			//Add current index to retVal.
			if (retVal.Count == 0 && this.View.FocusedRowHandle >= 0)
			{
				// Only non-negative handles are added, which leaves out negative handles such as
				// group rows.
				retVal.Add(this.View.FocusedRowHandle);
			}
			return retVal;
		}

		static Size m_SelectColumnSize = new Size(16, 16);

		/// <summary>
		/// Sets default layout of columns in the grid
		/// </summary>
		private void SetDefaultGridLayout()
		{
			// The selection and icon columns get a fixed 25 pixels. The other widths are
			// percentages of the client width using integer division: at 680 pixels, 25% gives
			// 170, 31% gives 210, 11% gives 74 and 8% gives 54.
			this.SourceColumn.Width = 25;
			this.SourceColumn.VisibleIndex = 0;

			this.IconColumn.Width = 25;
			this.IconColumn.VisibleIndex = 1;

			// Only the size field below is null-checked. Every other field looked up here is
			// expected to exist in the bound data.
			CD.GridColumn mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString347()); ;
			mailAttachment.Width = 25 * this.ClientSize.Width / 100;
			mailAttachment.VisibleIndex = 2;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString350()); ;
			mailAttachment.Width = 25 * this.ClientSize.Width / 100;
			mailAttachment.VisibleIndex = 3;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString348());
			mailAttachment.Width = 31 * this.ClientSize.Width / 100;
			mailAttachment.VisibleIndex = 4;

			//Date column
			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2063());
			mailAttachment.Width = 11 * this.ClientSize.Width / 100;
			mailAttachment.VisibleIndex = 5;

			//Size
			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2100());
			if (mailAttachment != null)
			{
				mailAttachment.Width = 8 * this.ClientSize.Width / 100;
				mailAttachment.VisibleIndex = 6;
			}

			//Hide invisible by default
			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString351());
			// The remaining fields stay in the grid but are hidden, so a user can still show them
			// and have that saved in the layout file.
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString1333());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2064());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2020());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2065());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2066());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString2022());
			mailAttachment.Visible = false;

			mailAttachment = this.View.Columns.ColumnByFieldName(StringTable.CachedString327());
			mailAttachment.Visible = false;
		}

		/// <summary>
		/// Configure control
		/// </summary>
		private void ConfigureControl()
		{
			// Binding comes first, because the lookups by field name below depend on the bound
			// columns.
			this.m_grdMessageList.DataSource = this.m_DataSource.Data;

			//Create selection column
			this.SourceColumn = this.View.Columns.AddVisible(StringTable.CachedString2069(), Localizer.Form_MailList_SelectColumn);
			this.SourceColumn.Width = 25;
			this.SourceColumn.MinWidth = 25;
			this.SourceColumn.MaxWidth = 25;
			this.SourceColumn.VisibleIndex = 0;
			this.SourceColumn.ColumnEdit = this.m_repSelect;
			this.SourceColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.SourceColumn.OptionsFilter.AllowFilter = false;
			this.SourceColumn.OptionsColumn.AllowEdit = true;
			this.SourceColumn.OptionsColumn.AllowMove = false;
			this.SourceColumn.OptionsColumn.ReadOnly = false;
			this.SourceColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.SourceColumn.OptionsColumn.AllowSize = false;
			this.SourceColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.SourceColumn.OptionsColumn.ShowCaption = false;
			this.SourceColumn.OptionsColumn.FixedWidth = true;

			//Create icon column
			this.IconColumn = this.View.Columns.AddVisible(StringTable.CachedString2070(), Zaltenor.MV.Localizer.Form_MailList_IconColumn);
			this.IconColumn.Width = 25;
			this.IconColumn.MinWidth = 25;
			this.IconColumn.MaxWidth = 25;
			this.IconColumn.VisibleIndex = 1;
			this.IconColumn.OptionsFilter.AllowFilter = false;
			this.IconColumn.OptionsColumn.AllowEdit = false;
			this.IconColumn.OptionsColumn.ReadOnly = true;
			this.IconColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.IconColumn.OptionsColumn.AllowSize = false;
			this.IconColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.IconColumn.OptionsColumn.ShowCaption = false;
			this.IconColumn.OptionsColumn.FixedWidth = true;

			//Hide column caption
			CD.GridColumn pdfFlagColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2022());
			if (pdfFlagColumn != null)
			{
				pdfFlagColumn.OptionsColumn.ShowCaption = false;
			}

			//Configure size column format
			CD.GridColumn iSizeColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2100());
			if (iSizeColumn != null)
			{
				iSizeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				// The size values are shown as numbers through RoundedDecimalFormatter.
				iSizeColumn.DisplayFormat.Format = new RoundedDecimalFormatter();
			}


			//Configure date and time columns
			CD.GridColumn xDateColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2063());
			// The first date field also uses the current UI culture as its format provider. The
			// second sets only the type and the format string.
			xDateColumn.DisplayFormat.Format = System.Threading.Thread.CurrentThread.CurrentUICulture;
			xDateColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			xDateColumn.DisplayFormat.FormatString = Zaltenor.MV.AppContext.GetSettings().DateFormat;

			xDateColumn = this.View.Columns.ColumnByFieldName(StringTable.CachedString2064());
			xDateColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			xDateColumn.DisplayFormat.FormatString = Zaltenor.MV.AppContext.GetSettings().DateFormat;

			//Attach required events
			this.View.Click += new EventHandler(_MailList_Click);
			this.View.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawCell);
			this.View.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(m_tvwMessageList_CustomUnboundColumnData);

			// The interval is set before Tick is attached. The timer itself first starts in
			// SelectedMessageChangedLoc.
			DelayBeforeMessageExploring();

			//Attach timer event
			this.m_ExploreDelayTimer.Tick += new EventHandler(_ExploreDelayTimer_Tick);

			this.View.RowCellDefaultAlignment += new DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventHandler(m_grdTaskResultView_RowCellDefaultAlignment);


			//Restore columns layout
			RestoreListColumnSettingsFromFile();
		}

		/// <summary>
		/// Set message exploring delay timeout
		/// </summary>
		private void DelayBeforeMessageExploring()
		{
			// The setting is in milliseconds. Zero or a negative value maps to 1, because a
			// Windows Forms Timer rejects an interval below 1.
			if (AppContext.GetSettings().WaitBeforeExploreTimeout > 0)
			{
				this.m_ExploreDelayTimer.Interval = AppContext.GetSettings().WaitBeforeExploreTimeout;
			}
			else
			{
				this.m_ExploreDelayTimer.Interval = 1;
			}
		}

		private void GridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//Prevent assigning handler when holding down key
			if (e.KeyCode == System.Windows.Forms.Keys.Delete && e.Shift)
			{
				// Only Shift+Delete is remembered here. The event itself is decided on key
				// release.
				m_lastDeleteKeys = Keys.Shift;
			}
		}

		private void GridView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				MailListDeleteArgs deletedArgs = null;
				MailHeader mh = this.GetFocusedMail();

				// Shift held at release, or recorded at press, gives args with false. Delete with
				// no modifiers gives args with true. Other combinations such as Ctrl+Delete create
				// no args and leave the key unhandled.
				if (e.Modifiers == Keys.Shift || m_lastDeleteKeys == Keys.Shift)
				{
					e.Handled = true;
					deletedArgs = new MailListDeleteArgs(mh, false);
				}
				else if (e.Modifiers == Keys.None)
				{
					e.Handled = true;
					deletedArgs = new MailListDeleteArgs(mh, true);
				}

				// No event is raised without a focused mail, even though the key was already
				// marked handled.
				if (deletedArgs != null && this.m_Delete != null && mh != null)
				{
					this.m_Delete(this, deletedArgs);
				}

				// Reset on every Delete release, so a recorded Shift cannot carry over to the next
				// press.
				m_lastDeleteKeys = Keys.None;
			}

		}

		/// <summary>
		/// Selects all rows.
		/// </summary>
		internal void SelectAllRows()
		{
			this.View.SelectAll();
			// Notifying after SelectAll restarts the delay for the focused row and raises the
			// immediate selection event.
			SelectedMessageChangedLoc();
		}

		private void MailList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.A)
			{
				// The comparison is exact, so Ctrl+A qualifies but Ctrl+Shift+A does not.
				if (e.Modifiers == Keys.Control)
				{
					e.Handled = true;
					SelectAllRows();
				}
			}
		}
		/// <summary>
		/// App settings changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AppContext_SettingsChanged(object sender, EventArgs e)
		{
			DelayBeforeMessageExploring();
		}

		/// <summary>
		/// Set by Load. DataTable_DataUpdated uses it to tell updates before load from updates
		/// after it.
		/// </summary>
		private bool m_IsMailListLoared = false;
		/// <summary>
		/// Message list loaded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MailListControl2_Load(object sender, System.EventArgs e)
		{
			m_IsMailListLoared = true;

			if (!DesignMode)
			{
				// The flag is set even in design mode, but configuration runs only at run time.
				ConfigureControl();
			}
		}


		/// <summary>
		/// A plain click in a cell replaces the selection with the clicked row. A click in the
		/// check column then toggles the check for every selected row, if the clicked row is among
		/// them, or else only for the clicked row. Because a plain click already narrowed the
		/// selection, a multi-row toggle needs a modifier key held: with Ctrl and rows 2 and 5
		/// selected, clicking the unchecked box on row 5 ticks both.
		/// </summary>
		void _MailList_Click(object sender, System.EventArgs e)
		{

			Point clientPoint = m_grdMessageList.PointToClient(Control.MousePosition);
			GridHitInfo hitInfo = this.View.CalcHitInfo(clientPoint);

			//Check selection
			if (hitInfo != null && hitInfo.InRowCell && Control.ModifierKeys == Keys.None)
			{
				this.View.ClearSelection();
				this.View.SelectRow(hitInfo.RowHandle);
				SelectedMessageChangedLoc();
			}

			//Check selection
			if (hitInfo != null && hitInfo.InRowCell && hitInfo.Column == this.SourceColumn)
			{
				List<int> selectedRows = new List<int>();
				selectedRows.AddRange(this.View.GetSelectedRows());
				if (!selectedRows.Contains(hitInfo.RowHandle))
				{
					selectedRows.Clear();
					selectedRows.Add(hitInfo.RowHandle);
				}

				object selectedValue = this.View.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column);
				if (selectedValue != null)
				{
					this.View.BeginUpdate();
					// Every affected row is set to the negation of the clicked row's value, rather
					// than each row being flipped on its own.
					bool boolValue = (bool)selectedValue;
					foreach (int index in selectedRows)
					{
						// Editing is off for the whole view, so the check column changes here
						// through SetRowCellValue, which reaches the unbound-data handler as a
						// set.
						this.View.SetRowCellValue(index, hitInfo.Column, !boolValue);
						this.View.InvalidateRowCell(hitInfo.RowHandle, hitInfo.Column);
					}
					this.View.EndUpdate();
				}
			}
		}

		private void m_tvwMessageList_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			if (this.SourceColumn == e.Column && e.ListSourceRowIndex >= 0)
			{
				// The id is read from the first column of the DataRowView and cast to int, so the
				// bound table must keep an integer id in column 0.
				int iID = (int)(e.Row as DataRowView)[0];
				bool bChecked = this.m_lstSelectedIDs.Contains(iID);

				if (e.IsGetData)
				{
					e.Value = bChecked;
				}
				else
				{
					bool bValue = (bool)e.Value;
					// Add and Remove run only when the state actually changes, which keeps the id
					// list free of duplicates.
					if (bValue && !bChecked)
					{
						this.m_lstSelectedIDs.Add(iID);
					}
					else if (!bValue && bChecked)
					{
						this.m_lstSelectedIDs.Remove(iID);
					}
				}
			}
		}

		/// <summary>
		/// Center date and time columns.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void m_grdTaskResultView_RowCellDefaultAlignment(object sender, DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventArgs e)
		{
			// Only the two date fields are centered; every other column keeps its default
			// alignment.
			if (e.Column.FieldName == StringTable.CachedString2063() || e.Column.FieldName == StringTable.CachedString2064())
			{

				e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			}
		}

		private void _ExploreDelayTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes every tick a one-shot, until the next focus change starts the
			// timer again.
			this.m_ExploreDelayTimer.Stop();

			if (this.m_ExploreDelayTimer.Tag == null)
			{
				return;
			}

			int delayedRow = (int)this.m_ExploreDelayTimer.Tag;
			// The stored handle is read again at tick time, so the header comes from whatever row
			// holds that handle when the delay ends.
			MailHeader header = GetHeaderFromView(delayedRow);
			if (header != null && this.m_SelectedMailChanged != null)
			{
				//Row after re-selection
				this.View.SelectRow(delayedRow);

				// The row is re-selected without clearing other selected rows, and the event is
				// raised only if a header exists and a subscriber is attached.
				this.m_SelectedMailChanged(this, new MailListChoseArgs(header));
			}
		}

		private void SelectedMessageChangedLoc()
		{
			int handle = this.View.FocusedRowHandle;
			int lastHandle = this.m_ExploreDelayTimer.Tag != null ? (int)this.m_ExploreDelayTimer.Tag : -1;
			// The timer restarts only when the focused handle differs from the stored one. If
			// focus moves 3, 4, 5 within one interval, only row 5 is reported, while repeated
			// calls for the same row do not extend the delay.
			if (lastHandle != handle)
			{
				this.m_ExploreDelayTimer.Tag = handle;
				this.m_ExploreDelayTimer.Stop();
				this.m_ExploreDelayTimer.Start();
			}

			// Unlike the delayed event, this one fires on every call, even if the focused row has
			// not changed.
			if (this.m_SelectedMailChangedEvent != null)
				m_SelectedMailChangedEvent(this, EventArgs.Empty);
		}

		private void View_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			SelectedMessageChangedLoc();
		}

		private void MailList_StartDragging(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The hit test needs a real row, not an empty area, before a drag begins.
			Point localCoordinates = this.m_grdMessageList.PointToClient(e.Location);

			GridHitInfo hitInfo = (this.m_grdMessageList.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(localCoordinates);
			if (hitInfo.InRow && hitInfo.HitTest != GridHitTest.EmptyRow)
			{
				List<MailHeader> selectedItems = new List<MailHeader>();
				CollectSelectedMails(selectedItems);

				if (selectedItems.Count > 0)
				{
					string lastCreatedFolder = null;
					List<MailHeader> lstDragingItems = new List<MailHeader>();
					foreach (MailHeader tempItem in selectedItems)
					{
						// Items inside mail containers are written to one temp folder, created on
						// the first such item. Headers are then collected again from the saved
						// file, so the drag carries the copy rather than the container entry. All
						// other items are dragged as they are.
						if (Helper.IsMailContainer(tempItem.SourcePath))
						{
							if (lastCreatedFolder == null)
							{
								lastCreatedFolder = TempFolder.CreateFolder();
							}
							string fileToSave = Path.Combine(lastCreatedFolder, tempItem.FileNameForSaving);
							MessageMailItem item = new MessageMailItem(tempItem);
							item.CopyTo(fileToSave);
							string[] lstNames = new string[] { fileToSave };
							List<MailHeader> mappedItems = new List<MailHeader>();
							MailManagerReplacementHelper.CollectHeaders(lstNames, mappedItems);
							lstDragingItems.AddRange(mappedItems);
						}
						else
						{
							lstDragingItems.Add(tempItem);
						}
					}

					DataObject dataObject = new DataObject();
					DragAndDrop.Generate(dataObject, lstDragingItems.ToArray());
					// Only Copy and Link are offered, so a drop target cannot move the mails.
					DoDragDrop(dataObject, DragDropEffects.Copy | DragDropEffects.Link);
				}
			}
		}

		/// <summary>
		/// If first assigned when no message list loaded. Assings event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataTable_DataUpdated(object sender, System.EventArgs e)
		{
			int count = this.GetMailTable().Count;
			// Before load, the first header in the table, if any, is announced as chosen. After
			// load, only an empty table raises the event, with a null header so listeners clear
			// their view.
			if (count == 0 || !m_IsMailListLoared)
			{
				//Process focused message if assigned at first start
				if (!m_IsMailListLoared)
				{
					var messages = this.GetMailTable().GetEnumerator();
					// If the enumerator yields nothing, the header is null and no event is raised.
					MailHeader header = messages.MoveNext() ? messages.Current : null;
					if (header != null && this.m_SelectedMailChanged != null)
					{
						this.m_SelectedMailChanged(this, new MailListChoseArgs(header));
					}
				}
				//Clear selected message
				else if (this.m_SelectedMailChanged != null)
				{
					this.m_SelectedMailChanged(this, new MailListChoseArgs(null));
				}
			}
			AppContext.GetViewer().ViewerStatus.SetStatusInfoText(Localizer.Form_MailList_ReportItems + StringTable.CachedString129() + count.ToString(), false);

			// Ticked ids are cleared only when the row count grows: going from 10 to 12 rows
			// clears them, while going from 12 to 10 keeps them.
			if (this.m_NumbOfSelectedBeforeChange < count)
			{
				this.m_lstSelectedIDs.Clear();
			}
			this.m_NumbOfSelectedBeforeChange = count;
		}

		/// <summary>
		/// Shows the context menu for grid rows.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_TableView_PopupMenuShowing(object sender, GV.PopupMenuShowingEventArgs e)
		{
			// Only row menus are handled, and nothing happens without a context menu. The control
			// takes focus before the menu opens.
			if (e.MenuType == GV.GridMenuType.Row)
			{
				if (this.m_ContextMenu != null)
				{
					this.Focus();
					m_ContextMenu.ShowPopup(PointToScreen(e.Point));
				}
			}
		}

		/// <summary>
		/// Processes double clicks.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void View_DoubleClick(object sender, EventArgs e)
		{
			Point clientPoint = m_grdMessageList.PointToClient(Control.MousePosition);
			// A double click on a header, the filter row or empty space raises nothing.
			if (this.View.CalcHitInfo(clientPoint).InRowCell)
			{
				MailHeader header = this.GetFocusedMail();
				if (this.m_DoubleClick != null && header != null)
				{
					this.m_DoubleClick(this, new MailListChoseArgs(header));
				}
			}
		}
		#endregion


		#region ==========  Dispose  ==========

		/// <summary>
		/// finalizes the object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The base class is disposed in all cases, while components only when disposing and
			// when it is set.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region ==========  Windows Form Designer  ==========

		/// <summary>
		/// The check editor used by the selection column, added to the grid's repository items.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repSelect;
		#endregion

		/// <summary>
		/// Creates the grid and its single view with multi-select, an auto filter row and no row
		/// indicator. Editing is off view-wide, and the focus, double-click, popup, key and Load
		/// handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_grdMessageList = new DevExpress.XtraGrid.GridControl();
			this.View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_repSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_grdMessageList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repSelect)).BeginInit();
			this.SuspendLayout();
			// 
			// m_grdMessageList
			// 
			this.m_grdMessageList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grdMessageList.Location = new System.Drawing.Point(0, 0);
			this.m_grdMessageList.MainView = this.View;
			this.m_grdMessageList.Name = StringTable.CachedString2086();
			this.m_grdMessageList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repSelect});
			this.m_grdMessageList.Size = new System.Drawing.Size(680, 464);
			this.m_grdMessageList.TabIndex = 0;
			this.m_grdMessageList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.View});
			this.m_grdMessageList.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.MailList_KeyUp);
			// 
			// View
			// 
			this.View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
			this.View.GridControl = this.m_grdMessageList;
			this.View.Name = StringTable.CachedString2088();
			this.View.OptionsBehavior.Editable = false;
			this.View.OptionsDetail.EnableDetailToolTip = true;
			this.View.OptionsNavigation.EnterMoveNextColumn = true;
			this.View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.View.OptionsSelection.MultiSelect = true;
			this.View.OptionsView.ShowAutoFilterRow = true;
			this.View.OptionsView.ShowIndicator = false;
			this.View.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
			this.View.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.View_FocusedRowChanged);
			this.View.DoubleClick += new System.EventHandler(this.View_DoubleClick);
			this.View.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.m_TableView_PopupMenuShowing);
			// 
			// m_repSelect
			// 
			this.m_repSelect.AutoHeight = false;
			this.m_repSelect.Name = StringTable.CachedString2089();
			// 
			// MailListControl2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_grdMessageList);
			this.Name = StringTable.CachedString2101();
			this.Size = new System.Drawing.Size(680, 464);
			this.Load += new System.EventHandler(this.MailListControl2_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_grdMessageList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repSelect)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
