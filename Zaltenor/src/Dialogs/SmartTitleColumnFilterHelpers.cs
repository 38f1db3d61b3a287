/*
 * Binds ribbon check buttons to a grid's find panel and column filters. FindFilterButtons turns
 * the set of pressed buttons into the find panel's search-column list. ColumnFilterButton and
 * ColumnFilterManager let several buttons share one column, combine their filter texts, and keep
 * each button's pressed state in step with the view's active filter. FindControlFocusTracker shows
 * a ribbon category while the grid's find control holds focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Grid;

namespace Dialogs {
    /// <summary>
    /// Each button needs a non-null Tag, and every tag looked up below must match one of them,
    /// because GetButtonByTag returns null when nothing matches.
    /// </summary>
    internal class FindFilterButtons {
        private List<BarButtonItem> _buttons;
        private GridView _view;
        /// <summary>
        /// True while SyncButtonStates changes Down, so the DownChanged handler skips the
        /// per-button recompute and the filter is rebuilt once at the end.
        /// </summary>
        private bool _isSetting;
        public FindFilterButtons(List<BarButtonItem> barButtonItems) {
            _buttons = barButtonItems;
            foreach (var button in barButtonItems) {
                button.DownChanged += new ItemClickEventHandler(OnDownChanged);
            }
        }

        private BarButtonItem GetButtonByTag(string tag) {
            foreach (var button in _buttons) {
                if (button.Tag.Equals(tag)) {
                    return button;
                }
            }
            return null;
        }
        /// <summary>
        /// Resets to a default: every checkable button is released, then the two buttons with these
        /// tags are pressed.
        /// </summary>
        public void SyncButtonStates() {
            _isSetting = true;
            foreach (var item in _buttons) {
                if (item.CanDown)
                    item.Down = false;
            }
            GetButtonByTag(StringTable.CachedString348()).Down = true;
            GetButtonByTag(StringTable.CachedString1092()).Down = true;
            _isSetting = false;
            UpdateFindFilter();
        }

        /// <summary>
        /// Appends one fixed column string per pressed button, in this order. If only the buttons
        /// tagged CachedString348 and CachedString341 are down, the result is CachedString1093
        /// followed by CachedString1095; with none down the list is empty. _view must already be
        /// set by SetGridView.
        /// </summary>
        private void UpdateFindFilter() {
            string sFullFilter = String.Empty;
            if (GetButtonByTag(StringTable.CachedString348()).Down) {
                sFullFilter += StringTable.CachedString1093();
            }
            if (GetButtonByTag(StringTable.CachedString1092()).Down) {
                sFullFilter += StringTable.CachedString1094();
            }
            if (GetButtonByTag(StringTable.CachedString341()).Down) {
                sFullFilter += StringTable.CachedString1095();
            }
            if (GetButtonByTag(StringTable.CachedString1096()).Down) {
                sFullFilter += StringTable.CachedString1097();
            }
            if (GetButtonByTag(StringTable.CachedString1098()).Down) {
                sFullFilter += StringTable.CachedString1099();
            }
            _view.OptionsFind.FindFilterColumns = sFullFilter;
        }
        private void OnDownChanged(object sender, ItemClickEventArgs e) {
            if (_isSetting)
                return;
            UpdateFindFilter();
        }

        /// <summary>
        /// Only the first view is accepted and later calls are ignored; accepting one applies the
        /// default button states to it at once.
        /// </summary>
        public void SetGridView(GridView view) {
            if (_view != null)
                return;
            _view = view;
            SyncButtonStates();
        }


        internal void SetButtonCaptions(string checkOption, string checkAllOption) {
            GetButtonByTag(StringTable.CachedString1092()).Caption = checkAllOption;
            GetButtonByTag(StringTable.CachedString341()).Caption = checkOption;
            GetButtonByTag(StringTable.CachedString1100()).Caption = checkOption;
        }
    }

    internal class ColumnFilterButton {
        private BarButtonItem _button;
        private string _indicator;
        private DevExpress.XtraGrid.Columns.GridColumn _column;
        private ColumnFilterManager _parentHelper;
        /// <summary>
        /// Forces check style, so each click toggles Down.
        /// </summary>
        public ColumnFilterButton(ColumnFilterManager parentHelper, BarButtonItem button, DevExpress.XtraGrid.Columns.GridColumn column, string indicator) {
            _button = button;
            _column = column;
            _indicator = indicator;
            _parentHelper = parentHelper;
            button.ButtonStyle = BarButtonStyle.Check;
            button.ItemClick += new ItemClickEventHandler(OnItemClick);
        }

        private GridView View {
            get {
                return _parentHelper.View;
            }
        }
        public bool IsChecked {
            get { return _button.Down; }
        }
        internal string FilterText {
            get { return _indicator; }
        }

        internal bool IsForColumn(DevExpress.XtraGrid.Columns.GridColumn column) {
            return _column.Equals(column);
        }

        private void OnItemClick(object sender, ItemClickEventArgs e) {
            SetFilter(_column);
        }

        /// <summary>
        /// Rebuilds the whole filter for this button's column from every checked button on that
        /// column, not only this one; an empty result removes the column's filter, and anything
        /// else sets the combined text.
        /// </summary>
        private void SetFilter(DevExpress.XtraGrid.Columns.GridColumn column) {
            var sComplexFilter = _parentHelper.GetActiveFilterText(column);
            if (String.IsNullOrEmpty(sComplexFilter)) {
                View.ActiveFilter.Remove(column);
            } else {
                View.ActiveFilter.Add(column, new DevExpress.XtraGrid.Columns.ColumnFilterInfo(sComplexFilter));
            }
        }


        /// <summary>
        /// Substring test on the view's full filter string: the button shows pressed whenever its
        /// indicator text appears anywhere in that string.
        /// </summary>
        internal void RefreshCheckState() {
            _button.Down = View.ActiveFilterString.IndexOf(_indicator) >= 0;
        }
    }

    internal class ColumnFilterManager {

        private DevExpress.XtraGrid.Views.Grid.GridView _view;
        private List<ColumnFilterButton> _helpers;
        private BarButtonItem _barItem;
        public ColumnFilterManager(DevExpress.XtraGrid.Views.Grid.GridView view) {
            _view = view;
            _helpers = new List<ColumnFilterButton>();
            view.ColumnFilterChanged += new EventHandler(OnColumnFilterChanged);
        }

        public DevExpress.XtraGrid.Views.Grid.GridView View {
            get { return _view; }
        }

        private void OnColumnFilterChanged(object sender, EventArgs e) {
            UpdateFilters();

        }

        /// <summary>
        /// Re-derives each button's pressed state from the filter string, and enables the toggle
        /// item only while the view has an active filter; a null toggle item is skipped.
        /// </summary>
        private void UpdateFilters() {
            foreach (var helper in _helpers) {
                helper.RefreshCheckState();
            }

            if ((_barItem != null)) {
                _barItem.Enabled = !_view.ActiveFilter.IsEmpty;
            }
        }

        public void AddColumnButton(BarButtonItem barButtonItem, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string strIndicator) {
            _helpers.Add(new ColumnFilterButton(this, barButtonItem, gridColumn, strIndicator));

        }

        /// <summary>
        /// Syncs the toggle item's Enabled state at once rather than waiting for the next filter
        /// change.
        /// </summary>
        public void SetToggleButton(BarButtonItem barItem) {
            _barItem = barItem;
            UpdateFilters();
        }

        /// <summary>
        /// Walks the buttons in the order they were added and folds each checked one for this
        /// column into the text; with none checked it returns an empty string.
        /// </summary>
        internal string GetActiveFilterText(DevExpress.XtraGrid.Columns.GridColumn column) {
            string sFilter = String.Empty;
            foreach (var helper in _helpers) {
                if (helper.IsChecked && helper.IsForColumn(column)) {
                    sFilter = ConcateFilters(sFilter, helper.FilterText);
                }
            }
            return sFilter;
        }

        /// <summary>
        /// The first indicator is used as is, and each later one is merged with the text so far
        /// through the format string, so checked A, B and C give Format(Format(A, B), C).
        /// </summary>
        private string ConcateFilters(string oldFilter, string indicator) {
            if (!String.IsNullOrEmpty(oldFilter)) {
                oldFilter = String.Format(StringTable.CachedString1101(), oldFilter, indicator);
            } else {
                oldFilter = indicator;
            }
            return oldFilter;
        }
    }

    internal class FindControlFocusTracker : IDisposable {

        private RibbonControl _ribbon;
        private DevExpress.XtraGrid.Controls.FindControl _findControl;
        public FindControlFocusTracker(RibbonControl r, DevExpress.XtraGrid.Controls.FindControl f) {
            _ribbon = r;

            _findControl = f;
            Connect();
        }

        /// <summary>
        /// Hooks focus events on the find button, edit box and clear button, sets their images,
        /// takes both buttons out of the tab order, and re-measures the button widths.
        /// </summary>
        private void Connect() {
            _findControl.FindButton.GotFocus += new EventHandler(OnFindControl_GotFocus);
            _findControl.FindEdit.GotFocus += new EventHandler(OnFindControl_GotFocus);
            _findControl.ClearButton.GotFocus += new EventHandler(OnFindControl_GotFocus);
            _findControl.FindButton.Leave += new EventHandler(OnFindControl_Leave);
            _findControl.FindEdit.Leave += new EventHandler(OnFindControl_Leave);
            _findControl.ClearButton.Leave += new EventHandler(OnFindControl_Leave);
            _findControl.FindButton.Image = Strings.find16;
            _findControl.ClearButton.Image = Strings.clear_16;
            _findControl.FindButton.TabStop = false;
            _findControl.ClearButton.TabStop = false;
            _findControl.CalcButtonsBestFit();
        }

        /// <summary>
        /// Leave fires before the next control gets focus, so the check is posted with BeginInvoke
        /// to run after focus has moved; GotFocus can check at once.
        /// </summary>
        void OnFindControl_Leave(object sender, EventArgs e) {
            _findControl.BeginInvoke(new MethodInvoker(OnLeayveDelayed));
        }

        void OnFindControl_GotFocus(object sender, EventArgs e) {
            OnLeayveDelayed();
        }

        /// <summary>
        /// While any of the three parts has focus, the category with this key is shown and its
        /// first page is selected. Otherwise the category is hidden and the default category's
        /// first page is selected. The category must exist and have at least one page.
        /// </summary>
        private void OnLeayveDelayed() {
            if (_findControl.FindButton.Focused || _findControl.FindEdit.ContainsFocus || _findControl.ClearButton.Focused) {
                _ribbon.PageCategories[StringTable.CachedString1102()].Visible = true;
                _ribbon.SelectedPage = _ribbon.PageCategories[StringTable.CachedString1102()].Pages[0];
            } else {
                _ribbon.PageCategories[StringTable.CachedString1102()].Visible = false;
                _ribbon.SelectedPage = _ribbon.DefaultPageCategory.Pages[0];
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Removing with new delegates works because delegate equality compares target and method.
        /// </summary>
        public void Dispose() {
            _findControl.FindButton.GotFocus -= new EventHandler(OnFindControl_GotFocus);
            _findControl.FindEdit.GotFocus -= new EventHandler(OnFindControl_GotFocus);
            _findControl.ClearButton.GotFocus -= new EventHandler(OnFindControl_GotFocus);
            _findControl.FindButton.Leave -= new EventHandler(OnFindControl_Leave);
            _findControl.FindEdit.Leave -= new EventHandler(OnFindControl_Leave);
            _findControl.ClearButton.Leave -= new EventHandler(OnFindControl_Leave);
        }

        #endregion
    }
}
