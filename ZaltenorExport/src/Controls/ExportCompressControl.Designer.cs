namespace Zaltenor.Export.Controls {
    partial class ExportCompressControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Export.CompressOutput compressOutput3 = new Export.CompressOutput();
            this._askforoverwrite_co = new DevExpress.XtraEditors.CheckEdit();
            this._seloverwrite_co = new DevExpress.XtraEditors.CheckEdit();
            this._selappenditems_co = new DevExpress.XtraEditors.CheckEdit();
            this._btbrowse_co = new DevExpress.XtraEditors.SimpleButton();
            this._archfilename_co = new DevExpress.XtraEditors.TextEdit();
            this._compressall_co = new DevExpress.XtraEditors.CheckEdit();
            this._selcompresseachsepareted_co = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.compressionLevel = new Zaltenor.Export.Controls.ExportCompressionLevel();
            ((System.ComponentModel.ISupportInitialize)(this._askforoverwrite_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seloverwrite_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selappenditems_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._archfilename_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._compressall_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selcompresseachsepareted_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _askforoverwrite_co
            // 
            this._askforoverwrite_co.Location = new System.Drawing.Point(237, 134);
            this._askforoverwrite_co.Name = "_askforoverwrite_co";
            this._askforoverwrite_co.Properties.Caption = "Ask for overwrite";
            this._askforoverwrite_co.Size = new System.Drawing.Size(146, 18);
            this._askforoverwrite_co.TabIndex = 48;
            // 
            // _seloverwrite_co
            // 
            this._seloverwrite_co.Location = new System.Drawing.Point(34, 134);
            this._seloverwrite_co.Name = "_seloverwrite_co";
            this._seloverwrite_co.Properties.Caption = "Overwrite if exists";
            this._seloverwrite_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._seloverwrite_co.Properties.RadioGroupIndex = 10;
            this._seloverwrite_co.Properties.ReadOnly = true;
            this._seloverwrite_co.Size = new System.Drawing.Size(188, 18);
            this._seloverwrite_co.TabIndex = 47;
            this._seloverwrite_co.TabStop = false;
            this._seloverwrite_co.Click += new System.EventHandler(this._seloverwrite_co_Click);
            // 
            // _selappenditems_co
            // 
            this._selappenditems_co.EditValue = true;
            this._selappenditems_co.Location = new System.Drawing.Point(34, 111);
            this._selappenditems_co.Name = "_selappenditems_co";
            this._selappenditems_co.Properties.Caption = "Append items to archive";
            this._selappenditems_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selappenditems_co.Properties.RadioGroupIndex = 9;
            this._selappenditems_co.Properties.ReadOnly = true;
            this._selappenditems_co.Size = new System.Drawing.Size(349, 18);
            this._selappenditems_co.TabIndex = 46;
            this._selappenditems_co.Click += new System.EventHandler(this._selappenditems_co_Click);
            // 
            // _btbrowse_co
            // 
            this._btbrowse_co.Location = new System.Drawing.Point(295, 76);
            this._btbrowse_co.Name = "_btbrowse_co";
            this._btbrowse_co.Size = new System.Drawing.Size(88, 23);
            this._btbrowse_co.TabIndex = 45;
            this._btbrowse_co.Text = "Browse";
            this._btbrowse_co.Click += new System.EventHandler(this._btbrowse_co_Click);
            // 
            // _archfilename_co
            // 
            this._archfilename_co.Location = new System.Drawing.Point(34, 79);
            this._archfilename_co.Name = "_archfilename_co";
            this._archfilename_co.Size = new System.Drawing.Size(255, 20);
            this._archfilename_co.TabIndex = 44;
            // 
            // _compressall_co
            // 
            this._compressall_co.Location = new System.Drawing.Point(15, 55);
            this._compressall_co.Name = "_compressall_co";
            this._compressall_co.Properties.Caption = "Compress all items into same archive";
            this._compressall_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._compressall_co.Properties.RadioGroupIndex = 8;
            this._compressall_co.Properties.ReadOnly = true;
            this._compressall_co.Size = new System.Drawing.Size(207, 18);
            this._compressall_co.TabIndex = 41;
            this._compressall_co.TabStop = false;
            this._compressall_co.Click += new System.EventHandler(this._compressall_co_Click);
            // 
            // _selcompresseachsepareted_co
            // 
            this._selcompresseachsepareted_co.EditValue = true;
            this._selcompresseachsepareted_co.Location = new System.Drawing.Point(15, 31);
            this._selcompresseachsepareted_co.Name = "_selcompresseachsepareted_co";
            this._selcompresseachsepareted_co.Properties.Caption = "Compress each item individually";
            this._selcompresseachsepareted_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selcompresseachsepareted_co.Properties.RadioGroupIndex = 7;
            this._selcompresseachsepareted_co.Properties.ReadOnly = true;
            this._selcompresseachsepareted_co.Size = new System.Drawing.Size(228, 18);
            this._selcompresseachsepareted_co.TabIndex = 40;
            this._selcompresseachsepareted_co.Click += new System.EventHandler(this._selcompresseachsepareted_co_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this._selcompresseachsepareted_co);
            this.groupControl1.Controls.Add(this._compressall_co);
            this.groupControl1.Controls.Add(this._archfilename_co);
            this.groupControl1.Controls.Add(this._btbrowse_co);
            this.groupControl1.Controls.Add(this._selappenditems_co);
            this.groupControl1.Controls.Add(this._seloverwrite_co);
            this.groupControl1.Controls.Add(this._askforoverwrite_co);
            this.groupControl1.Location = new System.Drawing.Point(8, 7);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(400, 178);
            this.groupControl1.TabIndex = 56;
            this.groupControl1.Text = "Compress mode";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.compressionLevel);
            this.groupControl2.Location = new System.Drawing.Point(8, 191);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(400, 158);
            this.groupControl2.TabIndex = 58;
            this.groupControl2.Text = "Archive settings";
            // 
            // compressionLevel
            // 
            compressOutput3.AskForOverwrite = false;
            compressOutput3.CompressMethod = Zaltenor.Export.CompressZipMethod.InSeparatedArchive;
            compressOutput3.IfNameExists = Zaltenor.Export.ExportNameEmptySelection.FillPredeffinedWithIndex;
            compressOutput3.IsProtected = false;
            compressOutput3.Level = Zaltenor.Export.ZipCompressLevel.Medium;
            compressOutput3.OverwriteExistedFiles = false;
            compressOutput3.Password = null;
            compressOutput3.PredeffindeIndexIfExists = null;
            compressOutput3.PredefinedFileName = null;
            this.compressionLevel.CompressOutput = compressOutput3;
            this.compressionLevel.Location = new System.Drawing.Point(18, 24);
            this.compressionLevel.Name = "compressionLevel";
            this.compressionLevel.Size = new System.Drawing.Size(375, 136);
            this.compressionLevel.TabIndex = 57;
            this.compressionLevel.TrackChanges = false;
            // 
            // ExportCompressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "ExportCompressControl";
            this.Size = new System.Drawing.Size(416, 356);
            ((System.ComponentModel.ISupportInitialize)(this._askforoverwrite_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seloverwrite_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selappenditems_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._archfilename_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._compressall_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selcompresseachsepareted_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit _askforoverwrite_co;
        private DevExpress.XtraEditors.CheckEdit _seloverwrite_co;
        private DevExpress.XtraEditors.CheckEdit _selappenditems_co;
        private DevExpress.XtraEditors.SimpleButton _btbrowse_co;
        private DevExpress.XtraEditors.TextEdit _archfilename_co;
        private DevExpress.XtraEditors.CheckEdit _compressall_co;
        private DevExpress.XtraEditors.CheckEdit _selcompresseachsepareted_co;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private ExportCompressionLevel compressionLevel;
        private DevExpress.XtraEditors.GroupControl groupControl2;
    }
}
