namespace Zaltenor.Export.Forms {
    partial class WizardEditProfile {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardEditProfile));
            this.imageListMsg = new System.Windows.Forms.ImageList(this.components);
            this.imageListStore = new System.Windows.Forms.ImageList(this.components);
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.imageListBoxControlStore = new DevExpress.XtraEditors.ImageListBoxControl();
            this.labelSaveTo = new DevExpress.XtraEditors.LabelControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditStore = new DevExpress.XtraEditors.TextEdit();
            this.wizardPage0 = new DevExpress.XtraWizard.WizardPage();
            this.imageListBoxControlFormat = new DevExpress.XtraEditors.ImageListBoxControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlStore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStore.Properties)).BeginInit();
            this.wizardPage0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListMsg
            // 
            this.imageListMsg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMsg.ImageStream")));
            this.imageListMsg.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMsg.Images.SetKeyName(0, "DefaultAttachmentIcon.png");
            this.imageListMsg.Images.SetKeyName(1, "EMail16x16.png");
            this.imageListMsg.Images.SetKeyName(2, "526-old_paper.png");
            // 
            // imageListStore
            // 
            this.imageListStore.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStore.ImageStream")));
            this.imageListStore.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStore.Images.SetKeyName(0, "003-folder.png");
            this.imageListStore.Images.SetKeyName(1, "702-fields_0.png");
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.labelControl4);
            this.wizardPage1.Controls.Add(this.imageListBoxControlStore);
            this.wizardPage1.Controls.Add(this.labelSaveTo);
            this.wizardPage1.Controls.Add(this.browseButton);
            this.wizardPage1.Controls.Add(this.textEditStore);
            this.wizardPage1.DescriptionText = "_Please define where and how to save the export result";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(460, 206);
            this.wizardPage1.Text = "_Step 2 of 2";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(4, 52);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(105, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "_Export messages to:";
            // 
            // imageListBoxControlStore
            // 
            this.imageListBoxControlStore.Location = new System.Drawing.Point(3, 71);
            this.imageListBoxControlStore.Name = "imageListBoxControlStore";
            this.imageListBoxControlStore.Size = new System.Drawing.Size(454, 103);
            this.imageListBoxControlStore.TabIndex = 3;
            this.imageListBoxControlStore.SelectedIndexChanged += new System.EventHandler(this.imageListBoxControlStore_SelectedIndexChanged);
            // 
            // labelSaveTo
            // 
            this.labelSaveTo.Location = new System.Drawing.Point(4, 6);
            this.labelSaveTo.Name = "labelSaveTo";
            this.labelSaveTo.Size = new System.Drawing.Size(122, 13);
            this.labelSaveTo.TabIndex = 2;
            this.labelSaveTo.Text = "_Save exported items to:";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(382, 26);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 20);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "_Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // textEditStore
            // 
            this.textEditStore.Enabled = false;
            this.textEditStore.Location = new System.Drawing.Point(3, 26);
            this.textEditStore.Name = "textEditStore";
            this.textEditStore.Size = new System.Drawing.Size(373, 20);
            this.textEditStore.TabIndex = 0;
            // 
            // wizardPage0
            // 
            this.wizardPage0.Controls.Add(this.imageListBoxControlFormat);
            this.wizardPage0.Controls.Add(this.labelControl2);
            this.wizardPage0.Controls.Add(this.textEditName);
            this.wizardPage0.Controls.Add(this.labelControl1);
            this.wizardPage0.DescriptionText = "_Please enter new profile name and select desired exporting file format";
            this.wizardPage0.Name = "wizardPage0";
            this.wizardPage0.Size = new System.Drawing.Size(460, 206);
            this.wizardPage0.Text = "_Step 1 of 2";
            // 
            // imageListBoxControlFormat
            // 
            this.imageListBoxControlFormat.Location = new System.Drawing.Point(3, 68);
            this.imageListBoxControlFormat.Name = "imageListBoxControlFormat";
            this.imageListBoxControlFormat.Size = new System.Drawing.Size(454, 109);
            this.imageListBoxControlFormat.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 49);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(122, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "_Select export file format";
            // 
            // textEditName
            // 
            this.textEditName.Location = new System.Drawing.Point(3, 21);
            this.textEditName.Name = "textEditName";
            this.textEditName.Size = new System.Drawing.Size(454, 20);
            this.textEditName.TabIndex = 2;
            this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(113, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "_Enter the profile name";
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "_This wizard helps you to create the new export profile in two simple steps. It\'s " +
    "simple!";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "_To continue, click Next";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(294, 218);
            this.welcomeWizardPage1.Text = "_New export profile creation";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Location = new System.Drawing.Point(0, 313);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(492, 56);
            this.panelControl1.TabIndex = 10;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Appearance.PageTitle.Image = ((System.Drawing.Image)(resources.GetObject("wizardControl1.Appearance.PageTitle.Image")));
            this.wizardControl1.Appearance.PageTitle.Options.UseImage = true;
            this.wizardControl1.CancelText = "_&Cancel";
            this.wizardControl1.Controls.Add(this.panelControl1);
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage0);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "_&Finish";
            this.wizardControl1.HelpText = "_&Help";
            this.wizardControl1.Image = ((System.Drawing.Image)(resources.GetObject("wizardControl1.Image")));
            this.wizardControl1.ImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wizardControl1.ImageWidth = 166;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "_&Next >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage0,
            this.wizardPage1});
            this.wizardControl1.PreviousText = "_< &Back";
            this.wizardControl1.Size = new System.Drawing.Size(492, 351);
            this.wizardControl1.Text = "_Wizard Title";
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            // 
            // WizardEditProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 351);
            this.Controls.Add(this.wizardControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(508, 389);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 385);
            this.Name = "WizardEditProfile";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "_New export profile setup";
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlStore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStore.Properties)).EndInit();
            this.wizardPage0.ResumeLayout(false);
            this.wizardPage0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageListMsg;
        private System.Windows.Forms.ImageList imageListStore;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControlStore;
        private DevExpress.XtraEditors.LabelControl labelSaveTo;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.TextEdit textEditStore;
        private DevExpress.XtraWizard.WizardPage wizardPage0;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControlFormat;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
    }
}
