/*
 * Lets the user choose which of seven file types are associated with a single prog id, through an
 * AssociationManager. The constructor loads each type's current association into its checkbox, and
 * the Load handler puts each extension's current prog id into that checkbox's tooltip. Apply and
 * OK both run ApplyAssociations, which registers every checked type, sets the
 * FileAssocPopup_DontShowAgain setting and then locks the checkboxes of types now associated. Any
 * change to a type checkbox re-enables Apply until the next apply. Each checkbox is paired with
 * the same UiResources label in the constructor, ApplyAssociations, DisableAssociatedOptions and
 * the Load handler, so a change to one pairing must be made in all four.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Activation;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Zaltenor.Forms;
using Zaltenor.Toys.FileAssociation;

namespace Dialogs
{
    class FileAssociationDialog : BaseForm
    {
		private System.ComponentModel.IContainer components = null;
		
        /// <summary>
        /// Static, so it is read once for the type and shared by every instance; every association
        /// query and write in this dialog uses this prog id.
        /// </summary>
        private static string progId = UiResources.Label10();

        public FileAssociationDialog(bool popupMode)
        {
            // Must run first, because it creates every control the rest of the constructor
            // touches.
            InitializeComponent();
            // The designer skips the association queries below.
            if (!base.DesignMode)
            {
                // In popup mode Apply is hidden and OK moves to Apply's left position, so no gap
                // is left in the button row.
                if (popupMode)
                {
                    applyButton.Visible = false;
                    okButton.Left = applyButton.Left;
                }
                else
                {
                    dontShowCheckEdit.Visible = false;
                }

                // Setting Checked raises CheckedChanged, which enables Apply, so the reset of
                // applyButton.Enabled below must come after these seven lines.
                msgCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label07());
                emlCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label03());
                mboxCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label04());
                pstCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label09());
                ostCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label08());
                mhtCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label05());
                mhtmlCheckEdit.Checked = associationManager.IsAssociated(progId, UiResources.Label06());

                applyButton.Enabled = false;

                // Types that are already associated start out disabled.
                DisableAssociatedOptions();
            }
        }

        public static bool ShouldSkipPrompt()
        {
            return false;
        }

        /// <summary>
        /// Replaces the designer's default captions with localized text.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            this.Text = Zaltenor.MV.Localizer.Form_FileAssoc_Caption;
            msgCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_MSG;
            emlCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_EML;
            mboxCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_MBOX;
            pstCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_PST;
            ostCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_OST;
            mhtCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_MHT;
            mhtmlCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_MHTML;
            dontShowCheckEdit.Text = Zaltenor.MV.Localizer.Form_FileAssoc_Show;
            messageLabel.Text = Zaltenor.MV.Localizer.Form_FileAssoc_Msg;
            applyButton.Text = Zaltenor.Toys.Localizer.Apply;
            cancelButton.Text = Zaltenor.Toys.Localizer.Cancel;
            okButton.Text = Zaltenor.Toys.Localizer.Ok;
        }

        /// <summary>
        /// Only checked types are registered, and an unchecked box removes nothing. The setting is
        /// set to true on every call, whatever dontShowCheckEdit holds. Ending with
        /// DisableAssociatedOptions locks the types just registered, so they can't be unchecked in
        /// this dialog afterwards.
        /// </summary>
        private void ApplyAssociations()
        {
            if (msgCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label07());
            }
            if (emlCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label03());
            }
            if (mboxCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label04());
            }
            if (pstCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label09());
            }
            if (ostCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label08());
            }
            if (mhtCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label05());
            }
            if (mhtmlCheckEdit.Checked)
            {
                associationManager.SetAssociation(progId, UiResources.Label06());
            }
            Zaltenor.MV.AppContext.GetSettings().FileAssocPopup_DontShowAgain = true;

            DisableAssociatedOptions();
        }

        /// <summary>
        /// Only ever disables: no path re-enables a checkbox, and each box keeps its Checked state.
        /// </summary>
        private void DisableAssociatedOptions()
        {
            if (associationManager.IsAssociated(progId, UiResources.Label07()))
            {
                msgCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label03()))
            {
               emlCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label04()))
            {
                mboxCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label09()))
            {
                pstCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label08()))
            {
                ostCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label05()))
            {
                mhtCheckEdit.Enabled = false;
            }
            if (associationManager.IsAssociated(progId, UiResources.Label06()))
            {
                mhtmlCheckEdit.Enabled = false;
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            ApplyAssociations();
            // Apply turns back on at the next CheckedChanged on any of the seven type checkboxes.
            applyButton.Enabled = false;
        }

        /// <summary>
        /// Shared handler wired in InitializeComponent to the seven type checkboxes, but not to
        /// dontShowCheckEdit.
        /// </summary>
        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        /// <summary>
        /// okButton has DialogResult OK, so the form closes after this handler returns. Cancel has
        /// no click handler and applies nothing.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            ApplyAssociations();
        }

        /// <summary>
        /// Each tooltip shows whatever GetProgIdByExtension reports for that checkbox's extension
        /// when the form loads. It is not refreshed after applying.
        /// </summary>
        private void FileAssociationDialog_Load(object sender, EventArgs e)
        {
            msgCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label07());
            emlCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label03());
            mboxCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label04());
            pstCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label09());
            ostCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label08());
            mhtCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label05());
            mhtmlCheckEdit.ToolTip = associationManager.GetProgIdByExtension(UiResources.Label06());
        }

		/// <summary>
		/// Releases the designer container's components before the base form disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Designer-generated layout. Each BeginInit and SuspendLayout here is matched by an
		/// EndInit or ResumeLayout at the end.
		/// </summary>
		private void InitializeComponent()
		{
            this.msgCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.emlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.dontShowCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.pstCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.iconLabel = new DevExpress.XtraEditors.LabelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.ostCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mhtCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mhtmlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.mboxCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.msgCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emlCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dontShowCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pstCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ostCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mhtCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mhtmlCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mboxCheckEdit.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // msgCheckEdit
            // 
            this.msgCheckEdit.Location = new System.Drawing.Point(111, 86);
            this.msgCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.msgCheckEdit.Name = "msgCheckEdit";
            this.msgCheckEdit.Properties.Caption = ".msg";
            this.msgCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.msgCheckEdit.TabIndex = 1;
            this.msgCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // emlCheckEdit
            // 
            this.emlCheckEdit.Location = new System.Drawing.Point(111, 58);
            this.emlCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.emlCheckEdit.Name = "emlCheckEdit";
            this.emlCheckEdit.Properties.Caption = ".eml";
            this.emlCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.emlCheckEdit.TabIndex = 2;
            this.emlCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(509, 16);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(104, 26);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "&Cancel";
            // 
            // applyButton
            // 
            this.applyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.applyButton.Location = new System.Drawing.Point(398, 16);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(104, 26);
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = "&Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(287, 16);
            this.okButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(104, 26);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(68, 21);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(377, 16);
            this.messageLabel.TabIndex = 5;
            this.messageLabel.Text = "Please select which documents should open with Marlin Mail Viewer? ";
            // 
            // dontShowCheckEdit
            // 
            this.dontShowCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dontShowCheckEdit.Location = new System.Drawing.Point(15, 17);
            this.dontShowCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.dontShowCheckEdit.Name = "dontShowCheckEdit";
            this.dontShowCheckEdit.Properties.Caption = "Never show this dialog again";
            this.dontShowCheckEdit.Size = new System.Drawing.Size(267, 24);
            this.dontShowCheckEdit.TabIndex = 6;
            this.dontShowCheckEdit.Visible = false;
            // 
            // pstCheckEdit
            // 
            this.pstCheckEdit.Location = new System.Drawing.Point(111, 114);
            this.pstCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pstCheckEdit.Name = "pstCheckEdit";
            this.pstCheckEdit.Properties.Caption = ".pst";
            this.pstCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.pstCheckEdit.TabIndex = 7;
            this.pstCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // iconLabel
            // 
            this.iconLabel.Appearance.Image = (System.Drawing.Image)UiResources.Picture15();
            ((DevExpress.Utils.AppearanceOptions)(this.iconLabel.Appearance.Options)).UseImage = true;
            this.iconLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.iconLabel.Location = new System.Drawing.Point(14, 7);
            this.iconLabel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.iconLabel.Name = "iconLabel";
            this.iconLabel.Size = new System.Drawing.Size(50, 44);
            this.iconLabel.TabIndex = 8;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.dontShowCheckEdit);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 264);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(624, 57);
            this.buttonPanel.TabIndex = 9;
            // 
            // ostCheckEdit
            // 
            this.ostCheckEdit.Location = new System.Drawing.Point(111, 143);
            this.ostCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ostCheckEdit.Name = "ostCheckEdit";
            this.ostCheckEdit.Properties.Caption = ".ost";
            this.ostCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.ostCheckEdit.TabIndex = 10;
            this.ostCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // mhtCheckEdit
            // 
            this.mhtCheckEdit.Location = new System.Drawing.Point(111, 199);
            this.mhtCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.mhtCheckEdit.Name = "mhtCheckEdit";
            this.mhtCheckEdit.Properties.Caption = ".mht";
            this.mhtCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.mhtCheckEdit.TabIndex = 11;
            this.mhtCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // mhtmlCheckEdit
            // 
            this.mhtmlCheckEdit.Location = new System.Drawing.Point(111, 228);
            this.mhtmlCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.mhtmlCheckEdit.Name = "mhtmlCheckEdit";
            this.mhtmlCheckEdit.Properties.Caption = ".mhtml";
            this.mhtmlCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.mhtmlCheckEdit.TabIndex = 12;
            this.mhtmlCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // mboxCheckEdit
            // 
            this.mboxCheckEdit.Location = new System.Drawing.Point(111, 171);
            this.mboxCheckEdit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.mboxCheckEdit.Name = "mboxCheckEdit";
            this.mboxCheckEdit.Properties.Caption = ".mbox";
            this.mboxCheckEdit.Size = new System.Drawing.Size(453, 24);
            this.mboxCheckEdit.TabIndex = 13;
            this.mboxCheckEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // FileAssociationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 321);
            this.Controls.Add(this.mboxCheckEdit);
            this.Controls.Add(this.mhtmlCheckEdit);
            this.Controls.Add(this.mhtCheckEdit);
            this.Controls.Add(this.ostCheckEdit);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.iconLabel);
            this.Controls.Add(this.pstCheckEdit);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.emlCheckEdit);
            this.Controls.Add(this.msgCheckEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileAssociationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Marlin Mail Viewer File Associations";
            this.Load += new System.EventHandler(this.FileAssociationDialog_Load);
            ((System.ComponentModel.ISupportInitialize)this.msgCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emlCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dontShowCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pstCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ostCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mhtCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mhtmlCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mboxCheckEdit.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		
        private CheckEdit msgCheckEdit;
        private CheckEdit emlCheckEdit;
        private SimpleButton cancelButton;
        private SimpleButton applyButton;
        private SimpleButton okButton;
        private LabelControl messageLabel;
        private CheckEdit dontShowCheckEdit;
        private CheckEdit pstCheckEdit;
        private LabelControl iconLabel;
        private PanelControl buttonPanel;
        private CheckEdit ostCheckEdit;
        private CheckEdit mhtCheckEdit;
        private CheckEdit mhtmlCheckEdit;
        private CheckEdit mboxCheckEdit;
        /// <summary>
        /// Created by the field initializer before the constructor body runs, so it is ready for
        /// the association queries made there.
        /// </summary>
        private AssociationManager associationManager = new AssociationManager();
}
}
