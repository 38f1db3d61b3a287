using System;

namespace Zaltenor.MessageViewer.GUI
{
    public class SetupProxyDialog : Zaltenor.Forms.BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public SetupProxyDialog()
        {
            InitializeComponent();
        }

        protected override void _UpdateLocalization() {
            this.OKButton.Text = Zaltenor.MV.Localizer.Button_OK;
            this.CancelBtn.Text = Zaltenor.MV.Localizer.Button_Cancel;
            this.labelControlProxyServer.Text = Zaltenor.MV.Localizer.Activation_ProxyServer;
            this.labelControlProxyUser.Text = Zaltenor.MV.Localizer.Activation_ProxyUser;
            this.labelControlProxyPassword.Text = Zaltenor.MV.Localizer.Activation_ProxyPassword;
            this.checkEditUseProxy.Text = Zaltenor.MV.Localizer.Activation_ProxyEnable;
            this.Text = Zaltenor.MV.Localizer.Activation_ProxyDialogTitle;
		}

        private void SetupProxyDialog_Activated(object sender, EventArgs e)
        {
            textEditProxyServer.Text = MV.AppContext.GetSettings().ActivationProxyHost;
            textEditProxyUser.Text = MV.AppContext.GetSettings().ActivationProxyUser;
            textEditProxyPassword.Text = MV.AppContext.GetSettings().ActivationProxyPassword;
            checkEditUseProxy.Checked = MV.AppContext.GetSettings().ActivationProxyEnabled;
            checkEditUseProxy_CheckedChanged(this, null);
        }

        private void checkEditUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = checkEditUseProxy.Checked;
            textEditProxyServer.Enabled = isChecked;
            textEditProxyUser.Enabled = isChecked;
            textEditProxyPassword.Enabled = isChecked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditUseProxy = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlProxyServer = new DevExpress.XtraEditors.LabelControl();
            this.textEditProxyServer = new DevExpress.XtraEditors.TextEdit();
            this.labelControlProxyUser = new DevExpress.XtraEditors.LabelControl();
            this.textEditProxyUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControlProxyPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditProxyPassword = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(222, 160);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(96, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(324, 160);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(96, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            // 
            // checkEditUseProxy
            // 
            this.checkEditUseProxy.Location = new System.Drawing.Point(12, 12);
            this.checkEditUseProxy.Name = "checkEditUseProxy";
            this.checkEditUseProxy.Properties.Caption = "Use Proxy server";
            this.checkEditUseProxy.Size = new System.Drawing.Size(408, 19);
            this.checkEditUseProxy.TabIndex = 0;
            this.checkEditUseProxy.CheckedChanged += new System.EventHandler(this.checkEditUseProxy_CheckedChanged);
            // 
            // labelControlProxyServer
            // 
            this.labelControlProxyServer.Location = new System.Drawing.Point(14, 50);
            this.labelControlProxyServer.Name = "labelControlProxyServer";
            this.labelControlProxyServer.Size = new System.Drawing.Size(69, 13);
            this.labelControlProxyServer.TabIndex = 6;
            this.labelControlProxyServer.Text = "Server Address";
            // 
            // textEditProxyServer
            // 
            this.textEditProxyServer.Location = new System.Drawing.Point(151, 47);
            this.textEditProxyServer.Name = "textEditProxyServer";
            this.textEditProxyServer.Size = new System.Drawing.Size(269, 20);
            this.textEditProxyServer.TabIndex = 1;
            // 
            // labelControlProxyUser
            // 
            this.labelControlProxyUser.Location = new System.Drawing.Point(14, 85);
            this.labelControlProxyUser.Name = "labelControlProxyUser";
            this.labelControlProxyUser.Size = new System.Drawing.Size(59, 13);
            this.labelControlProxyUser.TabIndex = 7;
            this.labelControlProxyUser.Text = "User Name";
            // 
            // textEditProxyUser
            // 
            this.textEditProxyUser.Location = new System.Drawing.Point(151, 82);
            this.textEditProxyUser.Name = "textEditProxyUser";
            this.textEditProxyUser.Size = new System.Drawing.Size(269, 20);
            this.textEditProxyUser.TabIndex = 2;
            // 
            // labelControlProxyPassword
            // 
            this.labelControlProxyPassword.Location = new System.Drawing.Point(14, 120);
            this.labelControlProxyPassword.Name = "labelControlProxyPassword";
            this.labelControlProxyPassword.Size = new System.Drawing.Size(83, 13);
            this.labelControlProxyPassword.TabIndex = 8;
            this.labelControlProxyPassword.Text = "User\'s Password";
            // 
            // textEditProxyPassword
            // 
            this.textEditProxyPassword.Location = new System.Drawing.Point(151, 117);
            this.textEditProxyPassword.Name = "textEditProxyPassword";
            this.textEditProxyPassword.Size = new System.Drawing.Size(269, 20);
            this.textEditProxyPassword.TabIndex = 3;
            // 
            // SetupProxyDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 195);
            this.ControlBox = false;
            this.Controls.Add(this.labelControlProxyPassword);
            this.Controls.Add(this.textEditProxyPassword);
            this.Controls.Add(this.labelControlProxyUser);
            this.Controls.Add(this.textEditProxyUser);
            this.Controls.Add(this.checkEditUseProxy);
            this.Controls.Add(this.labelControlProxyServer);
            this.Controls.Add(this.textEditProxyServer);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupProxyDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy Server Setup";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.SetupProxyDialog_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.SimpleButton CancelBtn;
        private DevExpress.XtraEditors.LabelControl labelControlProxyServer;
        private DevExpress.XtraEditors.LabelControl labelControlProxyUser;
        private DevExpress.XtraEditors.LabelControl labelControlProxyPassword;
        internal DevExpress.XtraEditors.CheckEdit checkEditUseProxy;
        internal DevExpress.XtraEditors.TextEdit textEditProxyServer;
        internal DevExpress.XtraEditors.TextEdit textEditProxyUser;
        internal DevExpress.XtraEditors.TextEdit textEditProxyPassword;
    }
}
