/*
 * Provides the base control for content modules hosted by MainForm2, where subclasses override the
 * virtual hooks such as GetMailGrid, GetSplitterPosition and OnRefreshed. SetActive pushes the
 * module's state to the host form: folder items, row count, zoom percent and the save item.
 * AttachMenuManager walks the control tree to hand out the menu manager and hooks grid filtering
 * so the count caption follows filtered rows. The host form is looked up on every access, so these
 * calls do nothing until the control sits on a MainForm2.
 */
namespace App.MailTools
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Dialogs;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraRichEdit;

    /// <summary>
    /// The base of a content module that the main form swaps into its panel (callers name it u).
    /// </summary>
    internal class u : ThemeAwareControl
    {
        protected string Caption = string.Empty;

        public u()
        {
        }

        /// <summary>
        /// Hides Control.ParentForm and calls FindForm on each read, so it is null while unparented
        /// or hosted by any other form type.
        /// </summary>
        internal new MainForm2 ParentForm
        {
            get { return FindForm() as MainForm2; }
        }

        /// <summary>
        /// OnRefreshed runs before ShouldRefresh is read, so a subclass can change state in
        /// OnRefreshed that decides whether saving is enabled.
        /// </summary>
        internal virtual void SetActive(bool force)
        {
            MainForm2 mainForm = ParentForm;
            if (mainForm == null)
            {
                return;
            }
            mainForm.SetFolderItemsEnabled(true);
            UpdateRowCount();
            // The splitter position is a fraction turned into a percent; the default 1 gives 100,
            // and 0.755 gives 75 because the cast truncates 75.5.
            mainForm.GetZoomController().SetZoomPercent((int)(GetSplitterPosition() * 100));
            OnRefreshed();
            mainForm.SetSaveItemEnabled(ShouldRefresh);
        }

        /// <summary>
        /// Counts the whole data source, not the filtered rows; a source that is not an
        /// ICollection, or a missing grid, clears the caption with null.
        /// </summary>
        internal void UpdateRowCount()
        {
            if (ParentForm == null)
            {
                return;
            }
            if (MainGrid == null)
            {
                ParentForm.UpdateCountCaption(null);
                return;
            }

            ICollection collection = MainGrid.DataSource as ICollection;

            if (collection == null)
            {
                ParentForm.UpdateCountCaption(null);
                return;
            }

            ParentForm.UpdateCountCaption(collection.Count);
        }

        internal virtual void Initialize()
        {
        }

        /// <summary>
        /// Each call adds the filter handler again to the main view.
        /// </summary>
        internal virtual void AttachMenuManager(IDXMenuManager menuManager, object state)
        {
            this.AssignMenuManager(Controls, menuManager);

            if (MainGrid != null && MainGrid.MainView is ColumnView)
            {
                ((ColumnView) MainGrid.MainView).ColumnFilterChanged += this.OnColumnFilterChanged;
            }
        }

        /// <summary>
        /// DataRowCount counts the rows left after the view's filter, unlike the source count in
        /// UpdateRowCount.
        /// </summary>
        internal void ShowRowCount(ColumnView view)
        {
            if (ParentForm == null)
            {
                return;
            }

            ParentForm.UpdateCountCaption(view.DataRowCount);
        }

        private void OnColumnFilterChanged(object sender, EventArgs e)
        {
            ShowRowCount(sender as ColumnView);
        }

        /// <summary>
        /// Recursion stops at grids and editors, so controls nested inside them are not visited.
        /// </summary>
        private void AssignMenuManager(Control.ControlCollection controls, IDXMenuManager menuManager)
        {
            foreach (Control control in controls)
            {
                if (control is GridControl)
                {
                    ((EditorContainer) control).MenuManager = menuManager;
                    continue;
                }

                if (control is BaseEdit)
                {
                    ((BaseEdit) control).MenuManager = menuManager;
                    continue;
                }
                AssignMenuManager(control.Controls, menuManager);
            }
        }

        protected virtual bool ShouldRefresh
        {
            get { return true; }
        }

        protected virtual void OnRefreshed()
        {
        }

        public virtual double GetSplitterPosition()
        {
            return 1;
        }

        public virtual void ApplySplitterPosition(double value)
        {
        }

        public virtual IPrintable Printable
        {
            get { return MainGrid; }
        }

        public virtual IPrintable PrintTarget
        {
            get { return MainGrid; }
        }

        /// <summary>
        /// Resolves GetMailGrid on every read; the default null leaves Printable, PrintTarget and
        /// the row count empty.
        /// </summary>
        public GridControl MainGrid
        {
            get { return GetMailGrid(); }
        }

        public virtual GridControl GetMailGrid()
        {
            return null;
        }

        protected virtual bool IsLocked
        {
            get { return false; }
        }

        protected virtual bool IsBusy
        {
            get { return false; }
        }

        protected virtual bool ShowsFilter
        {
            get { return false; }
        }

        /// <summary>
        /// No-op by default; modules override it to handle the input.
        /// </summary>
        protected internal virtual void ExecuteCommand(string input)
        {
        }
        protected internal virtual void HandleFindShortcut(KeyEventArgs input)
        {
        }
        protected internal virtual RichEditControl RichEditor
        {
            get { return null; }
        }

        /// <summary>
        /// Defaults to the runtime type name, so each subclass reports its own name.
        /// </summary>
        public virtual string ComponentName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Title always returns the raw Caption, while GetCaption can be overridden to return other
        /// text.
        /// </summary>
        public string Title
        {
            get { return Caption; }
        }

        public virtual string GetCaption()
        {
            return Caption;
        }

        /// <summary>Text the main form shows after the folder name; none by default.</summary>
        internal virtual string GetStatusText()
        {
            return null;
        }

        internal virtual void SaveSelectionState()
        {
        }

        internal MainForm2 GetExplorerHost()
        {
            return ParentForm;
        }

        // The name the main form's zoom bar calls.
        internal void SetZoomFactor(double factor)
        {
            ApplySplitterPosition(factor);
        }

    }


}
