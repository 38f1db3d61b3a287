namespace Zaltenor.MessageViewer.GUI
{
    partial class RegistrationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
            this._bt_registration = new DevExpress.XtraEditors.SimpleButton();
            this._key_edit = new DevExpress.XtraEditors.TextEdit();
            this._lb_caption = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRelease = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
            this.checkEditManualActivation = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlMachineKey = new DevExpress.XtraEditors.LabelControl();
            this.textEditPcKey = new DevExpress.XtraEditors.TextEdit();
            this.labelControlMachineId = new DevExpress.XtraEditors.LabelControl();
            this.textEditPcId = new DevExpress.XtraEditors.TextEdit();
            this.progress = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.linkLabelMail = new System.Windows.Forms.LinkLabel();
            this.simpleButtonProxy = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._key_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditManualActivation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPcKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPcId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bt_registration
            // 
            this._bt_registration.Location = new System.Drawing.Point(311, 171);
            this._bt_registration.Name = "_bt_registration";
            this._bt_registration.Size = new System.Drawing.Size(135, 23);
            this._bt_registration.TabIndex = 1;
            this._bt_registration.Text = "Register";
            this._bt_registration.Click += new System.EventHandler(this._bt_registration_Click);
            // 
            // _key_edit
            // 
            this._key_edit.Location = new System.Drawing.Point(135, 140);
            this._key_edit.Name = "_key_edit";
            this._key_edit.Size = new System.Drawing.Size(311, 20);
            this._key_edit.TabIndex = 0;
            // 
            // _lb_caption
            // 
            this._lb_caption.Location = new System.Drawing.Point(9, 143);
            this._lb_caption.Name = "_lb_caption";
            this._lb_caption.Size = new System.Drawing.Size(78, 13);
            this._lb_caption.TabIndex = 2;
            this._lb_caption.Text = "Serial key:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Image = Properties.Resources.Registration;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(15, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(32, 32);
            this.labelControl2.TabIndex = 4;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(365, 332);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(110, 23);
            this.simpleButton1.TabIndex = 5;
            this.simpleButton1.Text = "Close";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButtonRelease
            // 
            this.simpleButtonRelease.Location = new System.Drawing.Point(27, 171);
            this.simpleButtonRelease.Name = "simpleButtonRelease";
            this.simpleButtonRelease.Size = new System.Drawing.Size(135, 23);
            this.simpleButtonRelease.TabIndex = 6;
            this.simpleButtonRelease.Text = "Release license";
            this.simpleButtonRelease.Click += new System.EventHandler(this.simpleButtonRelease_Click);
            // 
            // linkLabelBuy
            // 
            this.linkLabelBuy.AutoSize = true;
            this.linkLabelBuy.Location = new System.Drawing.Point(7, 115);
            this.linkLabelBuy.Name = "linkLabelBuy";
            this.linkLabelBuy.Size = new System.Drawing.Size(255, 13);
            this.linkLabelBuy.TabIndex = 9;
            this.linkLabelBuy.TabStop = true;
            this.linkLabelBuy.Text = "Buy now";
            this.linkLabelBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuy_LinkClicked);
            // 
            // checkEditManualActivation
            // 
            this.checkEditManualActivation.Location = new System.Drawing.Point(100, 201);
            this.checkEditManualActivation.Name = "checkEditManualActivation";
            this.checkEditManualActivation.Properties.Caption = "Manual activation";
            this.checkEditManualActivation.Size = new System.Drawing.Size(347, 19);
            this.checkEditManualActivation.TabIndex = 19;
            this.checkEditManualActivation.CheckedChanged += new System.EventHandler(this.checkEditManualActivation_CheckedChanged);
            // 
            // labelControlMachineKey
            // 
            this.labelControlMachineKey.Location = new System.Drawing.Point(18, 257);
            this.labelControlMachineKey.Name = "labelControlMachineKey";
            this.labelControlMachineKey.Size = new System.Drawing.Size(59, 13);
            this.labelControlMachineKey.TabIndex = 18;
            this.labelControlMachineKey.Text = "Machine key:";
            // 
            // textEditPcKey
            // 
            this.textEditPcKey.Location = new System.Drawing.Point(102, 254);
            this.textEditPcKey.Name = "textEditPcKey";
            this.textEditPcKey.Size = new System.Drawing.Size(345, 20);
            this.textEditPcKey.TabIndex = 17;
            // 
            // labelControlMachineId
            // 
            this.labelControlMachineId.Location = new System.Drawing.Point(18, 231);
            this.labelControlMachineId.Name = "labelControlMachineId";
            this.labelControlMachineId.Size = new System.Drawing.Size(54, 13);
            this.labelControlMachineId.TabIndex = 16;
            this.labelControlMachineId.Text = "Machine ID:";
            // 
            // textEditPcId
            // 
            this.textEditPcId.Location = new System.Drawing.Point(102, 228);
            this.textEditPcId.Name = "textEditPcId";
            this.textEditPcId.Properties.ReadOnly = true;
            this.textEditPcId.Size = new System.Drawing.Size(345, 20);
            this.textEditPcId.TabIndex = 15;
            // 
            // progress
            // 
            this.progress.EditValue = 0;
            this.progress.Location = new System.Drawing.Point(102, 284);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(345, 18);
            this.progress.TabIndex = 14;
            this.progress.Visible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.linkLabelMail);
            this.groupControl2.Controls.Add(this.simpleButtonProxy);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.checkEditManualActivation);
            this.groupControl2.Controls.Add(this.labelControlMachineKey);
            this.groupControl2.Controls.Add(this.linkLabelBuy);
            this.groupControl2.Controls.Add(this.textEditPcKey);
            this.groupControl2.Controls.Add(this._key_edit);
            this.groupControl2.Controls.Add(this.labelControlMachineId);
            this.groupControl2.Controls.Add(this._bt_registration);
            this.groupControl2.Controls.Add(this.textEditPcId);
            this.groupControl2.Controls.Add(this._lb_caption);
            this.groupControl2.Controls.Add(this.progress);
            this.groupControl2.Controls.Add(this.simpleButtonRelease);
            this.groupControl2.Location = new System.Drawing.Point(12, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(463, 314);
            this.groupControl2.TabIndex = 42;
            this.groupControl2.Text = "Registration";
            // 
            // linkLabelMail
            // 
            this.linkLabelMail.Location = new System.Drawing.Point(86, 94);
            this.linkLabelMail.Name = "linkLabelMail";
            this.linkLabelMail.Size = new System.Drawing.Size(283, 18);
            this.linkLabelMail.TabIndex = 22;
            this.linkLabelMail.TabStop = true;
            this.linkLabelMail.Text = "Contact support";
            // 
            // simpleButtonProxy
            // 
            this.simpleButtonProxy.Location = new System.Drawing.Point(169, 171);
            this.simpleButtonProxy.Name = "simpleButtonProxy";
            this.simpleButtonProxy.Size = new System.Drawing.Size(135, 23);
            this.simpleButtonProxy.TabIndex = 21;
            this.simpleButtonProxy.Text = "Setup proxy";
            this.simpleButtonProxy.Click += new System.EventHandler(this.simpleButtonProxy_Click);
            // 
            // label1
            // 
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Location = new System.Drawing.Point(91, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 58);
            this.label1.TabIndex = 20;
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 367);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RegistrationForm";
            this.Load += new System.EventHandler(this.RegistrationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this._key_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditManualActivation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPcKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPcId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton _bt_registration;
        private DevExpress.XtraEditors.TextEdit _key_edit;
        private DevExpress.XtraEditors.LabelControl _lb_caption;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRelease;
        private System.Windows.Forms.LinkLabel linkLabelBuy;
        private DevExpress.XtraEditors.CheckEdit checkEditManualActivation;
        private DevExpress.XtraEditors.LabelControl labelControlMachineKey;
        private DevExpress.XtraEditors.TextEdit textEditPcKey;
        private DevExpress.XtraEditors.LabelControl labelControlMachineId;
        private DevExpress.XtraEditors.TextEdit textEditPcId;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progress;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonProxy;
        private System.Windows.Forms.LinkLabel linkLabelMail;
    }
}
