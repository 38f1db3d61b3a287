namespace Zaltenor.Mail.Controls
{
    partial class HeaderInfoControl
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
            this.labelSubject = new System.Windows.Forms.Label();
            this.labelSubjectInfo = new System.Windows.Forms.Label();
            this.labelFromInfo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelToInfo = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelCcInfo = new System.Windows.Forms.Label();
            this.labelCc = new System.Windows.Forms.Label();
            this.labelBCcInfo = new System.Windows.Forms.Label();
            this.labelBCc = new System.Windows.Forms.Label();
            this.labelDeliveryTimeInfo = new System.Windows.Forms.Label();
            this.labelDeliveryTime = new System.Windows.Forms.Label();
            this.labelSubmitTimeInfo = new System.Windows.Forms.Label();
            this.labelSubmitTime = new System.Windows.Forms.Label();
            this.labelInternalPathInfo = new System.Windows.Forms.Label();
            this.labelInternalPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelSubject
            // 
            this.labelSubject.AutoEllipsis = true;
            this.labelSubject.Location = new System.Drawing.Point(3, 0);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(100, 18);
            this.labelSubject.TabIndex = 0;
            this.labelSubject.Text = "_Subject:";
            this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSubjectInfo
            // 
            this.labelSubjectInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubjectInfo.AutoEllipsis = true;
            this.labelSubjectInfo.Location = new System.Drawing.Point(109, 3);
            this.labelSubjectInfo.Name = "labelSubjectInfo";
            this.labelSubjectInfo.Size = new System.Drawing.Size(272, 13);
            this.labelSubjectInfo.TabIndex = 1;
            this.labelSubjectInfo.Text = "_SubjectInfo";
            // 
            // labelFromInfo
            // 
            this.labelFromInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFromInfo.AutoEllipsis = true;
            this.labelFromInfo.Location = new System.Drawing.Point(109, 23);
            this.labelFromInfo.Name = "labelFromInfo";
            this.labelFromInfo.Size = new System.Drawing.Size(272, 13);
            this.labelFromInfo.TabIndex = 3;
            this.labelFromInfo.Text = "_FromInfo";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoEllipsis = true;
            this.labelFrom.Location = new System.Drawing.Point(3, 23);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(100, 13);
            this.labelFrom.TabIndex = 2;
            this.labelFrom.Text = "_From:";
            this.labelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelToInfo
            // 
            this.labelToInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToInfo.AutoEllipsis = true;
            this.labelToInfo.Location = new System.Drawing.Point(109, 43);
            this.labelToInfo.Name = "labelToInfo";
            this.labelToInfo.Size = new System.Drawing.Size(272, 13);
            this.labelToInfo.TabIndex = 5;
            this.labelToInfo.Text = "_ToInfo";
            // 
            // labelTo
            // 
            this.labelTo.AutoEllipsis = true;
            this.labelTo.Location = new System.Drawing.Point(3, 43);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(100, 13);
            this.labelTo.TabIndex = 4;
            this.labelTo.Text = "_To:";
            this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCcInfo
            // 
            this.labelCcInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCcInfo.AutoEllipsis = true;
            this.labelCcInfo.Location = new System.Drawing.Point(109, 65);
            this.labelCcInfo.Name = "labelCcInfo";
            this.labelCcInfo.Size = new System.Drawing.Size(272, 13);
            this.labelCcInfo.TabIndex = 7;
            this.labelCcInfo.Text = "_CcInfo";
            // 
            // labelCc
            // 
            this.labelCc.AutoEllipsis = true;
            this.labelCc.Location = new System.Drawing.Point(3, 65);
            this.labelCc.Name = "labelCc";
            this.labelCc.Size = new System.Drawing.Size(100, 13);
            this.labelCc.TabIndex = 6;
            this.labelCc.Text = "_Cc:";
            this.labelCc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBCcInfo
            // 
            this.labelBCcInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBCcInfo.AutoEllipsis = true;
            this.labelBCcInfo.Location = new System.Drawing.Point(109, 87);
            this.labelBCcInfo.Name = "labelBCcInfo";
            this.labelBCcInfo.Size = new System.Drawing.Size(272, 13);
            this.labelBCcInfo.TabIndex = 9;
            this.labelBCcInfo.Text = "_BCcInfo";
            // 
            // labelBCc
            // 
            this.labelBCc.AutoEllipsis = true;
            this.labelBCc.Location = new System.Drawing.Point(3, 87);
            this.labelBCc.Name = "labelBCc";
            this.labelBCc.Size = new System.Drawing.Size(100, 13);
            this.labelBCc.TabIndex = 8;
            this.labelBCc.Text = "_BCc:";
            this.labelBCc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDeliveryTimeInfo
            // 
            this.labelDeliveryTimeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeliveryTimeInfo.AutoEllipsis = true;
            this.labelDeliveryTimeInfo.Location = new System.Drawing.Point(109, 109);
            this.labelDeliveryTimeInfo.Name = "labelDeliveryTimeInfo";
            this.labelDeliveryTimeInfo.Size = new System.Drawing.Size(272, 13);
            this.labelDeliveryTimeInfo.TabIndex = 11;
            this.labelDeliveryTimeInfo.Text = "_DeliveryTimeInfo";
            // 
            // labelDeliveryTime
            // 
            this.labelDeliveryTime.AutoEllipsis = true;
            this.labelDeliveryTime.Location = new System.Drawing.Point(3, 109);
            this.labelDeliveryTime.Name = "labelDeliveryTime";
            this.labelDeliveryTime.Size = new System.Drawing.Size(100, 13);
            this.labelDeliveryTime.TabIndex = 10;
            this.labelDeliveryTime.Text = "_DeliveryTime:";
            this.labelDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSubmitTimeInfo
            // 
            this.labelSubmitTimeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubmitTimeInfo.AutoEllipsis = true;
            this.labelSubmitTimeInfo.Location = new System.Drawing.Point(109, 131);
            this.labelSubmitTimeInfo.Name = "labelSubmitTimeInfo";
            this.labelSubmitTimeInfo.Size = new System.Drawing.Size(272, 13);
            this.labelSubmitTimeInfo.TabIndex = 13;
            this.labelSubmitTimeInfo.Text = "_SubmitTimeInfo";
            // 
            // labelSubmitTime
            // 
            this.labelSubmitTime.AutoEllipsis = true;
            this.labelSubmitTime.Location = new System.Drawing.Point(3, 131);
            this.labelSubmitTime.Name = "labelSubmitTime";
            this.labelSubmitTime.Size = new System.Drawing.Size(100, 13);
            this.labelSubmitTime.TabIndex = 12;
            this.labelSubmitTime.Text = "_SubmitTime:";
            this.labelSubmitTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelInternalPathInfo
            // 
            this.labelInternalPathInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInternalPathInfo.AutoEllipsis = true;
            this.labelInternalPathInfo.Location = new System.Drawing.Point(109, 153);
            this.labelInternalPathInfo.Name = "labelInternalPathInfo";
            this.labelInternalPathInfo.Size = new System.Drawing.Size(272, 13);
            this.labelInternalPathInfo.TabIndex = 15;
            this.labelInternalPathInfo.Text = "_InternalPathInfo";
            // 
            // labelInternalPath
            // 
            this.labelInternalPath.AutoEllipsis = true;
            this.labelInternalPath.Location = new System.Drawing.Point(3, 153);
            this.labelInternalPath.Name = "labelInternalPath";
            this.labelInternalPath.Size = new System.Drawing.Size(100, 13);
            this.labelInternalPath.TabIndex = 14;
            this.labelInternalPath.Text = "_InternalPath:";
            this.labelInternalPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HeaderInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelInternalPathInfo);
            this.Controls.Add(this.labelInternalPath);
            this.Controls.Add(this.labelSubmitTimeInfo);
            this.Controls.Add(this.labelSubmitTime);
            this.Controls.Add(this.labelDeliveryTimeInfo);
            this.Controls.Add(this.labelDeliveryTime);
            this.Controls.Add(this.labelBCcInfo);
            this.Controls.Add(this.labelBCc);
            this.Controls.Add(this.labelCcInfo);
            this.Controls.Add(this.labelCc);
            this.Controls.Add(this.labelToInfo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.labelFromInfo);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.labelSubjectInfo);
            this.Controls.Add(this.labelSubject);
            this.MinimumSize = new System.Drawing.Size(228, 172);
            this.Name = "HeaderInfoControl";
            this.Size = new System.Drawing.Size(384, 172);
            this.Load += new System.EventHandler(this.HeaderInfoControl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label labelSubjectInfo;
        private System.Windows.Forms.Label labelFromInfo;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Label labelToInfo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelCcInfo;
        private System.Windows.Forms.Label labelCc;
        private System.Windows.Forms.Label labelBCcInfo;
        private System.Windows.Forms.Label labelBCc;
        private System.Windows.Forms.Label labelDeliveryTimeInfo;
        private System.Windows.Forms.Label labelDeliveryTime;
        private System.Windows.Forms.Label labelSubmitTimeInfo;
        private System.Windows.Forms.Label labelSubmitTime;
        private System.Windows.Forms.Label labelInternalPathInfo;
        private System.Windows.Forms.Label labelInternalPath;
    }
}
