// Stand-in for the DevExpress suite (XtraGrid): a control whose DataGridView shows the rows of its DataSource through its main view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public string RelationName { get; set; }
    }

    public class GridLevelTree
    {
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridControl : EditorContainer, ISupportInitialize, IPrintable
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly GridPanel Grid;
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Grid = new GridPanel
            {
                Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AutoGenerateColumns = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, BorderStyle = System.Windows.Forms.BorderStyle.None,
            };
            Controls.Add(Grid);
            Grid.KeyDown += (s, e) => { ProcessGridKey?.Invoke(this, e); if (!e.Handled) OnKeyDown(e); };
            Grid.KeyUp += (s, e) => OnKeyUp(e);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseMove += (s, e) => OnMouseMove(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; (mainView as ColumnView)?.OnDataSourceChanged(); }
        }

        public BaseView MainView
        {
            get { return mainView; }
            // Setting MainView does not add the view to ViewCollection in this stub. In
            // DevExpress, ViewCollection also holds the main view.
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        /// <summary>
        /// Every grid shares UserLookAndFeel.Default in this stub. In DevExpress, each control has
        /// its own LookAndFeel object.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
        /// <summary>
        /// This stub always reports true. DevExpress reports whether its printing library can be
        /// used.
        /// </summary>
        public bool IsPrintingAvailable { get { return true; } }

        public event KeyEventHandler ProcessGridKey;

        public void RefreshDataSource()
        {
            (mainView as ColumnView)?.RefreshData();
        }

        public new bool Focus()
        {
            return Grid.Focus();
        }

        /// <summary>
        /// This stub previews and prints plain text rows from GetPrintRows through
        /// TextPrintDocument. DevExpress prints through its own printing system.
        /// </summary>
        public void ShowPrintPreview()
        {
            using (PrintDocument document = CreatePrintDocument())
                TextPrintDocument.ShowPreview(document);
        }

        public void PrintDialog()
        {
            using (PrintDocument document = CreatePrintDocument())
                TextPrintDocument.Print(document, true);
        }

        /// <summary>The view's visible columns and rows (selected rows only when OptionsPrint asks so), as text.</summary>
        internal List<string[]> GetPrintRows()
        {
            ColumnView view = mainView as ColumnView;
            return view == null ? new List<string[]>() : view.GetTextRows(view is GridView && ((GridView)view).OptionsPrint.PrintSelectedRowsOnly);
        }

        private PrintDocument CreatePrintDocument()
        {
            return new TextPrintDocument(GetPrintRows()) { DocumentName = Name };
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { (mainView as ColumnView)?.OnDataSourceChanged(); }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>The DataGridView inside a GridControl. It resets its current cell when its handle or binding context is made; Rebinding tells the view so.</summary>
    internal class GridPanel : DataGridView
    {
        internal bool Rebinding;
        internal event EventHandler Rebound;

        protected override void OnHandleCreated(EventArgs e)
        {
            Rebind(() => base.OnHandleCreated(e));
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            Rebind(() => base.OnBindingContextChanged(e));
        }

        private void Rebind(Action action)
        {
            Rebinding = true;
            try
            {
                action();
            }
            finally
            {
                Rebinding = false;
            }
            Rebound?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraGrid.Controls
{
    /// <summary>The grid's find panel: a text box with find and clear buttons.</summary>
    public class FindControl : Control
    {
        public FindControl()
        {
            FindEdit = new TextBox { Dock = DockStyle.Fill };
            FindButton = new Button { Dock = DockStyle.Right, Text = "Find" };
            ClearButton = new Button { Dock = DockStyle.Right, Text = "Clear" };
            Controls.AddRange(new Control[] { FindEdit, FindButton, ClearButton });
        }

        public TextBox FindEdit { get; private set; }
        public Button FindButton { get; private set; }
        public Button ClearButton { get; private set; }

        public void CalcButtonsBestFit()
        {
            foreach (Button button in new[] { FindButton, ClearButton })
                button.Width = button.GetPreferredSize(Size.Empty).Width;
        }
    }
}
