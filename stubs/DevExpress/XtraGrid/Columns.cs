// Stand-in for the DevExpress suite (XtraGrid.Columns): grid columns, their options and display formats.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? string.Empty; }
        public string FilterString { get; private set; }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }
        public IFormatProvider Format { get; set; }

        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (string.IsNullOrEmpty(FormatString) && Format == null)
                return Convert.ToString(value);
            string format = FormatString.Contains("{0") ? FormatString : "{0" + (FormatString.Length > 0 ? ":" + FormatString : "") + "}";
            return string.Format(Format, format, value);
        }
    }

    public class OptionsColumn
    {
        /// <summary>
        /// AllowEdit, ReadOnly and AllowGroup are never read in this stub, and every grid cell is
        /// read-only. In DevExpress, AllowEdit, which is true by default, lets a cell open an
        /// in-place editor, and AllowGroup lets users group by the column.
        /// </summary>
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// AllowFilter is never read here, and nothing filters by column from the user interface.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string caption, fieldName = string.Empty;
        private bool visible;
        private int visibleIndex = -1, width = 75, minWidth = 20, maxWidth;

        internal ColumnView View;
        internal ListSortDirection? SortDirection;

        public string Name { get; set; }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? string.Empty; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get { return width; } set { width = Math.Max(value, minWidth); Changed(); } }
        public int MinWidth { get { return minWidth; } set { minWidth = value; Changed(); } }
        public int MaxWidth { get { return maxWidth; } set { maxWidth = value; Changed(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        internal void SetVisibleIndex(int index) { visibleIndex = index; }
        internal void SetWidth(int value) { width = value; }

        private void Changed()
        {
            View?.OnLayoutChanged();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return Find(c => c.FieldName == fieldName);
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true };
            column.VisibleIndex = Count;
            column.View = view;
            Add(column);
            view.OnLayoutChanged();
            return column;
        }

        internal GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Visible = true };
            column.VisibleIndex = Count;
            column.View = view;
            Add(column);
            return column;
        }
    }
}
