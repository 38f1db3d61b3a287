namespace Zaltenor.Forms
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Ribbon;

    /// <summary>
    /// Base of the main window. Localizes itself on load; the window itself follows language
    /// changes (MainForm2 subscribes to LocalizerContext.EventUpdate).
    /// </summary>
    public class RibbonBaseForm : RibbonForm
    {
        protected virtual void _UpdateLocalization()
        {
        }

        /// <summary>
        /// Shows a common dialog owned by this window; callers on other threads Invoke it here.
        /// </summary>
        public DialogResult ShowModalDialog(CommonDialog dialog)
        {
            return dialog.ShowDialog(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!this.DesignMode)
                this._UpdateLocalization();
            base.OnLoad(e);
        }
    }
}
