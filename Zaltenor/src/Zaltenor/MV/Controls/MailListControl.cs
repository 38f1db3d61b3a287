/*
 * A WinForms user control that lists mail headers from an IMailTable in a DevExpress grid, adds an
 * unbound checkbox column and a hand-drawn icon column, and raises events when the user chooses,
 * opens or deletes a mail. Selection has two sources: cache ids ticked in the checkbox column take
 * priority, and when none are ticked the grid's highlighted rows are used, or else the focused
 * row. Each change of focused row restarts a delay timer, and MailChose fires only when that timer
 * ticks, for the row stored in its Tag. Grid setup waits for the Load event, where _Init binds the
 * data, adds columns, hooks handlers and restores a saved XML layout, falling back to default
 * widths. Starting a drag collects the selection, extracts mails held in containers to a temp
 * folder and puts them on a DataObject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.Utils;

using Zaltenor.MV;
using Zaltenor.Mail;
using Zaltenor.Forms;
using Zaltenor.Toys;
using System.IO;
using System.Drawing;

namespace Zaltenor.MV.Controls
{
    public class MailListControl : BaseControl
    {
        /// <summary>
        /// Delay timer for MailChose; its Tag holds the row handle it will report when it ticks,
        /// and stays null until the first selection change.
        /// </summary>
        private Timer _hit_timer = null;
        /// <summary>
        /// Source of all rows: its Data is bound as the grid's data source, and every row lookup
        /// maps a cache id back to a header through GetInfoById.
        /// </summary>
        private IMailTable _infos = null;
        private PopupMenu _popupRowMenu = null;

        private GridColumn _mailImageCol = null;
        private GridColumn _mailSelectCol = null;

        /// <summary>
        /// Records Shift seen on the Delete key-down, so key-up still treats the press as
        /// Shift+Delete if Shift was released first; reset after every Delete key-up.
        /// </summary>
        private Keys _downModifiersKey = Keys.None;

        /// <summary>
        /// Cache ids of mails ticked in the checkbox column, kept by id rather than row handle so a
        /// tick stays with its mail when sorting or filtering reorders rows; cleared when a data
        /// update reports more items than before.
        /// </summary>
        private List<int> _selectedItems = new List<int>();

        /// <summary>
        /// Set at the start of Load, before _Init; _MailInfoTable_DataUpdated reads it to decide
        /// how to handle an empty list.
        /// </summary>
        private bool _loaded = false;

        /// <summary>
        /// Item count seen at the previous data update, compared with the new count to detect a
        /// reload that grew the list.
        /// </summary>
        private int _maxCount = 0;

        /// <summary>
        /// Icons associated with the .mht and .mhtml extensions, loaded on first draw and reused
        /// for every later cell.
        /// </summary>
        private Bitmap _cachedMhtIcon = null;
        private Bitmap _cachedMhtmlIcon = null;

        /// <summary>
        /// Size at which every icon is drawn, centered in its cell.
        /// </summary>
        private static Size _imageSize = new Size(16, 16);

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Select;


        /// <summary>
        /// Runtime wiring is skipped in the designer; grid columns are not touched here because
        /// they only exist after the data source is bound in _Init during Load.
        /// </summary>
        public MailListControl()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                _hit_timer = new Timer();
                _infos = new MailTable(AppContext.Settings.DateFormat);

                this._HandleControlDragging(this.gridControl1);
                this.gridControl1.KeyDown += new KeyEventHandler(this._GridControl_KeyDown);
                this.gridControl1.KeyUp += new KeyEventHandler(this._GridControl_KeyUp);
                this.StartDragging += new MouseEventHandler(_BaseControl_StartDragging);
                AppContext.SettingsChanged += new EventHandler(this._AppContext_SettingsChanged);

                _infos.DataUpdated += new EventHandler(this._MailInfoTable_DataUpdated);
            }
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<MailListChoseArgs> MailChose;
        public event EventHandler<MailListChoseArgs> MailOpen;
        public event EventHandler<MailListDeleteArgs> MailDelete;


        public GridView GridView
        {
			get { return this.gridView1; }
        }

        public IMailTable Headers
        {
            get { return _infos; }
        }

        public PopupMenu PopupMenu
        {
            get { return _popupRowMenu; }
            set { _popupRowMenu = value; }
        }

        /// <summary>
        /// Ticked boxes win: with 3 boxes ticked this returns 3 whatever is highlighted; with none
        /// ticked, no highlighted rows and a focused data row, it returns 1.
        /// </summary>
        public int SelectionCount
        {
            get
            {
                if (_selectedItems.Count > 0)
                    return _selectedItems.Count;
                else
                    return this._GetBlueSelectedRows().Count;
            }
        }

        /// <summary>
        /// Null when the focused row yields no cache id or the id is not in the table.
        /// </summary>
        public MailHeader FocusedHeader
        {
            get
            {
                return _GetMailInfoByRow(GridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Appends to the caller's collection without clearing it; uses ticked ids when any exist,
        /// otherwise highlighted or focused rows, and skips ids that the table no longer knows.
        /// </summary>
        public void SelectionCollect(ICollection<MailHeader> headers)
        {
            if (_selectedItems.Count > 0)
            {
                // user marked mails with checkboxes
				foreach (int cacheId in _selectedItems)
				{
                    MailHeader header = _infos.GetInfoById(cacheId);
					if (header != null) headers.Add(header);
				}
            }
            else
            {
                // without checkboxes - collect selected blue rows
                ICollection<int> selected_rows = _GetBlueSelectedRows();

				foreach (int row_handle in selected_rows)
				{
					// Reads the cache id through the visible row handle and parses its text form
					// as an int.
					object val = this.GridView.GetRowCellValue(row_handle, _GridView_Column.CacheId);
					if (val != null)
					{
						int id = int.Parse(val.ToString());
                        MailHeader header = _infos.GetInfoById(id);
						if (header != null) headers.Add(header);
					}
				}
            }
        }

        /// <summary>
        /// Writes the grid layout to an XML file in the settings folder; any error is traced and
        /// not rethrown.
        /// </summary>
        public void SaveLayout()
        {
            using (var locker = new GlobalLocker())
            {
                try
                {
                    string file_route = System.IO.Path.Combine(AppContext.SettingsPath, AppContext.Settings.MailListLayoutSettingsFileName);
                    this.GridView.SaveLayoutToXml(file_route);
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex, true, ErrorLevel.Undefined);
                }
            }
        }

        /// <summary>
        /// Re-applies the current date format to the Date and Sent columns and rewrites the status
        /// bar text with the localized label and the item count.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            base._UpdateLocalization();

            this.gridControl1.RefreshDataSource();

            GridColumn col = this.GridView.Columns.ColumnByFieldName(_GridView_Column.Date);
            if (col != null)
            {
                col.DisplayFormat.FormatString = AppContext.Settings.DateFormat;
            }

            col = this.GridView.Columns.ColumnByFieldName(_GridView_Column.Sent);
            if (col != null)
            {
                col.DisplayFormat.FormatString = AppContext.Settings.DateFormat;
            }

			int items_count = this.Headers.Count;
            AppContext.Viewer.ViewerStatus.SetStatusInfoText(MV.Localizer.Form_MailList_ReportItems + ": " + items_count.ToString(), false);
        }

        /// <summary>
        /// Any exception while reading the layout, such as a missing file, applies the default
        /// layout instead and leaves the result false.
        /// </summary>
        private bool _RestoreLayout()
        {
            bool restored = false;

            using (var locker = new GlobalLocker())
            {
                try
                {
                    string file_route = System.IO.Path.Combine(AppContext.SettingsPath, AppContext.Settings.MailListLayoutSettingsFileName);
                    this.GridView.RestoreLayoutFromXml(file_route);
                    restored = true;
                }
                catch
                {
                    // Needs _mailSelectCol and _mailImageCol to exist, so it can only run after
                    // _Init has added them.
                    _ConfigureDefaultColumnsLayout();
                }
            }

            return restored;
        }

        /// <summary>
        /// Takes a data-source row index rather than a visible row handle, which is what the
        /// unbound-column event supplies.
        /// </summary>
        private MailHeader _GetMailInfoByRowId(int rowId)
        {
            MailHeader info = null;

            object val = this.gridView1.GetListSourceRowCellValue(rowId, _GridView_Column.CacheId);
            if (val != null)
            {
                int infoId = int.Parse(val.ToString());
                info = _infos.GetInfoById(infoId);
            }

            return info;
        }

        /// <summary>
        /// Same lookup as _GetMailInfoByRowId but through a visible row handle, so it follows the
        /// current sort and filter.
        /// </summary>
        private MailHeader _GetMailInfoByRow(int row_handle)
        {
            MailHeader info = null;

            object val = this.gridView1.GetRowCellValue(row_handle, _GridView_Column.CacheId);
            if (val != null)
            {
                int infoId = int.Parse(val.ToString());
                info = _infos.GetInfoById(infoId);
            }

            return info;
        }

        /// <summary>
        /// Highlighted rows; if none, the focused row alone, but only when its handle is
        /// non-negative, that is a data row rather than a group or special row.
        /// </summary>
        private ICollection<int> _GetBlueSelectedRows()
        {
			List<int> rows = new List<int>();
			rows.AddRange(this.GridView.GetSelectedRows());

			if (rows.Count == 0 && this.GridView.FocusedRowHandle >= 0)
				rows.Add(this.GridView.FocusedRowHandle);

            return rows;
        }

        /// <summary>
        /// Both fixed columns are 25 pixels; the rest share the client width as 25, 25, 31, 11 and
        /// 8 percent, totalling 100. For 680 pixels: Subject 170, From 170, SenderOrAuthor 210,
        /// Date 74, Size 54. Multiplying before dividing keeps integer division from truncating the
        /// percentage to zero.
        /// </summary>
        private void _ConfigureDefaultColumnsLayout()
        {
            /* CONDITION COLUMN */
            _mailSelectCol.Width = 25;
            _mailSelectCol.VisibleIndex = 0;

			/* ICON COLUMN */
			_mailImageCol.Width = 25;
			_mailImageCol.VisibleIndex = 1;

            /* OTHER COLUMNS */
			GridColumn column;

			// No null check here: every field named below must exist as a bound column, or the
			// assignment throws NullReferenceException.
			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Subject);
			column.Width = 25 * this.ClientSize.Width / 100;
			column.VisibleIndex = 2;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.From);
			column.Width = 25 * this.ClientSize.Width / 100;
			column.VisibleIndex = 3;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.SenderOrAuthor);
			column.Width = 31 * this.ClientSize.Width / 100;
			column.VisibleIndex = 4;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Date);
			column.Width = 11 * this.ClientSize.Width / 100;
			column.VisibleIndex = 5;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Size);
			column.Width = 8 * this.ClientSize.Width / 100;
			column.VisibleIndex = 6;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Body);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Subfolder);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.Sent);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.SubjectCategory);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.From_DisplayName);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.From_Email);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.To_DisplayNames);
			column.Visible = false;

			column = this.gridView1.Columns.ColumnByFieldName(_GridView_Column.To_Emails);
			column.Visible = false;
        }

        /// <summary>
        /// Order matters: the data source is bound first so the bound columns looked up below
        /// exist, and the saved layout is restored last so it overrides the widths and positions
        /// set here.
        /// </summary>
        private void _Init()
        {
			this.gridControl1.DataSource = _infos.Data;

            /* CONDITON COLUMN */
			_mailSelectCol = this.GridView.Columns.AddVisible(_GridView_Column.MailSelected, Localizer.Form_MailList_SelectColumn);

			_mailSelectCol.Width = 25;
            _mailSelectCol.MinWidth = 25;
            _mailSelectCol.MaxWidth = 25;
			_mailSelectCol.VisibleIndex = 0;
			_mailSelectCol.ColumnEdit = this.repositoryItemCheckEdit_Select;
			_mailSelectCol.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;

			_mailSelectCol.OptionsFilter.AllowFilter = false;
			// The view itself is not editable, so ticks are not toggled by an editor but by
			// _GridView_Click calling SetRowCellValue.
			_mailSelectCol.OptionsColumn.AllowEdit = true;
			_mailSelectCol.OptionsColumn.AllowMove = false;
			_mailSelectCol.OptionsColumn.ReadOnly = false;
			_mailSelectCol.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_mailSelectCol.OptionsColumn.AllowSize = false;
			_mailSelectCol.OptionsColumn.AllowSort = DefaultBoolean.False;
			_mailSelectCol.OptionsColumn.ShowCaption = false;
			_mailSelectCol.OptionsColumn.FixedWidth = true;

			/* ICON COLUMN */
			_mailImageCol = this.GridView.Columns.AddVisible(_GridView_Column.MailTypeImage, Localizer.Form_MailList_IconColumn);

			_mailImageCol.Width = 25;
			_mailImageCol.MinWidth = 25;
			_mailImageCol.MaxWidth = 25;
			_mailImageCol.VisibleIndex = 1;

			_mailImageCol.OptionsFilter.AllowFilter = false;
			_mailImageCol.OptionsColumn.AllowEdit = false;
			_mailImageCol.OptionsColumn.ReadOnly = true;
			_mailImageCol.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_mailImageCol.OptionsColumn.AllowSize = false;
			_mailImageCol.OptionsColumn.AllowSort = DefaultBoolean.False;
			_mailImageCol.OptionsColumn.ShowCaption = false;
			_mailImageCol.OptionsColumn.FixedWidth = true;

            /* OTHER COLUMNS */
			GridColumn column;

			column = this.GridView.Columns.ColumnByFieldName(_GridView_Column.To_DisplayNames);
			if (column != null) column.OptionsColumn.ShowCaption = false;

			column = this.GridView.Columns.ColumnByFieldName(_GridView_Column.Size);
			if (column != null)
			{
				column.DisplayFormat.FormatType = FormatType.Numeric;
				column.DisplayFormat.Format = new FormatSize();
			}

			column = this.GridView.Columns.ColumnByFieldName(_GridView_Column.Date);
            // Date uses the current UI culture as format provider together with the configured
            // format string; Sent gets only the format string.
            column.DisplayFormat.Format = System.Threading.Thread.CurrentThread.CurrentUICulture;
            column.DisplayFormat.FormatType = FormatType.DateTime;
            column.DisplayFormat.FormatString = AppContext.Settings.DateFormat;

			column = this.GridView.Columns.ColumnByFieldName(_GridView_Column.Sent);
			column.DisplayFormat.FormatType = FormatType.DateTime;
			column.DisplayFormat.FormatString = AppContext.Settings.DateFormat;

            this.GridView.Click += new EventHandler(this._GridView_Click);
            this.GridView.CustomDrawCell += new RowCellCustomDrawEventHandler(_GridView_CustomDrawCell);
            this.GridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this._GridView_CustomUnboundColumnData);

            // The interval is set before Tick is hooked; the timer does not run until the first
            // selection change starts it.
            this._UpdateTimerInterval();
            _hit_timer.Tick += new EventHandler(this._Hit_timer_Tick);

            this.GridView.RowCellDefaultAlignment += new RowCellAlignmentEventHandler(this._GridView_RowCellDefaultAlignment);

            this._RestoreLayout();
        }

        /// <summary>
        /// Restarts the timer only when the focused row differs from the one in Tag. With Tag null
        /// the stored row is -1; focusing row 4 stores 4 and restarts, and a second call while row
        /// 4 is still focused leaves the timer alone. SelectionChanged is raised on every call
        /// either way.
        /// </summary>
        private void _OnSelectionChanged()
        {
            int focused_row = -1;
            if (_hit_timer.Tag != null) focused_row = (int)_hit_timer.Tag;

            if (focused_row != this.GridView.FocusedRowHandle)
            {
                _hit_timer.Tag = this.GridView.FocusedRowHandle;
                // Stop then Start restarts the countdown, so moving quickly through rows reports
                // only the last row reached within the interval.
                _hit_timer.Stop();
                _hit_timer.Start();
            }

            if (this.SelectionChanged != null)
                this.SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A WinForms Timer rejects an Interval of zero or less, so a non-positive setting becomes
        /// 1 ms.
        /// </summary>
        private void _UpdateTimerInterval()
        {
            if (AppContext.Settings.WaitBeforeExploreTimeout > 0)
            {
                _hit_timer.Interval = AppContext.Settings.WaitBeforeExploreTimeout;
            }
            else
            {
                _hit_timer.Interval = 1; // 1ms explore but posponed in time instead cycling
            }
        }

        private void _GridControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Shift+Delete is recorded; other key-downs leave the stored modifier unchanged.
            if (e.KeyCode == Keys.Delete && e.Shift == true)
            {
                this._downModifiersKey = Keys.Shift;
            }
        }

        /// <summary>
        /// Acts on the focused header only, not the whole selection: Shift+Delete passes false to
        /// MailListDeleteArgs and plain Delete passes true; Delete with Ctrl or Alt builds no args
        /// and is left unhandled.
        /// </summary>
        private void _GridControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                MailListDeleteArgs args = null;
                MailHeader header = this.FocusedHeader;

                // True when Shift is still held or was recorded at key-down.
                if (e.Modifiers == Keys.Shift || this._downModifiersKey == Keys.Shift)
                {
                    e.Handled = true;
                    args = new MailListDeleteArgs(header, false);
                }
                else if (e.Modifiers == Keys.None)
                {
                    e.Handled = true;
                    args = new MailListDeleteArgs(header, true);
                }

                // MailDelete fires only when args were built, a handler is attached and a header
                // is focused.
                if (args != null && this.MailDelete != null && header != null)
                {
                    this.MailDelete(this, args);
                }

                this._downModifiersKey = Keys.None;
            }
        }

        /// <summary>
        /// Highlights every row and then runs the usual selection path, which restarts the timer
        /// only if the focused row changed.
        /// </summary>
        internal void SelectAll()
        {
            this.GridView.SelectAll();
            this._OnSelectionChanged();
        }

        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Ctrl+A is taken over so it goes through SelectAll and raises SelectionChanged.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                e.Handled = true;

                this.SelectAll();
            }
        }

        private void _AppContext_SettingsChanged(object sender, EventArgs e)
        {
            // Only the timer interval follows settings changes here; date formats are refreshed in
            // _UpdateLocalization.
            this._UpdateTimerInterval();
        }

        private void _MailListControl_Load(object sender, EventArgs e)
        {
            _loaded = true;

            // Grid setup runs here rather than in the constructor because it needs the
            // designer-created view and the bound columns.
            if (!this.DesignMode)
            {
				_Init();
            }
        }

        private void _GridView_Click(object sender, EventArgs e)
        {
            // The click event carries no position, so the hit is computed from the current mouse
            // position in grid coordinates.
            Point pt = this.gridControl1.PointToClient(Control.MousePosition);
			GridHitInfo hi = this.GridView.CalcHitInfo(pt);

            if (hi != null)
            {
	            // A plain click on a cell collapses the selection to that row; clicks with Ctrl or
	            // Shift are left to the grid's own multi-select.
	            if ((hi.InRowCell == true) && (Control.ModifierKeys == Keys.None))
	            {
					this.GridView.ClearSelection(); // only if ctrl or shift are not pressed
					this.GridView.SelectRow(hi.RowHandle);
		            this._OnSelectionChanged();
	            }

	            // Clicking a checkbox toggles every highlighted row if the clicked row is among
	            // them, otherwise only the clicked row. All get the inverse of the clicked row's
	            // value: rows 2, 3 and 5 highlighted and row 3 clicked while clear ticks all
	            // three, even if row 5 was already ticked. After a plain click the block above has
	            // narrowed the selection to one row, so group toggling needs Ctrl or Shift.
	            if ((hi.InRowCell == true) && (hi.Column == this._mailSelectCol))
	            {
		            List<int> selected = new List<int>(this.GridView.GetSelectedRows());
		            if (selected.Contains(hi.RowHandle) == false)
		            {
			            selected.Clear();
			            selected.Add(hi.RowHandle);
		            }

		            object val = this.GridView.GetRowCellValue(hi.RowHandle, hi.Column);
		            if (val != null)
		            {
						// BeginUpdate and EndUpdate batch the repaint for all the changed rows.
						this.GridView.BeginUpdate();

						bool final = ((bool)val);
			            foreach (int sel in selected)
			            {
							// Each set goes through _GridView_CustomUnboundColumnData with
							// IsGetData false, which updates _selectedItems.
							this.GridView.SetRowCellValue(sel, hi.Column, !final);
							//the following only needed, if the grid view's Editable property = false, but the selection cell can be edited:
							this.GridView.InvalidateRowCell(hi.RowHandle, hi.Column);
			            }

						this.GridView.EndUpdate();
		            }
	            }
            }
        }

        /// <summary>
        /// Backs the checkbox column with _selectedItems by cache id. Reads return membership;
        /// writes add when true and absent and remove when false and present, so an id is never
        /// stored twice. Rows without a header read as null.
        /// </summary>
        private void _GridView_CustomUnboundColumnData(object Sender, CustomColumnDataEventArgs e)
        {
            if ((this._mailSelectCol == e.Column) && (e.ListSourceRowIndex >= 0))
            {
                MailHeader info = _GetMailInfoByRowId(e.ListSourceRowIndex);
                if (info == null)
                {
                    e.Value = null;
                    return;
                }

                //////////////////////////////////////////////////////////////////

                bool selected = _selectedItems.Contains(info.CacheId);

                if (e.IsGetData == true)
                {
                    e.Value = selected;
                    return;
                }
                else
                {
                    bool add = (bool)e.Value;

                    if (add == true && selected == false)
                    {
                        _selectedItems.Add(info.CacheId); // add

                        return;
                    }
                    else if (add == false)
                    {
                        if (selected == true)
                        {
                            _selectedItems.Remove(info.CacheId); // remove

                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the icon column by hand: the image depends on source format, sub-format and
        /// whether the mail has attachments, and any unlisted format gets the plain mail icon.
        /// Setting Handled suppresses the default cell drawing; rows without a header are left to
        /// default drawing.
        /// </summary>
        private void _GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (this._mailImageCol == e.Column)
            {
                MailHeader header = _GetMailInfoByRow(e.RowHandle);
                if (header != null)
                {
                    Image image = null;

                    if (header.SourceFormat == MailFileFormat.Mime)
                    {
                        if (header.SourceSubFormat == MailFileFormat.Mht)
                        {
                            if (_cachedMhtIcon == null)
                            {
                                _cachedMhtIcon = ExtractIcons.GetAssociated(".mht", false, false).ToBitmap();
                            }

                            image = _cachedMhtIcon;
                        }
                        else if (header.SourceSubFormat == MailFileFormat.Mhtml)
                        {
                            if (_cachedMhtmlIcon == null)
                            {
                                _cachedMhtmlIcon = ExtractIcons.GetAssociated(".mhtml", false, false).ToBitmap();
                            }

                            image = _cachedMhtmlIcon;
                        }
                        else if (header.HasAttachments == true)
                        {
                            image = ImageCollection.ro_mail_attach_16x16;
                        }
                        else
                        {
                            image = ImageCollection.ro_mail_16x16;
                        }
                    }
                    else if (header.SourceFormat == MailFileFormat.Msg)
                    {
                        if (header.HasAttachments == true)
                        {
                            image = ImageCollection.ro_subj_attach_16x16;
                        }
                        else
                        {
                            image = ImageCollection.ro_subj_16x16;
                        }
                    }
                    else if (header.SourceFormat == MailFileFormat.Eml)
                    {
                        if (header.HasAttachments == true)
                        {
                            image = ImageCollection.ro_eml_attach_16x16;
                        }
                        else
                        {
                            image = ImageCollection.ro_eml_16x16;
                        }
                    }
                    else if (header.SourceFormat == MailFileFormat.Pst)
                    {
                        if (header.SourceSubFormat == MailFileFormat.PstOutlook)
                        {
                            if (header.HasAttachments == true)
                            {
                                image = ImageCollection.outlook_round_attach;
                            }
                            else
                            {
                                image = ImageCollection.outlook_round;
                            }
                        }
                        else
                        {
                            if (header.HasAttachments == true)
                            {
                                image = ImageCollection.pst_round_attach;
                            }
                            else
                            {
                                image = ImageCollection.pst_round;
                            }
                        }
                    }
                    else
                    {
                        image = ImageCollection.ro_mail_16x16;
                    }

                    // Centers a 16x16 image: bounds at X 0, Y 20, width 25, height 18 give center
                    // (12, 29), minus 8 each way gives (4, 21).
                    Point centerPoint = new Point(e.Bounds.X + (e.Bounds.Width / 2), e.Bounds.Y + (e.Bounds.Height / 2));
                    centerPoint.X -= _imageSize.Width / 2;
                    centerPoint.Y -= _imageSize.Height / 2;
                    e.Graphics.DrawImage(image, new Rectangle(centerPoint, _imageSize));
                    e.Handled = true;
                }
            }
        }

        private void _GridView_RowCellDefaultAlignment(object sender, RowCellAlignmentEventArgs e)
        {
            if (e.Column.FieldName == _GridView_Column.Date || e.Column.FieldName == _GridView_Column.Sent)
            {
                e.HorzAlignment = HorzAlignment.Center;
            }
        }

        private void _Hit_timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each restart fires only once.
            _hit_timer.Stop();

            if (_hit_timer.Tag == null)
                return;

            int row_handle = (int)_hit_timer.Tag;

            // Highlights the row and raises MailChose only when a handler exists and the row still
            // maps to a header; otherwise the tick does nothing.
            MailHeader info = _GetMailInfoByRow(row_handle);
            if (info != null)
            {
                if (this.MailChose != null)
                {
                    this.GridView.SelectRow(row_handle);
                    this.MailChose(this, new MailListChoseArgs(info));
                }
            }
        }

        private void _GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this._OnSelectionChanged();
        }

        private void _BaseControl_StartDragging(object sender, MouseEventArgs e)
        {
            Point pt = gridControl1.PointToClient(e.Location);
            GridHitInfo hi = (gridControl1.MainView as GridView).CalcHitInfo(pt);
            // Drags start only from a data row, and never from a group row's expand button.
            if (!hi.InRow || hi.HitTest == GridHitTest.RowGroupButton)
            {
                return;
            }

            // drag
            List<MailHeader> e_headers = new List<MailHeader>();
            this.SelectionCollect(e_headers);

            if (e_headers.Count > 0)
            {
                string temp_folder = null;

                List<MailHeader> source_headers = new List<MailHeader>();

                // Mails whose source path is a mail container are saved as separate files in one
                // temp folder, created on first need, and re-read as headers so the drop target
                // receives standalone files; other mails are passed on as they are.
                foreach (MailHeader h in e_headers)
                {
                    if (Helper.IsMailContainer(h.SourcePath) == false)
                    {
                        source_headers.Add(h);
                        continue;
                    }

                    // extract message from PST
                    if (temp_folder == null) temp_folder = TempFolder.CreateFolder();

                    string extract_to = Path.Combine(temp_folder, h.FileNameForSaving);
                    AppContext.MailManager.SaveMail(h, extract_to);

                    string[] collect_source = new string[] { extract_to };
                    List<MailHeader> collected = new List<MailHeader>();
                    AppContext.MailManager.CollectHeaders(collect_source, collected);

                    source_headers.AddRange(collected);
                }

                // The drop target may copy or link the files, not move them.
                DataObject data = new DataObject();
                DragAndDrop.Generate(data, source_headers.ToArray());
                this.DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Link);
            }
        }

        private void _MailInfoTable_DataUpdated(object sender, EventArgs e)
        {
			int items_count = this.Headers.Count;
			
			// When the list becomes empty after Load, MailChose is raised with null so listeners
			// can clear what they show.
			if (items_count == 0)
            {
				
				if (_loaded == false)
				// if list is empty return message headers or email message to be shown in browser
				{
					var enumerator = Headers.GetEnumerator();
					enumerator.MoveNext();
					MailHeader infoNoSelect = enumerator.Current;

				   
					if (infoNoSelect != null)
					{
						if (this.MailChose != null)
						{

							this.MailChose(this, new MailListChoseArgs(infoNoSelect));
						}
					}
				}
				else
				{
					if (this.MailChose != null)
					{
						this.MailChose(this, new MailListChoseArgs(null));
					}
				}
            }

            // The status bar count is refreshed on every data update.
            AppContext.Viewer.ViewerStatus.SetStatusInfoText(MV.Localizer.Form_MailList_ReportItems + ": " + items_count.ToString(), false);

            // Ticks are cleared only when the count grows: 10 to 15 clears them, 15 to 10 keeps
            // them.
            if (_maxCount < items_count)
            {
                _selectedItems.Clear(); // list was reloaded and there can be more elements
            }

            _maxCount = items_count;
        }

        /// <summary>
        /// Replaces the grid's row menu with the assigned PopupMenu, shown at the click point in
        /// screen coordinates; other menu types keep the grid's default.
        /// </summary>
        private void _GridView_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            // show our custom menu
            if (e.MenuType == GridMenuType.Row && _popupRowMenu != null)
            {
                // Focus is taken first so the control regains it when the menu closes.
                this.Focus(); // on menu defocus we should focus our control
                _popupRowMenu.ShowPopup(this.PointToScreen(e.Point));
            }
        }

        /// <summary>
        /// A double-click inside a data cell raises MailOpen for the focused header; clicks on
        /// headers or empty space are ignored.
        /// </summary>
        private void _GridView_DoubleClick(object sender, EventArgs e)
        {
            Point pt = this.gridControl1.PointToClient(Control.MousePosition);
            GridHitInfo hi = this.GridView.CalcHitInfo(pt);

            if (hi.InRowCell)
            {
                MailHeader header = this.FocusedHeader;
                if (this.MailOpen != null && header != null)
                {
                    this.MailOpen(this, new MailListChoseArgs(header));
                }
            }
        }

        /// <summary>
        /// Disposes only the designer components container before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the control, allows multi-select, is not editable, shows
        /// the auto-filter row, and hooks the focus-change, double-click, popup-menu and Ctrl+A
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit_Select = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Select)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Select});
            this.gridControl1.Size = new System.Drawing.Size(680, 464);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsDetail.EnableDetailToolTip = true;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this._GridView_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this._GridView_DoubleClick);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._GridView_ShowGridMenu);
            // 
            // repositoryItemCheckEdit_Select
            // 
            this.repositoryItemCheckEdit_Select.AutoHeight = false;
            this.repositoryItemCheckEdit_Select.Name = "repositoryItemCheckEdit_Select";
            // 
            // MailListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "MailListControl";
            this.Size = new System.Drawing.Size(680, 464);
            this.Load += new System.EventHandler(this._MailListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Select)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
