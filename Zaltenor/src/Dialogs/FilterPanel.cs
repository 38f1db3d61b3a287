/*
 * Lets the user build a filter string in a DevExpress FilterEditorControl and apply it to a grid
 * view's data, and keeps a reusable list of such strings in the application settings. The
 * constructor creates the editor, and BindGridView points it at the grid's DataSource. The toolbar
 * buttons then apply, reset, save or drop the current string. The filter-bar combo shows the
 * active string, and its items mirror the FiltersList setting: the constructor loads them, and
 * SaveFiltersList rewrites the setting after each add or remove.
 */
namespace Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Specialized;
    using Zaltenor.Forms;
    using DevExpress.XtraGrid.Views.Grid;
    using Zaltenor.MV;
    using DevExpress.XtraFilterEditor;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using App.Resources;
    using Localizer = Zaltenor.MV.Localizer;

    internal class FilterPanel : BaseControl
    {
        private FilterEditorControl filterEditor;
        private GridView gridView;
        private IContainer components;
        private BarManager barManager;
        private Bar toolsBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem applyButton;
        private BarButtonItem resetButton;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private BarButtonItem addToListButton;
        private BarButtonItem removeFromListButton;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private Bar filterBar;
        /// <summary>
        /// Shows the active filter string, and its combo items are the saved list. A change to its
        /// value re-applies a filter through OnFilterEditValueChanged.
        /// </summary>
        private BarEditItem filtersListItem;
        private RepositoryItemComboBox filtersComboBox;

        public FilterPanel()
        {
            InitializeComponent();
            // In design mode the editor is never created, so filterEditor stays null there.
            if (base.DesignMode)
            {
                return;
            }
            filterEditor = new FilterEditorControl();
            filterEditor.Parent = this;
            filterEditor.Dock = DockStyle.Fill;
            filterEditor.ViewMode = FilterEditorViewMode.VisualAndText;
            filterEditor.Show();
            if (Zaltenor.MV.AppContext.GetSettings().FiltersList != null && Zaltenor.MV.AppContext.GetSettings().FiltersList.Count > 0)
            {
                (filtersListItem.Edit as RepositoryItemComboBox).Items.AddRange(Zaltenor.MV.AppContext.GetSettings().FiltersList);
            }
        }

        protected override void _UpdateLocalization()
        {
            toolsBar.Text = Localizer.Form_Filter_barToolsText;
            filterBar.Text = Localizer.Form_Filter_barEditText;
            applyButton.Caption = Localizer.Form_Filter_FilterApply;
            resetButton.Caption = Localizer.Form_Filter_FilterReset;
            addToListButton.Caption = Localizer.Form_Filter_AddToList;
            removeFromListButton.Caption = Localizer.Form_Filter_bbRemoveFromList;
            filtersListItem.Caption = Localizer.Form_Filter_FiltersList;
        }

        private void OnApplyClick(object sender, ItemClickEventArgs e)
        {
            // Copies the editor's string into the combo first so the bar shows the filter being
            // applied.
            filtersListItem.EditValue = filterEditor.FilterString;
            filterEditor.ApplyFilter();
        }

        /// <summary>
        /// Call this before applying or resetting, because filters are built and applied against
        /// this view's DataSource.
        /// </summary>
        public void BindGridView(GridView view)
        {
            gridView = view;
            filterEditor.SourceControl = gridView.DataSource;
        }

        private void OnResetClick(object sender, ItemClickEventArgs e)
        {
            filtersListItem.EditValue = string.Empty;
            filterEditor.FilterString = string.Empty;
            filterEditor.ApplyFilter();
        }

        private void OnFilterEditValueChanged(object sender, EventArgs e)
        {
            // Every new value, whether typed, picked from the saved list or set by another handler
            // here, is pushed into the editor and applied.
            BarEditItem barEditItem = sender as BarEditItem;
            filterEditor.FilterString = barEditItem.EditValue.ToString();
            try
            {
                filterEditor.ApplyFilter();
            }
            catch
            {
                // If the editor cannot apply the string, both the combo and the editor are cleared
                // and the empty filter is applied, which leaves the data unfiltered.
                barEditItem.EditValue = string.Empty;
                filterEditor.FilterString = string.Empty;
                filterEditor.ApplyFilter();
            }
        }

        private void OnAddToListClick(object sender, ItemClickEventArgs e)
        {
            // Skips an empty filter and exact duplicates. For example, if the saved list holds
            // "[Qty] > 5" and the editor has the same string, IndexOf returns 0 and nothing is
            // added or saved.
            if (!string.IsNullOrEmpty(filterEditor.FilterString) && (filtersListItem.Edit as RepositoryItemComboBox).Items.IndexOf(filterEditor.FilterString) == -1)
            {
                (filtersListItem.Edit as RepositoryItemComboBox).Items.Add(filterEditor.FilterString);
                SaveFiltersList();
            }
        }

        private void OnRemoveFromListClick(object sender, ItemClickEventArgs e)
        {
            if (filtersListItem.EditValue != null && (filtersListItem.Edit as RepositoryItemComboBox).Items.IndexOf(filtersListItem.EditValue) > -1)
            {
                (filtersListItem.Edit as RepositoryItemComboBox).Items.Remove(filtersListItem.EditValue);
                SaveFiltersList();
            }
            // The combo is cleared whether or not anything was removed, so it is blank after every
            // click.
            filtersListItem.EditValue = string.Empty;
        }

        /// <summary>
        /// Rebuilds the setting from the combo items in their current order instead of patching it,
        /// and first creates the collection when the setting holds none.
        /// </summary>
        private void SaveFiltersList()
        {
            if (Zaltenor.MV.AppContext.GetSettings().FiltersList == null)
            {
                Zaltenor.MV.AppContext.GetSettings().FiltersList = new StringCollection();
            }
            Zaltenor.MV.AppContext.GetSettings().FiltersList.Clear();
            for (int i = 0; i < (filtersListItem.Edit as RepositoryItemComboBox).Items.Count; i++)
            {
                Zaltenor.MV.AppContext.GetSettings().FiltersList.Add((filtersListItem.Edit as RepositoryItemComboBox).Items[i] as string);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts two top bars on the bar manager: the tools bar in row 0 holds the four buttons, and
        /// the filter bar in row 1 holds the combo. Each item's event is wired to its handler, and
        /// item ids 0, 1, 3, 4 and 7 stay below MaxItemId 8.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FilterPanel));
            this.barManager = new BarManager(this.components);
            this.toolsBar = new Bar();
            this.applyButton = new BarButtonItem();
            this.resetButton = new BarButtonItem();
            this.addToListButton = new BarButtonItem();
            this.removeFromListButton = new BarButtonItem();
            this.filterBar = new Bar();
            this.filtersListItem = new BarEditItem();
            this.filtersComboBox = new RepositoryItemComboBox();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new RepositoryItemComboBox();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.filtersComboBox)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new Bar[] { this.toolsBar, this.filterBar });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] { this.applyButton, this.resetButton, this.addToListButton, this.removeFromListButton, this.filtersListItem });
            this.barManager.MaxItemId = 8;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemComboBox1, this.repositoryItemComboBox2, this.filtersComboBox });
            // 
            // toolsBar
            // 
            this.toolsBar.BarName = StringTable.CachedString319();
            this.toolsBar.DockCol = 0;
            this.toolsBar.DockRow = 0;
            this.toolsBar.DockStyle = BarDockStyle.Top;
            this.toolsBar.FloatLocation = new Point(439, 107);
            this.toolsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.applyButton),
                new LinkPersistInfo(this.resetButton),
                new LinkPersistInfo(this.addToListButton),
                new LinkPersistInfo(this.removeFromListButton)});
            this.toolsBar.OptionsBar.MultiLine = true;
            this.toolsBar.Text = StringTable.CachedString1383();
            // 
            // applyButton
            // 
            this.applyButton.Caption = StringTable.CachedString1384();
            this.applyButton.Glyph = (Image)resources.GetObject(StringTable.CachedString1385());
            this.applyButton.Hint = StringTable.CachedString321();
            this.applyButton.Id = 0;
            this.applyButton.Name = StringTable.CachedString1386();
            this.applyButton.ItemClick += new ItemClickEventHandler(this.OnApplyClick);
            // 
            // resetButton
            // 
            this.resetButton.Caption = StringTable.CachedString1387();
            this.resetButton.Glyph = (Image)resources.GetObject(StringTable.CachedString1388());
            this.resetButton.Id = 1;
            this.resetButton.Name = StringTable.CachedString1389();
            this.resetButton.ItemClick += new ItemClickEventHandler(this.OnResetClick);
            // 
            // addToListButton
            // 
            this.addToListButton.Caption = StringTable.CachedString1390();
            this.addToListButton.Glyph = (Image)resources.GetObject(StringTable.CachedString1391());
            this.addToListButton.Id = 3;
            this.addToListButton.Name = StringTable.CachedString1392();
            this.addToListButton.ItemClick += new ItemClickEventHandler(this.OnAddToListClick);
            // 
            // removeFromListButton
            // 
            this.removeFromListButton.Caption = StringTable.CachedString1393();
            this.removeFromListButton.Glyph = (Image)resources.GetObject(StringTable.CachedString1394());
            this.removeFromListButton.Id = 4;
            this.removeFromListButton.Name = StringTable.CachedString1395();
            this.removeFromListButton.ItemClick += new ItemClickEventHandler(this.OnRemoveFromListClick);
            // 
            // filterBar
            // 
            this.filterBar.BarName = StringTable.CachedString320();
            this.filterBar.DockCol = 0;
            this.filterBar.DockRow = 1;
            this.filterBar.DockStyle = BarDockStyle.Top;
            this.filterBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.filtersListItem)});
            this.filterBar.Text = StringTable.CachedString1396();
            // 
            // filtersListItem
            // 
            this.filtersListItem.AutoFillWidth = true;
            this.filtersListItem.Caption = StringTable.CachedString1396();
            this.filtersListItem.Edit = this.filtersComboBox;
            this.filtersListItem.Id = 7;
            this.filtersListItem.Name = StringTable.CachedString1397();
            this.filtersListItem.EditValueChanged += new EventHandler(this.OnFilterEditValueChanged);
            // 
            // filtersComboBox
            // 
            this.filtersComboBox.AutoHeight = false;
            this.filtersComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.filtersComboBox.Name = StringTable.CachedString1398();
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(466, 54);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 249);
            this.barDockControlBottom.Size = new Size(466, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 54);
            this.barDockControlLeft.Size = new Size(0, 195);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(466, 54);
            this.barDockControlRight.Size = new Size(0, 195);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AccessibleRole = AccessibleRole.List;
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemComboBox1.Name = StringTable.CachedString1399();
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemComboBox2.Name = StringTable.CachedString1400();
            // 
            // FilterPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringTable.CachedString1401();
            this.Size = new Size(466, 249);
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.filtersComboBox)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
