namespace App.Explorer {
    partial class AboutPanel {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutPanel));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.aboutGalleryControl = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.aboutGalleryControlClient = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.titleLabel = new global::Dialogs.BoldLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutGalleryControl)).BeginInit();
            this.aboutGalleryControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.aboutGalleryControl);
            this.splitContainer1.Panel1.Controls.Add(this.titleLabel);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelControl1);
            // 
            // aboutGalleryControl
            // 
            this.aboutGalleryControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.aboutGalleryControl.Controls.Add(this.aboutGalleryControlClient);
            this.aboutGalleryControl.DesignGalleryGroupIndex = 0;
            this.aboutGalleryControl.DesignGalleryItemIndex = 0;
            resources.ApplyResources(this.aboutGalleryControl, "aboutGalleryControl");
            // 
            // aboutGalleryControl.Gallery
            // 
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.aboutGalleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.aboutGalleryControl.Gallery.AutoFitColumns = false;
            this.aboutGalleryControl.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.aboutGalleryControl.Gallery.BackColor = System.Drawing.Color.Transparent;
            this.aboutGalleryControl.Gallery.ColumnCount = 1;
            this.aboutGalleryControl.Gallery.DistanceItemImageToText = 20;
            this.aboutGalleryControl.Gallery.DrawImageBackground = false;
            this.aboutGalleryControl.Gallery.FixedImageSize = false;
            resources.ApplyResources(galleryItemGroup1, "galleryItemGroup1");
            resources.ApplyResources(galleryItem1, "galleryItem1");
            galleryItem1.Image = global::Dialogs.Strings.email16;
            galleryItem1.Tag = global::App.Resources.StringTable.CachedString2055();
            resources.ApplyResources(galleryItem2, "galleryItem2");
            galleryItem2.Image = global::Dialogs.Strings.Homepage16;
            galleryItem2.Tag = global::App.Resources.StringTable.CachedString2056();
            resources.ApplyResources(galleryItem3, "galleryItem3");
            galleryItem3.Image = global::Dialogs.Strings.facebook16;
            galleryItem3.Tag = global::App.Resources.StringTable.CachedString2057();
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3});
            this.aboutGalleryControl.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.aboutGalleryControl.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.aboutGalleryControl.Gallery.ShowGroupCaption = false;
            this.aboutGalleryControl.Gallery.ShowItemText = true;
            this.aboutGalleryControl.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Show;
            this.aboutGalleryControl.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.OnGalleryItemClick);
            this.aboutGalleryControl.Name = "aboutGalleryControl";
            // 
            // aboutGalleryControlClient
            // 
            this.aboutGalleryControlClient.GalleryControl = this.aboutGalleryControl;
            resources.ApplyResources(this.aboutGalleryControlClient, "aboutGalleryControlClient");
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(global::App.Resources.StringTable.CachedString2050())));
            resources.ApplyResources(this.titleLabel, global::App.Resources.StringTable.CachedString2051());
            this.titleLabel.LineLocation = ((DevExpress.XtraEditors.LineLocation)(3));
            this.titleLabel.LineVisible = true;
            this.titleLabel.Name = global::App.Resources.StringTable.CachedString2051();
            this.titleLabel.ShowLineShadow = false;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // AboutPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "AboutControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aboutGalleryControl)).EndInit();
            this.aboutGalleryControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraBars.Ribbon.GalleryControl aboutGalleryControl;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient aboutGalleryControlClient;
        private global::Dialogs.BoldLabel titleLabel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
