namespace Zaltenor.Export.Controls
{
    partial class ExportNameControl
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
            this._sel_askname = new DevExpress.XtraEditors.CheckEdit();
            this._sel_predefined = new DevExpress.XtraEditors.CheckEdit();
            this._filename_co = new DevExpress.XtraEditors.TextEdit();
            this._btbrowse_co = new DevExpress.XtraEditors.SimpleButton();
            this._selappenditems_co = new DevExpress.XtraEditors.CheckEdit();
            this._seloverwrite_co = new DevExpress.XtraEditors.CheckEdit();
            this._askforoverwrite_co = new DevExpress.XtraEditors.CheckEdit();
            this._selrename_co = new DevExpress.XtraEditors.CheckEdit();
            this._groupFileExists = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this._sel_askname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sel_predefined.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._filename_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selappenditems_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._seloverwrite_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._askforoverwrite_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selrename_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupFileExists)).BeginInit();
            this._groupFileExists.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sel_askname
            // 
            this._sel_askname.Location = new System.Drawing.Point(13, 10);
            this._sel_askname.Name = "_sel_askname";
            this._sel_askname.Properties.Caption = "Ask for file name";
            this._sel_askname.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._sel_askname.Properties.RadioGroupIndex = 3;
            this._sel_askname.Properties.ReadOnly = true;
            this._sel_askname.Size = new System.Drawing.Size(375, 18);
            this._sel_askname.TabIndex = 17;
            this._sel_askname.TabStop = false;
            this._sel_askname.Click += new System.EventHandler(this._sel_askname_Click);
            // 
            // _sel_predefined
            // 
            this._sel_predefined.Location = new System.Drawing.Point(13, 34);
            this._sel_predefined.Name = "_sel_predefined";
            this._sel_predefined.Properties.Caption = "Predefined file";
            this._sel_predefined.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._sel_predefined.Properties.RadioGroupIndex = 8;
            this._sel_predefined.Properties.ReadOnly = true;
            this._sel_predefined.Size = new System.Drawing.Size(375, 18);
            this._sel_predefined.TabIndex = 49;
            this._sel_predefined.TabStop = false;
            this._sel_predefined.Click += new System.EventHandler(this._sel_predefined_Click);
            // 
            // _filename_co
            // 
            this._filename_co.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._filename_co.Location = new System.Drawing.Point(31, 55);
            this._filename_co.Name = "_filename_co";
            this._filename_co.Size = new System.Drawing.Size(254, 20);
            this._filename_co.TabIndex = 50;
            // 
            // _btbrowse_co
            // 
            this._btbrowse_co.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btbrowse_co.Location = new System.Drawing.Point(291, 55);
            this._btbrowse_co.Name = "_btbrowse_co";
            this._btbrowse_co.Size = new System.Drawing.Size(97, 20);
            this._btbrowse_co.TabIndex = 51;
            this._btbrowse_co.Text = "Browse";
            this._btbrowse_co.Click += new System.EventHandler(this._btbrowse_co_Click);
            // 
            // _selappenditems_co
            // 
            this._selappenditems_co.Enabled = false;
            this._selappenditems_co.Location = new System.Drawing.Point(12, 77);
            this._selappenditems_co.Name = "_selappenditems_co";
            this._selappenditems_co.Properties.Caption = "Append items to file";
            this._selappenditems_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selappenditems_co.Properties.RadioGroupIndex = 9;
            this._selappenditems_co.Properties.ReadOnly = true;
            this._selappenditems_co.Size = new System.Drawing.Size(330, 18);
            this._selappenditems_co.TabIndex = 52;
            this._selappenditems_co.TabStop = false;
            // 
            // _seloverwrite_co
            // 
            this._seloverwrite_co.Location = new System.Drawing.Point(12, 29);
            this._seloverwrite_co.Name = "_seloverwrite_co";
            this._seloverwrite_co.Properties.Caption = "Overwrite";
            this._seloverwrite_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._seloverwrite_co.Properties.RadioGroupIndex = 10;
            this._seloverwrite_co.Properties.ReadOnly = true;
            this._seloverwrite_co.Size = new System.Drawing.Size(190, 18);
            this._seloverwrite_co.TabIndex = 53;
            this._seloverwrite_co.TabStop = false;
            this._seloverwrite_co.Click += new System.EventHandler(this._seloverwrite_co_Click);
            // 
            // _askforoverwrite_co
            // 
            this._askforoverwrite_co.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._askforoverwrite_co.Location = new System.Drawing.Point(208, 29);
            this._askforoverwrite_co.Name = "_askforoverwrite_co";
            this._askforoverwrite_co.Properties.Caption = "Ask for overwrite";
            this._askforoverwrite_co.Size = new System.Drawing.Size(134, 18);
            this._askforoverwrite_co.TabIndex = 54;
            // 
            // _selrename_co
            // 
            this._selrename_co.Location = new System.Drawing.Point(12, 53);
            this._selrename_co.Name = "_selrename_co";
            this._selrename_co.Properties.Caption = "Add suffix to file name (e.g. _001)";
            this._selrename_co.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selrename_co.Properties.RadioGroupIndex = 9;
            this._selrename_co.Properties.ReadOnly = true;
            this._selrename_co.Size = new System.Drawing.Size(330, 18);
            this._selrename_co.TabIndex = 55;
            this._selrename_co.TabStop = false;
            this._selrename_co.Click += new System.EventHandler(this._selrename_co_Click);
            // 
            // _groupFileExists
            // 
            this._groupFileExists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupFileExists.Controls.Add(this._selrename_co);
            this._groupFileExists.Controls.Add(this._askforoverwrite_co);
            this._groupFileExists.Controls.Add(this._seloverwrite_co);
            this._groupFileExists.Controls.Add(this._selappenditems_co);
            this._groupFileExists.Location = new System.Drawing.Point(31, 81);
            this._groupFileExists.Name = "_groupFileExists";
            this._groupFileExists.Size = new System.Drawing.Size(357, 114);
            this._groupFileExists.TabIndex = 56;
            this._groupFileExists.Text = "If file exists";
            // 
            // ExportNameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupFileExists);
            this.Controls.Add(this._sel_predefined);
            this.Controls.Add(this._filename_co);
            this.Controls.Add(this._btbrowse_co);
            this.Controls.Add(this._sel_askname);
            this.Name = "ExportNameControl";
            this.Size = new System.Drawing.Size(419, 211);
            ((System.ComponentModel.ISupportInitialize)(this._sel_askname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sel_predefined.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._filename_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selappenditems_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._seloverwrite_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._askforoverwrite_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selrename_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupFileExists)).EndInit();
            this._groupFileExists.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit _sel_askname;
        private DevExpress.XtraEditors.CheckEdit _sel_predefined;
        private DevExpress.XtraEditors.TextEdit _filename_co;
        private DevExpress.XtraEditors.SimpleButton _btbrowse_co;
        private DevExpress.XtraEditors.CheckEdit _selappenditems_co;
        private DevExpress.XtraEditors.CheckEdit _seloverwrite_co;
        private DevExpress.XtraEditors.CheckEdit _askforoverwrite_co;
        private DevExpress.XtraEditors.CheckEdit _selrename_co;
        private DevExpress.XtraEditors.GroupControl _groupFileExists;
    }
}
