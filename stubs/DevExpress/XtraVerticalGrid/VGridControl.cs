// Stand-in for the DevExpress suite (XtraVerticalGrid): a grid of caption/value rows, with child rows under expanded rows and in-place editors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
    public enum ShowButtonModeEnum { ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum TreeButtonStyle { Default, ExplorerBar, TreeView }

    /// <summary>
    /// Rows show in a read-only DataGridView; the focused editor row gets an in-place editor built
    /// from its RowEdit, which posts its value to the row and raises the RowEdit's events.
    /// </summary>
    public class VGridControl : Control, ISupportInitialize
    {
        private readonly XtraGrid.GridPanel grid;
        private readonly List<BaseRow> shown = new List<BaseRow>();
        private BaseRow focusedRow;
        private Control editor;
        private bool filling;

        public VGridControl()
        {
            Rows = new VGridRows(this, null);
            grid = new XtraGrid.GridPanel
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                RowHeadersVisible = false, ColumnHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn());
            grid.Columns.Add(new DataGridViewTextBoxColumn());
            grid.CurrentCellChanged += (s, e) => { if (!filling && !grid.Rebinding && grid.CurrentCell != null) FocusedRow = shown[grid.CurrentCell.RowIndex]; };
            grid.Rebound += (s, e) => RefreshRows();
            grid.Scroll += (s, e) => PlaceEditor();
            grid.SizeChanged += (s, e) => PlaceEditor();
            Controls.Add(grid);
        }

        public VGridRows Rows { get; private set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>
        /// LayoutStyle, ShowButtonMode and TreeButtonStyle are stored only; rows always show as
        /// caption/value pairs, while DevExpress changes the layout and buttons by them.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public TreeButtonStyle TreeButtonStyle { get; set; }

        public BaseRow FocusedRow
        {
            get { return focusedRow; }
            set
            {
                if (focusedRow == value)
                    return;
                CloseEditor();
                BaseRow old = focusedRow;
                focusedRow = value;
                int index = shown.IndexOf(value);
                if (index >= 0 && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != index))
                    grid.CurrentCell = grid.Rows[index].Cells[1];
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(value, old));
                ShowEditor();
            }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>Opens the in-place editor of the focused editor row, unless it is open already.</summary>
        public void ShowEditor()
        {
            if (editor != null || !(focusedRow is EditorRow) || !shown.Contains(focusedRow))
                return;
            editor = CreateEditor(focusedRow);
            Controls.Add(editor);
            editor.BringToFront();
            PlaceEditor();
        }

        /// <summary>Removes the in-place editor; it is disposed once the events that may be running on it are over.</summary>
        public void CloseEditor()
        {
            Control closing = editor;
            if (closing == null)
                return;
            editor = null;
            Controls.Remove(closing);
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(closing.Dispose));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { RefreshRows(); }

        private Control CreateEditor(BaseRow row)
        {
            RowProperties properties = row.Properties;
            object value = properties.Value;
            bool ready = false;
            RepositoryItemComboBox combo = properties.RowEdit as RepositoryItemComboBox;
            RepositoryItemCheckEdit check = properties.RowEdit as RepositoryItemCheckEdit;
            RepositoryItemButtonEdit button = properties.RowEdit as RepositoryItemButtonEdit;
            if (combo != null)
            {
                ComboBoxEdit edit = new ComboBoxEdit();
                edit.Properties.TextEditStyle = combo.TextEditStyle;
                edit.Properties.Items.AddRange(combo.Items);
                edit.EditValue = value;
                edit.Properties.QueryPopUp += (s, e) => combo.RaiseQueryPopUp(s, e);
                edit.Properties.SelectedIndexChanged += (s, e) => { if (ready) { properties.Value = edit.EditValue; combo.RaiseSelectedIndexChanged(s, e); } };
                edit.TextChanged += (s, e) => { if (ready && edit.SelectedIndex < 0) properties.Value = edit.Text; };
                ready = true;
                return edit;
            }
            if (check != null)
            {
                CheckEdit edit = new CheckEdit { BackColor = grid.DefaultCellStyle.BackColor };
                edit.Properties.Caption = string.Empty;
                edit.Checked = value is bool && (bool)value;
                edit.Properties.CheckedChanged += (s, e) => { properties.Value = edit.Checked; check.RaiseCheckedChanged(s, e); };
                return edit;
            }
            // Any other RowEdit, or none, gets a plain TextEdit holding the value as a string, so
            // edited values come back as strings; DevExpress builds the editor of the RowEdit's
            // own kind.
            TextEdit text = button != null ? new ButtonEdit() : new TextEdit();
            text.Text = Convert.ToString(value);
            if (button != null)
            {
                RepositoryItemButtonEdit own = ((ButtonEdit)text).Properties;
                own.TextEditStyle = button.TextEditStyle;
                own.Buttons.AddRange(button.Buttons.ToArray());
                own.ButtonClick += (s, e) => button.RaiseButtonClick(s, e);
                own.DoubleClick += (s, e) => button.RaiseDoubleClick(s, e);
                own.KeyDown += (s, e) => button.RaiseKeyDown(s, e);
            }
            // Each keystroke is written to the row at once; DevExpress posts the editor's value
            // when the editor closes.
            text.TextChanged += (s, e) => { if (ready) properties.Value = text.Text; };
            ready = true;
            return text;
        }

        private void PlaceEditor()
        {
            int index = shown.IndexOf(focusedRow);
            if (editor == null || index < 0)
                return;
            Rectangle bounds = grid.GetCellDisplayRectangle(1, index, false);
            editor.Visible = !bounds.IsEmpty;
            editor.Bounds = bounds;
        }

        /// <summary>Shows the visible rows, descending into the children of expanded rows.</summary>
        internal void RefreshRows()
        {
            filling = true;
            try
            {
                grid.Rows.Clear();
                shown.Clear();
                AddRows(Rows, 0);
                int index = shown.IndexOf(focusedRow);
                if (index >= 0)
                    grid.CurrentCell = grid.Rows[index].Cells[1];
            }
            finally
            {
                filling = false;
            }
            if (editor != null && !shown.Contains(focusedRow))
                CloseEditor();
            PlaceEditor();
        }

        internal void RefreshValue(BaseRow row)
        {
            int index = shown.IndexOf(row);
            if (index >= 0 && !(row is CategoryRow))
                grid.Rows[index].Cells[1].Value = row.Properties.Value;
        }

        private void AddRows(IEnumerable<BaseRow> rows, int level)
        {
            foreach (BaseRow row in rows)
            {
                if (!row.Visible)
                    continue;
                DataGridViewRow gridRow = new DataGridViewRow();
                gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = new string(' ', level * 3) + row.Properties.Caption });
                gridRow.Cells.Add(row.Properties.RowEdit is RepositoryItemCheckEdit ? (DataGridViewCell)new DataGridViewCheckBoxCell() : new DataGridViewTextBoxCell());
                // Rows expand and collapse only through Expanded; no tree button is drawn, whereas
                // DevExpress lets the user toggle rows with one.
                if (row is CategoryRow)
                {
                    gridRow.DefaultCellStyle.BackColor = SystemColors.Control;
                    gridRow.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                }
                else
                {
                    gridRow.Cells[1].Value = row.Properties.Value;
                }
                if (row.Height > 0)
                    gridRow.Height = row.Height;
                shown.Add(row);
                grid.Rows.Add(gridRow);
                if (row.Expanded)
                    AddRows(row.ChildRows, level + 1);
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; private set; }
        public BaseRow OldRow { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        private readonly BaseRow row;
        private object value;

        internal RowProperties(BaseRow row) { this.row = row; }

        public string Caption { get; set; }
        /// <summary>
        /// FieldName and UnboundType are stored only: the row's value lives in Value here, whereas
        /// DevExpress binds a row to the data source field named by FieldName.
        /// </summary>
        public string FieldName { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }

        public object Value
        {
            get { return value; }
            set { this.value = value; row.Grid?.RefreshValue(row); }
        }
    }

    public abstract class BaseRow
    {
        private bool visible = true, expanded = true;

        protected BaseRow()
        {
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(null, this);
        }

        internal VGridControl Grid { get { return ParentRows?.Grid; } }
        internal VGridRows ParentRows;

        public RowProperties Properties { get; private set; }
        public VGridRows ChildRows { get; private set; }
        public string Name { get; set; }
        public int Height { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Grid?.RefreshRows(); } }
        public bool Expanded { get { return expanded; } set { expanded = value; Grid?.RefreshRows(); } }
    }

    public class CategoryRow : BaseRow { }
    public class EditorRow : BaseRow { }

    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControl grid;
        private readonly BaseRow owner;

        internal VGridRows(VGridControl grid, BaseRow owner) { this.grid = grid; this.owner = owner; }

        internal VGridControl Grid { get { return grid ?? owner?.Grid; } }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
                Add(row);
        }

        protected override void InsertItem(int index, BaseRow item)
        {
            base.InsertItem(index, item);
            item.ParentRows = this;
            Grid?.RefreshRows();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Grid?.RefreshRows();
        }
    }
}
