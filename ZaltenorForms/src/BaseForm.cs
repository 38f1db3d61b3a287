namespace Zaltenor.Forms
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Zaltenor.Toys;

    /// <summary>
    /// Base of the program's dialogs: localizes itself on load and whenever the language changes,
    /// and closes on Escape when CloseByEscape is set.
    /// </summary>
    public class BaseForm : XtraForm
    {
        private bool _closeByEscape;
        private bool _localizerHooked;

        public bool CloseByEscape
        {
            get { return this._closeByEscape; }
            set { this._closeByEscape = value; }
        }

        /// <summary>
        /// Opens the address through the shell; an empty address (a blank hidden string) opens nothing.
        /// </summary>
        public static void GotoURL(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            Process.Start(url);
        }

        protected virtual void _UpdateLocalization()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this._UpdateLocalization();
                LocalizerContext.EventUpdate += this._LocalizerContext_EventUpdate;
                this._localizerHooked = true;
            }
            base.OnLoad(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this._closeByEscape && keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this._localizerHooked)
            {
                LocalizerContext.EventUpdate -= this._LocalizerContext_EventUpdate;
                this._localizerHooked = false;
            }
            base.Dispose(disposing);
        }

        private void _LocalizerContext_EventUpdate(object sender, EventArgs e)
        {
            this._UpdateLocalization();
        }
    }
}
