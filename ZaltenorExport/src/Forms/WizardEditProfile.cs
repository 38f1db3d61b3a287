/*
 * Runs a three-page wizard that builds a new export profile: step 1 takes a name and a format, and
 * step 2 takes a destination folder or zip file. Next on step 1 stays disabled until a name is
 * typed, and it is blocked when that name already exists. Both picker lists are filled in code so
 * that image indices line up with items, and they are rebuilt whenever texts are localized. Finish
 * turns the chosen entries and path into an ExportProfile, which is left in CurrentProfile for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DevExpress.XtraEditors.Controls;
using Zaltenor.Toys;

namespace Zaltenor.Export.Forms {
    public partial class WizardEditProfile : Zaltenor.Forms.BaseForm {
        /// <summary>
        /// Stays null until Finish runs AcceptWizard, which replaces it with a new profile and
        /// overwrites anything assigned beforehand.
        /// </summary>
        private ExportProfile _current_profile;
        public ExportProfile CurrentProfile {
            get { return _current_profile; }
            set { _current_profile = value; }
        }

        /// <summary>
        /// Default destination shown for either store entry; AcceptWizard compares the path against
        /// it to tell whether a zip file was actually chosen.
        /// </summary>
        public string MyDocs
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        public WizardEditProfile() {
            InitializeComponent();

            _SetupFormatImages();
            _SetupStoreImages();

            // The lists are filled after InitializeComponent so their controls exist, and Next
            // starts disabled because the name box is empty.
            wizardPage0.AllowNext = false;
        }

        protected override void _UpdateLocalization() {
            base._UpdateLocalization();

            // wizardControl
            wizardControl1.CancelText = Localizer.WizardExportProfile_CancelText;
            wizardControl1.PreviousText = Localizer.WizardExportProfile_PreviousText;
            wizardControl1.NextText = Localizer.WizardExportProfile_NextText;
            wizardControl1.FinishText = Localizer.WizardExportProfile_FinishText;
            wizardControl1.HelpText = Localizer.WizardExportProfile_HelpText;

            // Step1of2
            wizardPage0.Text = Localizer.WizardExportProfile_Step1of2;
            wizardPage0.DescriptionText = Localizer.WizardExportProfile_Page0_DescriptionText;
            labelControl1.Text = Localizer.WizardExportProfile_ProfileName;
            labelControl2.Text = Localizer.WizardExportProfile_Format;

            // Step2of2
            wizardPage1.Text = Localizer.WizardExportProfile_Step2of2;
            wizardPage1.DescriptionText = Localizer.WizardExportProfile_Page1_DescriptionText;
            labelSaveTo.Text = Localizer.WizardExportProfile_SaveTo;
            labelControl4.Text = Localizer.WizardExportProfile_ExportTo;
            browseButton.Text = Localizer.WizardExportProfile_BrowseButtonText;

            // Caption
            this.Text = Localizer.WizardExportProfile_Caption;

            // Welcome
            welcomeWizardPage1.IntroductionText = Localizer.WizardExportProfile_Welcome_IntroductionText;
            welcomeWizardPage1.ProceedText = Localizer.WizardExportProfile_Welcome_ProceedText;
            welcomeWizardPage1.Text = Localizer.WizardExportProfile_Welcome_Text;

            // Item captions come from Localizer, and AcceptWizard matches the selected format
            // caption against Localizer strings, so both lists are rebuilt in the new language.
            _SetupFormatImages();
            _SetupStoreImages();
        }

        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e) {
            if (e.Page == wizardPage0)
                textEditName.Focus();
            else if (e.Page == wizardPage1)
                imageListBoxControlStore.Focus();
        }

        /// <summary>
        /// Next is enabled only while the name is non-empty; a name made only of spaces still
        /// counts as entered.
        /// </summary>
        private void textEditName_EditValueChanged(object sender, EventArgs e) {
            wizardPage0.AllowNext = !String.IsNullOrEmpty(textEditName.Text);
        }

        /// <summary>
        /// Both entries reset the path to the documents folder, which drops any earlier browse
        /// result when the user switches between folder and zip.
        /// </summary>
        private void imageListBoxControlStore_SelectedIndexChanged(object sender, EventArgs e) {
            if (imageListBoxControlStore.SelectedIndex == 0) {
                textEditStore.Text = MyDocs;
            } else if (imageListBoxControlStore.SelectedIndex == 1) {
                textEditStore.Text = MyDocs;
            }
        }

        /// <summary>
        /// Index 0 opens a folder picker seeded with the current path, and index 1 opens a save
        /// dialog for a zip file. A cancelled dialog leaves the path unchanged.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e) {
            if (imageListBoxControlStore.SelectedIndex == 0) {
                FolderBrowserDialog fbd = new FolderBrowserDialog();

                fbd.SelectedPath = textEditStore.Text;

                DialogResult result = fbd.ShowDialog(this);

                if (result == DialogResult.OK) {
                    textEditStore.Text = fbd.SelectedPath;
                }
            } else if (imageListBoxControlStore.SelectedIndex == 1) {
                SaveFileDialog sfd = new SaveFileDialog();

                // A path with an extension, such as one ending in out.zip, is preselected as the
                // file name; a bare folder such as the documents path becomes the starting
                // directory.
                if (Path.HasExtension(textEditStore.Text)) {
                    // seems like filename
                    sfd.FileName = textEditStore.Text;
                } else {
                    sfd.InitialDirectory = textEditStore.Text;
                }

                // Expands to "(*.zip)|*.zip|All files (*.*)|*.*", so .zip is the first filter
                // offered.
                sfd.Filter = String.Format("(*{0})|*{0}|All files (*.*)|*.*", ".zip");
                if (DialogResult.OK == sfd.ShowDialog(this)) {
                    textEditStore.Text = sfd.FileName;
                }
            }
        }

        /// <summary>
        /// Copies the names into a list and does an exact, case-sensitive match, so "Work" and
        /// "work" count as different profiles.
        /// </summary>
        private bool IsProfileExists(string name) {
            var profiles = new List<string>(ExportManager.Profiles);
            return (profiles.Contains(name));
        }

        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e) {
            if (e.Page == wizardPage0) {
                if (IsProfileExists(textEditName.Text)) {
                    // Marking the click handled keeps the wizard on step 1 until the name is
                    // changed.
                    e.Handled = true;
                    NotifyBox.ShowError(textEditName.Text + " profile is already exists");
                }
            }
        }

        /// <summary>
        /// Builds the profile in this order: ExportManager defaults, then the name, attachments in
        /// a subfolder, subject-based file naming, the format, UpdateDefaults, and last the store
        /// settings.
        /// </summary>
        private void AcceptWizard() {
            CurrentProfile = ExportManager.CreateDefaultProfile();

            CurrentProfile.Name = textEditName.Text;

            CurrentProfile.AttachmentPolicy = ExportAttachmentAction.InSubFolder;
            CurrentProfile.MethodProperties.SetPropertyValue("FileNaming", "Subject");

            // The two non-file entries are recognised by their localized captions and stored as
            // enum descriptions; any other caption, such as "PDF", is stored as it is.
            string format_state = imageListBoxControlFormat.SelectedItem.ToString();
            if (format_state.Equals(Localizer.Export_SourceFormatString))
                CurrentProfile.Format = EnumHelper.GetDescription(ExportFormat.SourceFormat);
            else if (format_state.Equals(Localizer.Export_OnlyAttachmentsString))
                CurrentProfile.Format = EnumHelper.GetDescription(ExportFormat.WithoutBody);
            else
                CurrentProfile.Format = format_state;
            CurrentProfile.UpdateDefaults();

            // Any index other than 0 selects the zip store.
            if (imageListBoxControlStore.SelectedIndex == 0) {
                CurrentProfile.Store = ExportProfile.epStore.Folder;
                CurrentProfile.StoreProperties.SetPropertyValue(
                    "RootFolder", textEditStore.Text
                );
            } else {
                CurrentProfile.Store = ExportProfile.epStore.Zip;
                // A path still equal to the documents folder is stored as an empty ZipFile, while
                // a browsed file path is stored as given.
                if (!textEditStore.Text.Equals(MyDocs)){
                    CurrentProfile.StoreProperties.SetPropertyValue(
                        "ZipFile", textEditStore.Text
                    );
                }else {
                    CurrentProfile.StoreProperties.SetPropertyValue(
                        "ZipFile", string.Empty
                    );
                }
            }
        }

        /// <summary>
        /// Repeats the duplicate-name check, then accepts the wizard and closes the form with an OK
        /// result.
        /// </summary>
        private void doneButton_Click(object sender, EventArgs e) {
            if (IsProfileExists(textEditName.Text)) {
                NotifyBox.ShowError(textEditName.Text + " profile is already exists");
            } else {
                AcceptWizard();

                this.DialogResult =DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Does no duplicate check of its own, because NextClick already stops a taken name from
        /// leaving step 1.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e) {
            AcceptWizard();
        }

        #region ImageList

        /// <summary>
        /// Appends the system's .zip icon after the two resource images, placing it at index 2; if
        /// the bitmap is null, the zip entry falls back to image 1.
        /// </summary>
        private void _SetupStoreImages() {
            Bitmap zip =
                ExtractIcons.GetAssociated(".zip", true, false).ToBitmap();
            if (zip != null)
                imageListStore.Images.Add(zip);
            imageListBoxControlStore.ImageList = imageListStore;

            imageListBoxControlStore.BeginUpdate();
            try {
                imageListBoxControlStore.Items.Clear();

                imageListBoxControlStore.Items.Add(Localizer.Export_FolderString, 0);
                imageListBoxControlStore.Items.Add(Localizer.Export_ZipArchiveString,
                    null == zip ? 1 : 2);
            } finally {
                imageListBoxControlStore.EndUpdate();
            }
            // Starts on the folder entry, and the change handler then fills the path box with the
            // documents folder.
            imageListBoxControlStore.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a fresh image list alongside the items and adds exactly one image per item, so
        /// each image index equals its item index.
        /// </summary>
        private void _SetupFormatImages() {
            string[] formats = new string[] {
                "PDF", "HTML", "MHT", "TXT", "DOCX", "ODT",
                "EML", "MBOX", "CSV", "PNG", "BMP", "JPG", "TIFF", "GIF"
            };

            System.Windows.Forms.ImageList imageListFile = new System.Windows.Forms.ImageList();
            imageListBoxControlFormat.ImageList = imageListFile;
            imageListBoxControlFormat.MultiColumn = true;
            imageListBoxControlFormat.ColumnWidth = 150;
            imageListFile.ImageSize = new Size(16, 16);

            int index = 0;
            imageListBoxControlFormat.BeginUpdate();
            try {
                imageListBoxControlFormat.Items.Clear();
                foreach (string format in formats) {
                    Bitmap bmp = ExtractIcons.GetAssociated("." + format, false, false).ToBitmap();
                    if (bmp != null) {
                        imageListFile.Images.Add(bmp);
                    } else {
                        // A format with no associated icon gets the generic image at imageListMsg
                        // index 2.
                        imageListFile.Images.Add(imageListMsg.Images[2]);
                    }
                    imageListBoxControlFormat.Items.Add(format, index++);
                }

                // After the 14 file formats at indices 0–13, the source-format entry takes index
                // 14 with imageListMsg image 1, and the attachments-only entry takes index 15 with
                // image 0.
                imageListFile.Images.Add(imageListMsg.Images[1]);
                imageListBoxControlFormat.Items.Add(Localizer.Export_SourceFormatString,
                    index++);

                imageListFile.Images.Add(imageListMsg.Images[0]);
                imageListBoxControlFormat.Items.Add(Localizer.Export_OnlyAttachmentsString,
                    index++);
            } finally {
                imageListBoxControlFormat.EndUpdate();
            }
            // Preselects the first format, PDF, so Finish has a selected item to read.
            imageListBoxControlFormat.SelectedIndex = 0;
        }

        #endregion
    }
}
