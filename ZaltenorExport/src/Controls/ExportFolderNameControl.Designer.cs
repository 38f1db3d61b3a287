namespace Zaltenor.Export.Controls
{
    partial class ExportFolderNameControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btbrowse_of = new DevExpress.XtraEditors.SimpleButton();
            this._folder_of = new DevExpress.XtraEditors.TextEdit();
            this._userfolder_of = new DevExpress.XtraEditors.CheckEdit();
            this._askfolder_of = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this._folder_of.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._userfolder_of.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._askfolder_of.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btbrowse_of
            // 
            this.btbrowse_of.Location = new System.Drawing.Point(317, 78);
            this.btbrowse_of.Name = "btbrowse_of";
            this.btbrowse_of.Size = new System.Drawing.Size(98, 20);
            this.btbrowse_of.TabIndex = 41;
            this.btbrowse_of.Text = "Browse";
            this.btbrowse_of.Click += new System.EventHandler(this.btbrowse_of_Click);
            // 
            // _folder_of
            // 
            this._folder_of.Location = new System.Drawing.Point(33, 78);
            this._folder_of.Name = "_folder_of";
            this._folder_of.Size = new System.Drawing.Size(278, 20);
            this._folder_of.TabIndex = 28;
            // 
            // _userfolder_of
            // 
            this._userfolder_of.Location = new System.Drawing.Point(16, 54);
            this._userfolder_of.Name = "_userfolder_of";
            this._userfolder_of.Properties.Caption = "Predefined folder";
            this._userfolder_of.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._userfolder_of.Properties.RadioGroupIndex = 6;
            this._userfolder_of.Properties.ReadOnly = true;
            this._userfolder_of.Size = new System.Drawing.Size(399, 18);
            this._userfolder_of.TabIndex = 39;
            this._userfolder_of.TabStop = false;
            this._userfolder_of.Click += new System.EventHandler(this._userfolder_of_checked);
            // 
            // _askfolder_of
            // 
            this._askfolder_of.EditValue = true;
            this._askfolder_of.Location = new System.Drawing.Point(16, 30);
            this._askfolder_of.Name = "_askfolder_of";
            this._askfolder_of.Properties.Caption = "Prompt user for export folder";
            this._askfolder_of.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._askfolder_of.Properties.RadioGroupIndex = 5;
            this._askfolder_of.Properties.ReadOnly = true;
            this._askfolder_of.Size = new System.Drawing.Size(399, 18);
            this._askfolder_of.TabIndex = 38;
            this._askfolder_of.Click += new System.EventHandler(this._askfolder_of_checked);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this._askfolder_of);
            this.groupControl2.Controls.Add(this.btbrowse_of);
            this.groupControl2.Controls.Add(this._userfolder_of);
            this.groupControl2.Controls.Add(this._folder_of);
            this.groupControl2.Location = new System.Drawing.Point(9, 9);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(431, 116);
            this.groupControl2.TabIndex = 55;
            this.groupControl2.Text = "Export root folder";
            // 
            // ExportFolderNameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Name = "ExportFolderNameControl";
            this.Size = new System.Drawing.Size(449, 137);
            ((System.ComponentModel.ISupportInitialize)(this._folder_of.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._userfolder_of.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._askfolder_of.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btbrowse_of;
        private DevExpress.XtraEditors.TextEdit _folder_of;
        private DevExpress.XtraEditors.CheckEdit _userfolder_of;
        private DevExpress.XtraEditors.CheckEdit _askfolder_of;
        private DevExpress.XtraEditors.GroupControl groupControl2;

    }
}
