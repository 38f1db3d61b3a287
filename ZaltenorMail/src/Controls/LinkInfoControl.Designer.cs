namespace Zaltenor.Mail.Controls
{
    partial class LinkInfoControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelPath = new System.Windows.Forms.Label();
            this.labelPathInfo = new System.Windows.Forms.Label();
            this.labelEntryIdInfo = new System.Windows.Forms.Label();
            this.labelEntryId = new System.Windows.Forms.Label();
            this.labelFormatInfo = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelFileSizeInfo = new System.Windows.Forms.Label();
            this.labelFileSize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            this.labelPath.Location = new System.Drawing.Point(3, 0);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(100, 18);
            this.labelPath.TabIndex = 0;
            this.labelPath.Text = "_Path:";
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPathInfo
            // 
            this.labelPathInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPathInfo.AutoEllipsis = true;
            this.labelPathInfo.Location = new System.Drawing.Point(109, 3);
            this.labelPathInfo.Name = "labelPathInfo";
            this.labelPathInfo.Size = new System.Drawing.Size(265, 13);
            this.labelPathInfo.TabIndex = 1;
            this.labelPathInfo.Text = "_PathInfo";
            // 
            // labelEntryIdInfo
            // 
            this.labelEntryIdInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEntryIdInfo.AutoEllipsis = true;
            this.labelEntryIdInfo.Location = new System.Drawing.Point(109, 23);
            this.labelEntryIdInfo.Name = "labelEntryIdInfo";
            this.labelEntryIdInfo.Size = new System.Drawing.Size(265, 13);
            this.labelEntryIdInfo.TabIndex = 3;
            this.labelEntryIdInfo.Text = "_EntryIdInfo";
            // 
            // labelEntryId
            // 
            this.labelEntryId.Location = new System.Drawing.Point(3, 23);
            this.labelEntryId.Name = "labelEntryId";
            this.labelEntryId.Size = new System.Drawing.Size(100, 13);
            this.labelEntryId.TabIndex = 2;
            this.labelEntryId.Text = "_EntryId:";
            this.labelEntryId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFormatInfo
            // 
            this.labelFormatInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFormatInfo.AutoEllipsis = true;
            this.labelFormatInfo.Location = new System.Drawing.Point(109, 43);
            this.labelFormatInfo.Name = "labelFormatInfo";
            this.labelFormatInfo.Size = new System.Drawing.Size(265, 13);
            this.labelFormatInfo.TabIndex = 5;
            this.labelFormatInfo.Text = "_FormatInfo";
            // 
            // labelFormat
            // 
            this.labelFormat.Location = new System.Drawing.Point(3, 43);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(100, 13);
            this.labelFormat.TabIndex = 4;
            this.labelFormat.Text = "_Format:";
            this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFileSizeInfo
            // 
            this.labelFileSizeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFileSizeInfo.AutoEllipsis = true;
            this.labelFileSizeInfo.Location = new System.Drawing.Point(109, 65);
            this.labelFileSizeInfo.Name = "labelFileSizeInfo";
            this.labelFileSizeInfo.Size = new System.Drawing.Size(265, 13);
            this.labelFileSizeInfo.TabIndex = 7;
            this.labelFileSizeInfo.Text = "_FileSizeInfo";
            // 
            // labelFileSize
            // 
            this.labelFileSize.Location = new System.Drawing.Point(3, 65);
            this.labelFileSize.Name = "labelFileSize";
            this.labelFileSize.Size = new System.Drawing.Size(100, 13);
            this.labelFileSize.TabIndex = 6;
            this.labelFileSize.Text = "_FileSize:";
            this.labelFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LinkInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelFileSizeInfo);
            this.Controls.Add(this.labelFileSize);
            this.Controls.Add(this.labelFormatInfo);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.labelEntryIdInfo);
            this.Controls.Add(this.labelEntryId);
            this.Controls.Add(this.labelPathInfo);
            this.Controls.Add(this.labelPath);
            this.MinimumSize = new System.Drawing.Size(228, 84);
            this.Name = "LinkInfoControl";
            this.Size = new System.Drawing.Size(377, 84);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Label labelPathInfo;
        private System.Windows.Forms.Label labelEntryIdInfo;
        private System.Windows.Forms.Label labelEntryId;
        private System.Windows.Forms.Label labelFormatInfo;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.Label labelFileSizeInfo;
        private System.Windows.Forms.Label labelFileSize;
    }
}
