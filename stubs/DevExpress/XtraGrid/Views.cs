// Stand-in for the DevExpress suite (XtraGrid.Views): views that give row handles, focus, selection, sort and filter over a grid's data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData;
        }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowCellAlignmentEventArgs : EventArgs
    {
        internal RowCellAlignmentEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public HorzAlignment HorzAlignment { get; set; }
    }
    public delegate void RowCellAlignmentEventHandler(object sender, RowCellAlignmentEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, GridColumn column, object cellValue)
        {
            Graphics = graphics; Bounds = bounds; RowHandle = rowHandle; Column = column; CellValue = cellValue;
        }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class DragObjectStartEventArgs : EventArgs
    {
        public DragObjectStartEventArgs(object dragObject) { DragObject = dragObject; }
        public object DragObject { get; private set; }
        public bool Allow { get; set; } = true;
    }

    public class ViewColumnFilterCollection
    {
        private readonly ColumnView view;
        private readonly List<KeyValuePair<GridColumn, ColumnFilterInfo>> items = new List<KeyValuePair<GridColumn, ColumnFilterInfo>>();

        internal ViewColumnFilterCollection(ColumnView view) { this.view = view; }

        public bool IsEmpty { get { return items.Count == 0; } }

        public void Add(GridColumn column, ColumnFilterInfo filter)
        {
            items.RemoveAll(p => p.Key == column);
            if (filter.FilterString.Length > 0)
                items.Add(new KeyValuePair<GridColumn, ColumnFilterInfo>(column, filter));
            view.OnFilterChanged();
        }

        public void Remove(GridColumn column)
        {
            if (items.RemoveAll(p => p.Key == column) > 0)
                view.OnFilterChanged();
        }

        public void Clear()
        {
            if (items.Count == 0)
                return;
            items.Clear();
            view.OnFilterChanged();
        }

        internal string FilterString
        {
            get { return string.Join(" And ", items.Select(p => items.Count > 1 ? "(" + p.Value.FilterString + ")" : p.Value.FilterString)); }
        }
    }

    /// <summary>
    /// Editable is never read in this stub, and the grid is made read-only. In DevExpress, an
    /// editable view, which is the default, lets users edit cells.
    /// </summary>
    public class ColumnViewOptionsBehavior { public bool Editable { get; set; } = true; }
    /// <summary>
    /// FindFilterColumns is never read here, so text in the find panel filters nothing. DevExpress
    /// searches the listed columns.
    /// </summary>
    public class ColumnViewOptionsFind { public string FindFilterColumns { get; set; } = "*"; }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }
    public class ColumnViewOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>
        /// ShowGroupPanel defaults to false here and is never read, and neither is
        /// ShowAutoFilterRow. In DevExpress's grid view, the group panel is shown by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged() { }
        public virtual void LayoutChanged() { }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Row handles are positions in the view's filtered and sorted row list; the DataGridView of the
    /// grid shows that list in virtual mode.
    /// </summary>
    public class ColumnView : BaseView
    {
        private IList source;
        private IBindingList boundList;
        private PropertyDescriptorCollection properties;
        private List<int> rows = new List<int>();
        private readonly HashSet<int> selected = new HashSet<int>();
        private int focused = GridControl.InvalidRowHandle;
        private int lockCount;
        private bool dirty = true, syncing;
        internal int Busy;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewColumnFilterCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }
        public ViewColumnFilterCollection ActiveFilter { get; private set; }
        public string ActiveFilterString { get { return ActiveFilter.FilterString; } }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public object DataSource { get { return GridControl?.DataSource; } }

        public event EventHandler ColumnFilterChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        internal GridPanel Grid { get { return GridControl?.Grid; } }

        public int DataRowCount { get { Ensure(); return rows.Count; } }

        public int FocusedRowHandle
        {
            get { Ensure(); return focused; }
            set { Ensure(); SetFocused(IsDataRow(value) ? value : GridControl.InvalidRowHandle, true); }
        }

        public bool IsDataRow(int rowHandle)
        {
            Ensure();
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? source[rows[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public int GetVisibleIndex(int rowHandle)
        {
            // No rows are grouped here, so a data row's visible index is the same number as its
            // handle.
            return IsDataRow(rowHandle) ? rowHandle : -1;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return IsDataRow(rowHandle) ? GetSourceValue(rows[rowHandle], fieldName) : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return IsDataRow(rowHandle) ? GetSourceValue(rows[rowHandle], column) : null;
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            Ensure();
            if (source == null || listSourceRowIndex < 0 || listSourceRowIndex >= source.Count)
                return null;
            return GetSourceValue(listSourceRowIndex, fieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsDataRow(rowHandle))
                return;
            int index = rows[rowHandle];
            PropertyDescriptor property = GetProperty(column);
            if (property != null)
                property.SetValue(source[index], value);
            else
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, index, source[index], value, false));
            InvalidateRowCell(rowHandle, column);
        }

        public int[] GetSelectedRows()
        {
            Ensure();
            List<int> handles = new List<int>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (selected.Contains(rows[i]))
                    handles.Add(i);
            }
            return handles.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (IsDataRow(rowHandle) && selected.Add(rows[rowHandle]))
                ShowSelection();
        }

        public void ClearSelection()
        {
            Ensure();
            selected.Clear();
            ShowSelection();
        }

        /// <summary>
        /// This stub adds every row to the selection even when OptionsSelection.MultiSelect is
        /// false. In DevExpress, SelectAll has no effect unless multiple selection is on.
        /// </summary>
        public void SelectAll()
        {
            Ensure();
            selected.UnionWith(rows);
            ShowSelection();
        }

        public void MakeRowVisible(int rowHandle)
        {
            if (IsDataRow(rowHandle) && Grid.Columns.Count > 0 && Grid.RowCount > rowHandle && !Grid.Rows[rowHandle].Displayed)
                Grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void InvalidateRowCell(int rowHandle, GridColumn column)
        {
            DataGridViewColumn gridColumn = Grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (gridColumn != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
                Grid.InvalidateCell(gridColumn.Index, rowHandle);
        }

        public void Focus()
        {
            GridControl?.Focus();
        }

        public void BeginUpdate()
        {
            lockCount++;
        }

        public void EndUpdate()
        {
            if (lockCount > 0 && --lockCount == 0)
                Ensure();
        }

        /// <summary>Reads the data source again, then filters and sorts it.</summary>
        public void RefreshData()
        {
            dirty = true;
            Ensure();
        }

        public override void LayoutChanged()
        {
            OnLayoutChanged();
            Grid?.Invalidate();
        }

        /// <summary>
        /// The file holds only a Layout element with one Column element per column, each with
        /// FieldName, VisibleIndex and Width. That is not the layout format DevExpress writes, so
        /// each library reads only its own files.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            using (XmlWriter writer = XmlWriter.Create(xmlFile, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("Layout");
                foreach (GridColumn column in Columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("FieldName", column.FieldName);
                    writer.WriteAttributeString("VisibleIndex", column.VisibleIndex.ToString());
                    writer.WriteAttributeString("Width", column.Width.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Only Column elements with FieldName, VisibleIndex and Width attributes, as
        /// SaveLayoutToXml here writes them, are applied. Columns with no matching field name are
        /// skipped.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument document = new XmlDocument();
            document.Load(xmlFile);
            BeginUpdate();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Column"))
            {
                GridColumn column = Columns.ColumnByFieldName(element.GetAttribute("FieldName"));
                if (column == null)
                    continue;
                column.VisibleIndex = int.Parse(element.GetAttribute("VisibleIndex"));
                column.Width = int.Parse(element.GetAttribute("Width"));
            }
            EndUpdate();
        }

        internal void OnDataSourceChanged()
        {
            if (boundList != null)
                boundList.ListChanged -= OnListChanged;
            boundList = null;
            source = null;
            properties = null;
            rows.Clear();
            selected.Clear();
            if (DataSource != null)
            {
                source = ListBindingHelper.GetList(DataSource) as IList;
                properties = ListBindingHelper.GetListItemProperties(DataSource);
                boundList = source as IBindingList;
                if (boundList != null)
                    boundList.ListChanged += OnListChanged;
                if (Columns.Count == 0)
                {
                    foreach (PropertyDescriptor property in properties)
                        Columns.AddField(property.Name);
                }
            }
            RefreshData();
        }

        internal void OnFilterChanged()
        {
            RefreshData();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnLayoutChanged()
        {
            dirty = true;
            if (lockCount == 0 && GridControl != null)
                Ensure();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            dirty = true;
            if (GridControl != null && GridControl.IsHandleCreated)
                GridControl.BeginInvoke(new MethodInvoker(Ensure));
        }

        protected override void OnGridControlChanged()
        {
            GridPanel grid = Grid;
            if (grid == null)
                return;
            grid.Rebound += (s, e) => SetFocused(focused, true);
            grid.CellValueNeeded += (s, e) => { Busy++; try { e.Value = GetGridCellValue(e.RowIndex, (GridColumn)grid.Columns[e.ColumnIndex].Tag); } finally { Busy--; } };
            grid.CurrentCellChanged += (s, e) => { if (!syncing && !grid.Rebinding && grid.CurrentCell != null) SetFocused(grid.CurrentCell.RowIndex, false); };
            grid.SelectionChanged += (s, e) => ReadSelection();
            grid.ColumnHeaderMouseClick += (s, e) => SortBy((GridColumn)grid.Columns[e.ColumnIndex].Tag);
            grid.ColumnWidthChanged += (s, e) => { if (!syncing) ((GridColumn)e.Column.Tag).SetWidth(e.Column.Width); };
            OnDataSourceChanged();
        }

        protected virtual object GetGridCellValue(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return value is bool || value is Image ? value : column.DisplayFormat.GetDisplayText(value);
        }

        private PropertyDescriptor GetProperty(GridColumn column)
        {
            return column.UnboundType != UnboundColumnType.Bound || properties == null ? null : properties.Find(column.FieldName, false);
        }

        /// <summary>The value of a column, or of a source field that no column shows.</summary>
        private object GetSourceValue(int index, string fieldName)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            return column != null ? GetSourceValue(index, column) : index < source.Count ? properties?.Find(fieldName, false)?.GetValue(source[index]) : null;
        }

        private object GetSourceValue(int index, GridColumn column)
        {
            if (index >= source.Count)
                return null;
            PropertyDescriptor property = GetProperty(column);
            if (property != null)
                return property.GetValue(source[index]);
            if (CustomUnboundColumnData == null)
                return null;
            CustomColumnDataEventArgs args = new CustomColumnDataEventArgs(column, index, source[index], null, true);
            CustomUnboundColumnData(this, args);
            return args.Value;
        }

        /// <summary>
        /// Only one column sorts at a time: clicking a header clears every other column's
        /// direction. Each click on the same header swaps it between ascending and descending.
        /// DevExpress keeps several sort columns when the user holds Shift and clears sorting with
        /// Ctrl.
        /// </summary>
        private void SortBy(GridColumn column)
        {
            if (column == null || column.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            ListSortDirection direction = column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            foreach (GridColumn c in Columns)
                c.SortDirection = null;
            column.SortDirection = direction;
            RefreshData();
        }

        /// <summary>Filters and sorts the source rows, then shows them, keeping focus and selection on the same source rows.</summary>
        private void Ensure()
        {
            if (!dirty || lockCount > 0 || Busy > 0)
                return;
            dirty = false;
            int focusedIndex = IsHandle(focused) ? rows[focused] : -1;
            List<int> list = new List<int>();
            if (source != null)
            {
                HashSet<DataRow> passed = null;
                string filter = ActiveFilterString;
                // Filters apply only when the source list is a DataView, because DataTable.Select
                // evaluates the expression. Any other source shows all its rows whatever
                // ActiveFilter holds. DevExpress filters any data source.
                if (filter.Length > 0 && source is DataView)
                    passed = new HashSet<DataRow>(((DataView)source).Table.Select(filter));
                for (int i = 0; i < source.Count; i++)
                {
                    if (passed == null || passed.Contains(((DataRowView)source[i]).Row))
                        list.Add(i);
                }
                GridColumn sortColumn = Columns.Find(c => c.SortDirection != null);
                if (sortColumn != null)
                {
                    IEnumerable<int> sorted = sortColumn.SortDirection == ListSortDirection.Ascending
                        ? list.OrderBy(i => GetSourceValue(i, sortColumn), ValueComparer)
                        : list.OrderByDescending(i => GetSourceValue(i, sortColumn), ValueComparer);
                    list = sorted.ToList();
                }
            }
            rows = list;
            selected.IntersectWith(rows);
            int newFocused = rows.IndexOf(focusedIndex);
            if (newFocused < 0 && rows.Count > 0)
                newFocused = focused >= 0 ? Math.Min(focused, rows.Count - 1) : 0;
            ShowRows();
            SetFocused(newFocused >= 0 ? newFocused : GridControl.InvalidRowHandle, true);
        }

        /// <summary>Empty values first; values of one type by their own order, others by their text.</summary>
        private static readonly IComparer<object> ValueComparer = Comparer<object>.Create((a, b) =>
        {
            bool emptyA = a == null || a is DBNull, emptyB = b == null || b is DBNull;
            if (emptyA || emptyB)
                return emptyA.CompareTo(emptyB) * -1;
            return a.GetType() == b.GetType() && a is IComparable ? ((IComparable)a).CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        });

        private bool IsHandle(int handle)
        {
            return handle >= 0 && handle < rows.Count;
        }

        private void ShowRows()
        {
            DataGridView grid = Grid;
            if (grid == null)
                return;
            syncing = true;
            int firstRow = grid.FirstDisplayedScrollingRowIndex;
            try
            {
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.RowCount = 0;
                grid.Columns.Clear();
                int position = 0;
                foreach (GridColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
                {
                    bool check = column.UnboundType == UnboundColumnType.Boolean || column.ColumnEdit is RepositoryItemCheckEdit || GetProperty(column)?.PropertyType == typeof(bool);
                    DataGridViewColumn gridColumn = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.Tag = column;
                    gridColumn.Name = column.Name ?? column.FieldName;
                    gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                    gridColumn.Width = column.Width;
                    gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                    gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    if (column.SortDirection != null)
                        gridColumn.HeaderCell.SortGlyphDirection = column.SortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    grid.Columns.Add(gridColumn);
                    column.SetVisibleIndex(position++);
                }
                if (grid.Columns.Count > 0)
                    grid.RowCount = rows.Count;
                if (firstRow > 0 && firstRow < grid.RowCount)
                    grid.FirstDisplayedScrollingRowIndex = firstRow;
            }
            finally
            {
                syncing = false;
            }
            ShowSelection();
        }

        private void SetFocused(int handle, bool moveGrid)
        {
            int previous = focused;
            focused = handle;
            DataGridView grid = Grid;
            if (moveGrid && grid != null && grid.Columns.Count > 0 && grid.RowCount == rows.Count)
            {
                syncing = true;
                try
                {
                    grid.CurrentCell = IsHandle(handle) ? grid.Rows[handle].Cells[0] : null;
                }
                finally
                {
                    syncing = false;
                }
                ShowSelection();
            }
            if (previous != handle)
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private void ShowSelection()
        {
            DataGridView grid = Grid;
            if (grid == null || grid.RowCount != rows.Count || grid.Columns.Count == 0)
                return;
            syncing = true;
            try
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    bool isSelected = selected.Contains(rows[i]);
                    if (grid.Rows.SharedRow(i).Selected != isSelected)
                        grid.Rows[i].Selected = isSelected;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void ReadSelection()
        {
            GridPanel grid = Grid;
            if (syncing || grid.Rebinding || grid.RowCount != rows.Count)
                return;
            selected.Clear();
            foreach (DataGridViewRow row in grid.SelectedRows)
                selected.Add(rows[row.Index]);
        }

        /// <summary>Header and rows of the visible columns as display text, for printing and export.</summary>
        internal List<string[]> GetTextRows(bool selectedOnly)
        {
            Ensure();
            List<GridColumn> columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            List<string[]> result = new List<string[]> { columns.Select(c => c.Caption).ToArray() };
            for (int handle = 0; handle < rows.Count; handle++)
            {
                if (!selectedOnly || selected.Contains(rows[handle]))
                    result.Add(columns.Select(c => Convert.ToString(GetGridCellValue(handle, c))).ToArray());
            }
            return result;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Column, Group, Row, Summary }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, Point point, GridHitInfo hitInfo) { MenuType = menuType; Point = point; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; private set; }
        public Point Point { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle, Graphics graphics, Rectangle bounds) { RowHandle = rowHandle; Graphics = graphics; Bounds = bounds; }
        public int RowHandle { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs();
        public bool Handled { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintSelectedRowsOnly { get; set; }
        public bool AutoWidth { get; set; } = true;
    }
    public class GridOptionsDetail { public bool EnableDetailToolTip { get; set; } }
    public class GridOptionsNavigation { public bool EnterMoveNextColumn { get; set; } }

    public class GridView : ColumnView
    {
        private int indicatorWidth = -1;

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set { indicatorWidth = value; if (Grid != null && value > 3) Grid.RowHeadersWidth = value; }
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event EventHandler<RowIndicatorCustomDrawEventArgs> CustomDrawRowIndicator;
        public event RowCellAlignmentEventHandler RowCellDefaultAlignment;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>
        /// DragObjectStart is never raised in this stub. DevExpress raises it when the user starts
        /// dragging a column header.
        /// </summary>
        public event EventHandler<DragObjectStartEventArgs> DragObjectStart;

        /// <summary>
        /// This stub has no group rows, so the count is always 0. In DevExpress, a group row
        /// returns the number of its child rows.
        /// </summary>
        public int GetChildRowCount(int rowHandle)
        {
            return 0;
        }

        /// <summary>
        /// This stub always returns InvalidRowHandle. DevExpress returns the handle of the group
        /// row's child at childIndex.
        /// </summary>
        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            return GridControl.InvalidRowHandle;
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            if (Grid == null)
                return info;
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X, point.Y);
            info.Column = hit.ColumnIndex >= 0 ? (GridColumn)Grid.Columns[hit.ColumnIndex].Tag : null;
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.None: info.HitTest = Grid.ClientRectangle.Contains(point) ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return info;
        }

        protected override void OnGridControlChanged()
        {
            DataGridView grid = Grid;
            if (grid != null)
            {
                if (indicatorWidth > 3)
                    grid.RowHeadersWidth = indicatorWidth;
                grid.Click += (s, e) => Click?.Invoke(this, e);
                grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                grid.CellPainting += OnCellPainting;
                grid.CellFormatting += OnCellFormatting;
                grid.MouseUp += OnMouseUp;
            }
            base.OnGridControlChanged();
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            Busy++;
            try
            {
                PaintCell(e);
            }
            finally
            {
                Busy--;
            }
        }

        private void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            if (e.ColumnIndex < 0 && CustomDrawRowIndicator != null)
            {
                RowIndicatorCustomDrawEventArgs args = new RowIndicatorCustomDrawEventArgs(e.RowIndex, e.Graphics, e.CellBounds);
                CustomDrawRowIndicator(this, args);
                // The stub paints only the background and then, if unhandled, Info.DisplayText.
                // Info.ImageIndex is never drawn, whereas DevExpress draws the indicator image it
                // names, such as the focused-row arrow.
                e.PaintBackground(e.ClipBounds, false);
                if (!args.Handled)
                    TextRenderer.DrawText(e.Graphics, args.Info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                e.Handled = true;
            }
            else if (e.ColumnIndex >= 0 && CustomDrawCell != null)
            {
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex, (GridColumn)Grid.Columns[e.ColumnIndex].Tag, e.Value);
                e.PaintBackground(e.ClipBounds, selected);
                CustomDrawCell(this, args);
                e.Handled = args.Handled;
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (RowCellDefaultAlignment == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            RowCellAlignmentEventArgs args = new RowCellAlignmentEventArgs(e.RowIndex, (GridColumn)Grid.Columns[e.ColumnIndex].Tag);
            Busy++;
            try
            {
                RowCellDefaultAlignment(this, args);
            }
            finally
            {
                Busy--;
            }
            if (args.HorzAlignment != HorzAlignment.Default)
                e.CellStyle.Alignment = args.HorzAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : args.HorzAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
                return;
            GridHitInfo hit = CalcHitInfo(e.Location);
            // Group and Summary are never chosen in this stub. DevExpress uses them for the group
            // panel and the footer.
            GridMenuType type = hit.InRow ? GridMenuType.Row : hit.HitTest == GridHitTest.Column ? GridMenuType.Column : GridMenuType.User;
            // Allow is not read afterwards, and the stub shows no menu of its own. DevExpress
            // shows its built-in column header menu unless a handler sets Allow to false.
            PopupMenuShowing(this, new PopupMenuShowingEventArgs(type, e.Location, hit));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// CalcHitInfo never returns RowGroupButton here, since this stub has no group rows. DevExpress
    /// reports it over a group row's expand button.
    /// </summary>
    public enum GridHitTest { None, EmptyRow, Column, RowCell, RowIndicator, RowGroupButton }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
    }
}
