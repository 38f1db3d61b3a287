/*
 * Dialog that shows seven mail-related file extensions as check boxes and registers the checked
 * ones for this program through one AssociationManager. The constructor copies each extension's
 * current association into its box, then locks the boxes whose extension is already associated.
 * Load adds each extension's current prog id as a tooltip. Changing any box enables Apply, and
 * both Apply and OK go through _Associate, which writes the checked extensions and locks those
 * boxes again. The startup flag only changes which buttons and options are visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zaltenor.Toys.FileAssociation;
using Zaltenor.Export;

namespace Zaltenor.MV.Forms
{
    public class FileAssocSettings : Zaltenor.Forms.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEdit_MSG;
        private DevExpress.XtraEditors.CheckEdit checkEdit_EML;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Cancel;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Apply;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_dontShowAgain;
        private DevExpress.XtraEditors.CheckEdit checkEdit_PST;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OST;
        private DevExpress.XtraEditors.CheckEdit checkEdit_MHT;
        private DevExpress.XtraEditors.CheckEdit checkEdit_MHTML;
        private DevExpress.XtraEditors.CheckEdit checkEdit_MBOX;

        /// <summary>
        /// Every check, tooltip and write in the form goes through this one manager.
        /// </summary>
        AssociationManager fa = new AssociationManager();

        /// <summary>
        /// Prog id under which each extension is checked and registered; it is read from
        /// Registration once, when the class loads.
        /// </summary>
        private static String _prod_id = Registration._PROD_ID;

        /// <summary>
        /// When startup is true, Apply is hidden and OK moves to its spot. When it is false, the
        /// "do not show again" box is hidden, and the designer already starts that box hidden.
        /// </summary>
        public FileAssocSettings(bool startup)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                if (startup)
                {
                    simpleButton_Apply.Visible = false;
                    simpleButton_OK.Left = simpleButton_Apply.Left;
                }
                else
                    checkEdit_dontShowAgain.Visible = false;

                // Setting Checked here raises each box's CheckedChanged handler, which turns Apply
                // on.
                checkEdit_MSG.Checked = fa.IsAssociated(_prod_id, Registration._MSG);
                checkEdit_EML.Checked = fa.IsAssociated(_prod_id, Registration._EML);
                checkEdit_MBOX.Checked = fa.IsAssociated(_prod_id, Registration._MBOX);
                checkEdit_PST.Checked = fa.IsAssociated(_prod_id, Registration._PST);
                checkEdit_OST.Checked = fa.IsAssociated(_prod_id, Registration._OST);
                checkEdit_MHT.Checked = fa.IsAssociated(_prod_id, Registration._MHT);
                checkEdit_MHTML.Checked = fa.IsAssociated(_prod_id, Registration._MHTML);

                // This must come after the seven Checked assignments above, or Apply would start
                // enabled with nothing changed.
                simpleButton_Apply.Enabled = false;
                _GUIDisableLogic();
            }
        }

        /// <summary>
        /// Returns false in every case.
        /// </summary>
        public static bool NeedToShow()
        {
            return false;
        }

        /// <summary>
        /// Replaces the designer's fixed English captions with localized strings; the three buttons
        /// use the shared Toys.Localizer texts.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            this.Text = Localizer.Form_FileAssoc_Caption;
            checkEdit_MSG.Text = Localizer.Form_FileAssoc_MSG;
            checkEdit_EML.Text = Localizer.Form_FileAssoc_EML;
            checkEdit_MBOX.Text = Localizer.Form_FileAssoc_MBOX;
            checkEdit_PST.Text = Localizer.Form_FileAssoc_PST;
            checkEdit_OST.Text = Localizer.Form_FileAssoc_OST;
            checkEdit_MHT.Text = Localizer.Form_FileAssoc_MHT;
            checkEdit_MHTML.Text = Localizer.Form_FileAssoc_MHTML;
            checkEdit_dontShowAgain.Text = Localizer.Form_FileAssoc_Show;
            labelControl1.Text = Localizer.Form_FileAssoc_Msg;

            simpleButton_Apply.Text = Toys.Localizer.Apply;
            simpleButton_Cancel.Text = Toys.Localizer.Cancel;
            simpleButton_OK.Text = Toys.Localizer.Ok;
        }

        /// <summary>
        /// This only adds associations: an unchecked box leaves any existing association for its
        /// extension untouched. For example, with MSG and PST checked, exactly two SetAssociation
        /// calls run.
        /// </summary>
        private void _Associate()
        {
            if (checkEdit_MSG.Checked)
                fa.SetAssociation(_prod_id, Registration._MSG);
            if (checkEdit_EML.Checked)
                fa.SetAssociation(_prod_id, Registration._EML);
            if (checkEdit_MBOX.Checked)
                fa.SetAssociation(_prod_id, Registration._MBOX);
            if (checkEdit_PST.Checked)
                fa.SetAssociation(_prod_id, Registration._PST);
            if (checkEdit_OST.Checked)
                fa.SetAssociation(_prod_id, Registration._OST);
            if (checkEdit_MHT.Checked)
                fa.SetAssociation(_prod_id, Registration._MHT);
            if (checkEdit_MHTML.Checked)
                fa.SetAssociation(_prod_id, Registration._MHTML);

            // This is set to true on every call, whatever the "do not show again" box holds.
            AppContext.Settings.FileAssocPopup_DontShowAgain = true;
            // Asks fa again, so the boxes whose association now holds become locked.
            _GUIDisableLogic();
        }

        /// <summary>
        /// This only ever disables: no box is re-enabled here, so once an extension reports as
        /// associated its box stays locked for the life of the form.
        /// </summary>
        private void _GUIDisableLogic()
        {
            if (fa.IsAssociated(_prod_id, Registration._MSG))
                checkEdit_MSG.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._EML))
                checkEdit_EML.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._MBOX))
                checkEdit_MBOX.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._PST))
                checkEdit_PST.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._OST))
                checkEdit_OST.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._MHT))
                checkEdit_MHT.Enabled = false;
            if (fa.IsAssociated(_prod_id, Registration._MHTML))
                checkEdit_MHTML.Enabled = false;
        }

        #region Events

        private void simpleButton_Apply_Click(object sender, EventArgs e)
        {
            _Associate();
            // Apply stays off until another box changes.
            simpleButton_Apply.Enabled = false;
        }

        private void checkEdit_MSG_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        private void checkEdit_EML_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        /// <summary>
        /// There is no explicit close here: the designer sets this button's DialogResult to OK, so
        /// the dialog closes after _Associate returns. Cancel has no handler and writes nothing.
        /// </summary>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            _Associate();
        }

        private void checkEdit_PST_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        private void checkEdit_OST_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        private void checkEdit_MBOX_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        private void checkEdit_MHT_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        private void checkEdit_MHTML_CheckedChanged(object sender, EventArgs e)
        {
            simpleButton_Apply.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Runs after the constructor, so each tooltip shows the prog id its extension resolves to
        /// when the form loads, and it is not refreshed after Apply.
        /// </summary>
        private void FileAssocSettings_Load(object sender, EventArgs e)
        {
            checkEdit_MSG.ToolTip = fa.GetProgIdByExtension(Registration._MSG);
            checkEdit_EML.ToolTip = fa.GetProgIdByExtension(Registration._EML);
            checkEdit_MBOX.ToolTip = fa.GetProgIdByExtension(Registration._MBOX);
            checkEdit_PST.ToolTip = fa.GetProgIdByExtension(Registration._PST);
            checkEdit_OST.ToolTip = fa.GetProgIdByExtension(Registration._OST);
            checkEdit_MHT.ToolTip = fa.GetProgIdByExtension(Registration._MHT);
            checkEdit_MHTML.ToolTip = fa.GetProgIdByExtension(Registration._MHTML);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and the null
            // check keeps this from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Each BeginInit and SuspendLayout is paired with an EndInit or
        /// ResumeLayout at the end, so the controls apply their settings in one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEdit_MSG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_EML = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_dontShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_PST = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_OST = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_MHT = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_MHTML = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_MBOX = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MSG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_EML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_dontShowAgain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_PST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MHT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MHTML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MBOX.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEdit_MSG
            // 
            this.checkEdit_MSG.Location = new System.Drawing.Point(95, 70);
            this.checkEdit_MSG.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_MSG.Name = "checkEdit_MSG";
            this.checkEdit_MSG.Properties.Caption = "\"Microsoft Outlook Message\" (*.msg)";
            this.checkEdit_MSG.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_MSG.TabIndex = 1;
            this.checkEdit_MSG.CheckedChanged += new System.EventHandler(this.checkEdit_MSG_CheckedChanged);
            // 
            // checkEdit_EML
            // 
            this.checkEdit_EML.Location = new System.Drawing.Point(95, 47);
            this.checkEdit_EML.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_EML.Name = "checkEdit_EML";
            this.checkEdit_EML.Properties.Caption = "Electronic Mail Format (*.eml)";
            this.checkEdit_EML.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_EML.TabIndex = 2;
            this.checkEdit_EML.CheckedChanged += new System.EventHandler(this.checkEdit_EML_CheckedChanged);
            // 
            // simpleButton_Cancel
            // 
            this.simpleButton_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Cancel.Location = new System.Drawing.Point(436, 13);
            this.simpleButton_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new System.Drawing.Size(89, 21);
            this.simpleButton_Cancel.TabIndex = 0;
            this.simpleButton_Cancel.Text = "Cancel";
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Apply.Location = new System.Drawing.Point(341, 13);
            this.simpleButton_Apply.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(89, 21);
            this.simpleButton_Apply.TabIndex = 3;
            this.simpleButton_Apply.Text = "Apply";
            this.simpleButton_Apply.Click += new System.EventHandler(this.simpleButton_Apply_Click);
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_OK.Location = new System.Drawing.Point(246, 13);
            this.simpleButton_OK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Size = new System.Drawing.Size(89, 21);
            this.simpleButton_OK.TabIndex = 4;
            this.simpleButton_OK.Text = "OK";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(58, 17);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(315, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Do you wish to associate email files with Mail Viewer Wizard?";
            // 
            // checkEdit_dontShowAgain
            // 
            this.checkEdit_dontShowAgain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_dontShowAgain.Location = new System.Drawing.Point(13, 14);
            this.checkEdit_dontShowAgain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_dontShowAgain.Name = "checkEdit_dontShowAgain";
            this.checkEdit_dontShowAgain.Properties.Caption = "Do not show this dialog again";
            this.checkEdit_dontShowAgain.Size = new System.Drawing.Size(229, 19);
            this.checkEdit_dontShowAgain.TabIndex = 6;
            this.checkEdit_dontShowAgain.Visible = false;
            // 
            // checkEdit_PST
            // 
            this.checkEdit_PST.Location = new System.Drawing.Point(95, 93);
            this.checkEdit_PST.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_PST.Name = "checkEdit_PST";
            this.checkEdit_PST.Properties.Caption = "Outlook Personal Folders (*.pst)";
            this.checkEdit_PST.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_PST.TabIndex = 7;
            this.checkEdit_PST.CheckedChanged += new System.EventHandler(this.checkEdit_PST_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Image = global::PSTViewer.Properties.Resources.AttachmentQuestion;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(12, 6);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(43, 36);
            this.labelControl2.TabIndex = 8;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.checkEdit_dontShowAgain);
            this.panelControl1.Controls.Add(this.simpleButton_Cancel);
            this.panelControl1.Controls.Add(this.simpleButton_Apply);
            this.panelControl1.Controls.Add(this.simpleButton_OK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 215);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(535, 46);
            this.panelControl1.TabIndex = 9;
            // 
            // checkEdit_OST
            // 
            this.checkEdit_OST.Location = new System.Drawing.Point(95, 116);
            this.checkEdit_OST.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_OST.Name = "checkEdit_OST";
            this.checkEdit_OST.Properties.Caption = "Offlfine Folder File (*.ost)";
            this.checkEdit_OST.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_OST.TabIndex = 10;
            this.checkEdit_OST.CheckedChanged += new System.EventHandler(this.checkEdit_OST_CheckedChanged);
            // 
            // checkEdit_MHT
            // 
            this.checkEdit_MHT.Location = new System.Drawing.Point(95, 162);
            this.checkEdit_MHT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_MHT.Name = "checkEdit_MHT";
            this.checkEdit_MHT.Properties.Caption = "MIME HTML Format (*.mht)";
            this.checkEdit_MHT.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_MHT.TabIndex = 11;
            this.checkEdit_MHT.CheckedChanged += new System.EventHandler(this.checkEdit_MHT_CheckedChanged);
            // 
            // checkEdit_MHTML
            // 
            this.checkEdit_MHTML.Location = new System.Drawing.Point(95, 185);
            this.checkEdit_MHTML.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_MHTML.Name = "checkEdit_MHTML";
            this.checkEdit_MHTML.Properties.Caption = "MHTML HTML Format (*.mhtml)";
            this.checkEdit_MHTML.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_MHTML.TabIndex = 12;
            this.checkEdit_MHTML.CheckedChanged += new System.EventHandler(this.checkEdit_MHTML_CheckedChanged);
            // 
            // checkEdit_MBOX
            // 
            this.checkEdit_MBOX.Location = new System.Drawing.Point(95, 139);
            this.checkEdit_MBOX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit_MBOX.Name = "checkEdit_MBOX";
            this.checkEdit_MBOX.Properties.Caption = "Mailbox Format (*.mbox)";
            this.checkEdit_MBOX.Size = new System.Drawing.Size(388, 19);
            this.checkEdit_MBOX.TabIndex = 13;
            this.checkEdit_MBOX.CheckedChanged += new System.EventHandler(this.checkEdit_MBOX_CheckedChanged);
            // 
            // FileAssocSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 261);
            this.Controls.Add(this.checkEdit_MBOX);
            this.Controls.Add(this.checkEdit_MHTML);
            this.Controls.Add(this.checkEdit_MHT);
            this.Controls.Add(this.checkEdit_OST);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checkEdit_PST);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkEdit_EML);
            this.Controls.Add(this.checkEdit_MSG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileAssocSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Associations";
            this.Load += new System.EventHandler(this.FileAssocSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MSG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_EML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_dontShowAgain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_PST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MHT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MHTML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_MBOX.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
