namespace Zaltenor.Export.Controls
{
    partial class ExportAttachmentFileTypesEditor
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
            this.listBoxFilters = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.teFilterName = new DevExpress.XtraEditors.TextEdit();
            this.buttonAddFilter = new DevExpress.XtraEditors.SimpleButton();
            this.lcFilterPattern = new DevExpress.XtraEditors.LabelControl();
            this.teFilterPattern = new DevExpress.XtraEditors.TextEdit();
            this.lcFilterName = new DevExpress.XtraEditors.LabelControl();
            this.buttonDeleteFilter = new DevExpress.XtraEditors.SimpleButton();
            this.buttonUpdateFilter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFilterPattern.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilterName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxFilters
            // 
            this.listBoxFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxFilters.HorizontalScrollbar = true;
            this.listBoxFilters.Location = new System.Drawing.Point(0, 0);
            this.listBoxFilters.Name = "listBoxFilters";
            this.listBoxFilters.Size = new System.Drawing.Size(459, 195);
            this.listBoxFilters.TabIndex = 0;
            this.listBoxFilters.Click += new System.EventHandler(this.listBoxFilters_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControl1.Controls.Add(this.buttonDeleteFilter);
            this.panelControl1.Controls.Add(this.buttonUpdateFilter);
            this.panelControl1.Controls.Add(this.lcFilterPattern);
            this.panelControl1.Controls.Add(this.teFilterPattern);
            this.panelControl1.Controls.Add(this.lcFilterName);
            this.panelControl1.Controls.Add(this.teFilterName);
            this.panelControl1.Controls.Add(this.buttonAddFilter);
            this.panelControl1.Location = new System.Drawing.Point(0, 196);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(459, 87);
            this.panelControl1.TabIndex = 3;
            // 
            // teFilterName
            // 
            this.teFilterName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.teFilterName.EditValue = "";
            this.teFilterName.Location = new System.Drawing.Point(143, 5);
            this.teFilterName.Name = "teFilterName";
            this.teFilterName.Size = new System.Drawing.Size(307, 20);
            this.teFilterName.TabIndex = 3;
            // 
            // buttonAddFilter
            // 
            this.buttonAddFilter.Location = new System.Drawing.Point(3, 57);
            this.buttonAddFilter.Name = "buttonAddFilter";
            this.buttonAddFilter.Size = new System.Drawing.Size(145, 23);
            this.buttonAddFilter.TabIndex = 2;
            this.buttonAddFilter.Text = "Add filter";
            this.buttonAddFilter.Click += new System.EventHandler(this.buttonAddFilter_Click);
            // 
            // lcFilterPattern
            // 
            this.lcFilterPattern.Location = new System.Drawing.Point(3, 38);
            this.lcFilterPattern.Name = "lcFilterPattern";
            this.lcFilterPattern.Size = new System.Drawing.Size(63, 13);
            this.lcFilterPattern.TabIndex = 6;
            this.lcFilterPattern.Text = "Filter pattern";
            // 
            // teFilterPattern
            // 
            this.teFilterPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.teFilterPattern.Location = new System.Drawing.Point(143, 31);
            this.teFilterPattern.Name = "teFilterPattern";
            this.teFilterPattern.Size = new System.Drawing.Size(307, 20);
            this.teFilterPattern.TabIndex = 5;
            // 
            // lcFilterName
            // 
            this.lcFilterName.Location = new System.Drawing.Point(3, 12);
            this.lcFilterName.Name = "lcFilterName";
            this.lcFilterName.Size = new System.Drawing.Size(53, 13);
            this.lcFilterName.TabIndex = 4;
            this.lcFilterName.Text = "Filter name";
            // 
            // buttonDeleteFilter
            // 
            this.buttonDeleteFilter.Location = new System.Drawing.Point(305, 57);
            this.buttonDeleteFilter.Name = "buttonDeleteFilter";
            this.buttonDeleteFilter.Size = new System.Drawing.Size(145, 23);
            this.buttonDeleteFilter.TabIndex = 8;
            this.buttonDeleteFilter.Text = "Delete filter";
            this.buttonDeleteFilter.Click += new System.EventHandler(this.buttonDeleteFilter_Click);
            // 
            // buttonUpdateFilter
            // 
            this.buttonUpdateFilter.Location = new System.Drawing.Point(154, 57);
            this.buttonUpdateFilter.Name = "buttonUpdateFilter";
            this.buttonUpdateFilter.Size = new System.Drawing.Size(145, 23);
            this.buttonUpdateFilter.TabIndex = 7;
            this.buttonUpdateFilter.Text = "Update filter";
            this.buttonUpdateFilter.Click += new System.EventHandler(this.buttonUpdateFilter_Click);
            // 
            // ExportAttachmentFileTypesEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.listBoxFilters);
            this.Name = "ExportAttachmentFileTypesEditor";
            this.Size = new System.Drawing.Size(464, 283);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFilterPattern.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFilterName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        private DevExpress.XtraEditors.ListBoxControl listBoxFilters;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonAddFilter;
        private DevExpress.XtraEditors.TextEdit teFilterName;
        private DevExpress.XtraEditors.LabelControl lcFilterPattern;
        private DevExpress.XtraEditors.TextEdit teFilterPattern;
        private DevExpress.XtraEditors.LabelControl lcFilterName;
        private DevExpress.XtraEditors.SimpleButton buttonDeleteFilter;
        private DevExpress.XtraEditors.SimpleButton buttonUpdateFilter;
    }
}
