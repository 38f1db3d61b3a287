/*
 * A modal dialog for editing the activation proxy settings: an enable checkbox and text boxes for
 * the host, user and password. On the first activation after the form is shown, it fills the boxes
 * from the application settings and matches their enabled state to the checkbox. Hiding the form
 * clears the loaded flag, so the next showing reloads the stored values. The form itself never
 * writes the settings back. Its edits and checkbox are internal, so code in the same assembly can
 * read the entered values after OK closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using App.Resources;

namespace Activation
{
    class ProxySettingsForm : Zaltenor.Forms.BaseForm
    {
        internal DevExpress.XtraEditors.TextEdit proxyServerEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl proxyServerLabel;
        internal DevExpress.XtraEditors.CheckEdit proxyEnableCheck;
        private DevExpress.XtraEditors.LabelControl proxyUserLabel;
        private DevExpress.XtraEditors.LabelControl proxyPasswordLabel;
        internal DevExpress.XtraEditors.TextEdit proxyUserEdit;
        internal DevExpress.XtraEditors.TextEdit proxyPasswordEdit;
        /// <summary>
        /// Set to true once the fields are filled for the current showing, and reset when the form
        /// is hidden.
        /// </summary>
        private bool settingsLoaded;

        #region Program
        public ProxySettingsForm()
            : base()
        {
            InitializeComponent();
        }

        private IContainer components = null;

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, never from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Replaces the designer captions with localized text.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            okButton.Text = Zaltenor.MV.Localizer.Button_OK;
            cancelButton.Text = Zaltenor.MV.Localizer.Button_Cancel;
            proxyServerLabel.Text = Zaltenor.MV.Localizer.Activation_ProxyServer;
            proxyUserLabel.Text = Zaltenor.MV.Localizer.Activation_ProxyUser;
            proxyPasswordLabel.Text = Zaltenor.MV.Localizer.Activation_ProxyPassword;
            proxyEnableCheck.Text = Zaltenor.MV.Localizer.Activation_ProxyEnable;
            Text = Zaltenor.MV.Localizer.Activation_ProxyDialogTitle;
        }

        #region Program
        /// <summary>
        /// Builds a fixed 432x195 dialog. Tab order runs checkbox, server, user, password, OK, then
        /// Cancel, with the labels after. OK is the AcceptButton, so Enter closes the dialog with
        /// DialogResult.OK. With ControlBox off, Cancel is the button for closing without
        /// accepting.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.proxyEnableCheck = new DevExpress.XtraEditors.CheckEdit();
            this.proxyServerLabel = new DevExpress.XtraEditors.LabelControl();
            this.proxyServerEdit = new DevExpress.XtraEditors.TextEdit();
            this.proxyUserLabel = new DevExpress.XtraEditors.LabelControl();
            this.proxyUserEdit = new DevExpress.XtraEditors.TextEdit();
            this.proxyPasswordLabel = new DevExpress.XtraEditors.LabelControl();
            this.proxyPasswordEdit = new DevExpress.XtraEditors.TextEdit();
            
            ((System.ComponentModel.ISupportInitialize)(this.proxyEnableCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyServerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyUserEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyPasswordEdit.Properties)).BeginInit();
            this.SuspendLayout();

            // okButton
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(222, 160);
            this.okButton.Name = StringTable.CachedString165();
            this.okButton.Size = new System.Drawing.Size(96, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = StringTable.CachedString166();

            // cancelButton
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(324, 160);
            this.cancelButton.Name = StringTable.CachedString167();
            this.cancelButton.Size = new System.Drawing.Size(96, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = StringTable.CachedString168();

            // proxyEnableCheck
            this.proxyEnableCheck.Location = new System.Drawing.Point(12, 12);
            this.proxyEnableCheck.Name = StringTable.CachedString169();
            this.proxyEnableCheck.Properties.Caption = StringTable.CachedString170();
            this.proxyEnableCheck.Size = new System.Drawing.Size(408, 19);
            this.proxyEnableCheck.TabIndex = 0;
            this.proxyEnableCheck.CheckedChanged += new System.EventHandler(this.proxyEnableCheck_CheckedChanged);

            // proxyServerLabel
            this.proxyServerLabel.Location = new System.Drawing.Point(14, 50);
            this.proxyServerLabel.Name = StringTable.CachedString171();
            this.proxyServerLabel.Size = new System.Drawing.Size(69, 13);
            this.proxyServerLabel.TabIndex = 6;
            this.proxyServerLabel.Text = StringTable.CachedString172();

            // proxyServerEdit
            this.proxyServerEdit.Location = new System.Drawing.Point(151, 47);
            this.proxyServerEdit.Name = StringTable.CachedString173();
            this.proxyServerEdit.Size = new System.Drawing.Size(269, 20);
            this.proxyServerEdit.TabIndex = 1;

            // proxyUserLabel
            this.proxyUserLabel.Location = new System.Drawing.Point(14, 85);
            this.proxyUserLabel.Name = StringTable.CachedString174();
            this.proxyUserLabel.Size = new System.Drawing.Size(59, 13);
            this.proxyUserLabel.TabIndex = 7;
            this.proxyUserLabel.Text = StringTable.CachedString175();

            // proxyUserEdit
            this.proxyUserEdit.Location = new System.Drawing.Point(151, 82);
            this.proxyUserEdit.Name = StringTable.CachedString176();
            this.proxyUserEdit.Size = new System.Drawing.Size(269, 20);
            this.proxyUserEdit.TabIndex = 2;

            // proxyPasswordLabel
            this.proxyPasswordLabel.Location = new System.Drawing.Point(14, 120);
            this.proxyPasswordLabel.Name = StringTable.CachedString177();
            this.proxyPasswordLabel.Size = new System.Drawing.Size(83, 13);
            this.proxyPasswordLabel.TabIndex = 8;
            this.proxyPasswordLabel.Text = StringTable.CachedString178();

            // proxyPasswordEdit
            this.proxyPasswordEdit.Location = new System.Drawing.Point(151, 117);
            this.proxyPasswordEdit.Name = StringTable.CachedString179();
            this.proxyPasswordEdit.Size = new System.Drawing.Size(269, 20);
            this.proxyPasswordEdit.TabIndex = 3;

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 195);
            this.ControlBox = false;
            this.Controls.Add(this.proxyPasswordLabel);
            this.Controls.Add(this.proxyPasswordEdit);
            this.Controls.Add(this.proxyUserLabel);
            this.Controls.Add(this.proxyUserEdit);
            this.Controls.Add(this.proxyEnableCheck);
            this.Controls.Add(this.proxyServerLabel);
            this.Controls.Add(this.proxyServerEdit);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.CachedString180();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.CachedString181();
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.ProxySettingsForm_Activated);

            ((System.ComponentModel.ISupportInitialize)(this.proxyEnableCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyServerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyUserEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyPasswordEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Fields are loaded from settings on the first activation after the form is shown.
        /// Later activations keep the edits made in the dialog.
        /// </summary>
        private void ProxySettingsForm_Activated(object sender, EventArgs e)
        {
            if (settingsLoaded)
                return;
            settingsLoaded = true;
            proxyServerEdit.Text = Zaltenor.MV.AppContext.GetSettings().ActivationProxyHost;
            proxyUserEdit.Text = Zaltenor.MV.AppContext.GetSettings().ActivationProxyUser;
            proxyPasswordEdit.Text = Zaltenor.MV.AppContext.GetSettings().ActivationProxyPassword;
            proxyEnableCheck.Checked = Zaltenor.MV.AppContext.GetSettings().ActivationProxyEnabled;
            
            // Setting Checked does not raise CheckedChanged when the value stays the same, so the
            // handler is called directly to match the enabled state of the edit boxes. It passes
            // null event args, which the handler never reads.
            proxyEnableCheck_CheckedChanged(this, null);
        }

        /// <summary>
        /// If the user edits the host and then cancels, hiding clears the flag, and the next
        /// showing displays the stored host again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!Visible)
                settingsLoaded = false;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// The server, user and password boxes are editable only while the proxy checkbox is
        /// checked.
        /// </summary>
        private void proxyEnableCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only disables the boxes. Their text is kept, so it comes back unchanged
            // when the box is checked again.
            bool enabled = proxyEnableCheck.Checked;

            proxyServerEdit.Enabled = enabled;
            proxyUserEdit.Enabled = enabled;
            proxyPasswordEdit.Enabled = enabled;
        }
    }
}
