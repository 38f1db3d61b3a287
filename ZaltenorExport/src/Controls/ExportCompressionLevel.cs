/*
 * Edits the zip settings of a CompressOutput object: compression level from a drop-down, a
 * protection flag and a password. The host first assigns CompressOutput, then calls Deploy, which
 * fills the level list, copies the object's values into the editors and sets which editors are
 * enabled. AcceptChanges later writes the editors back into the same object. Ticking or unticking
 * the protection box re-runs the enabling rules, so the password field follows it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Zaltenor.Toys;
using Zaltenor.Forms;

namespace Zaltenor.Export.Controls {
    /// <summary>
    /// Provides compression level and zip protection settings
    /// </summary>
    public class ExportCompressionLevel : UserControl, INotifiedControl {
        /// <summary>
        /// Default settings object, replaced through the CompressOutput property and read and
        /// written only by Deploy and AcceptChanges.
        /// </summary>
        private CompressOutput _data = new CompressOutput();
        #region Properties

        #region INotifiedControl Members
        /// <summary>
        /// set and get object data
        /// </summary>
        public CompressOutput CompressOutput {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// not uswed, enables track changes form 
        /// </summary>
        public bool TrackChanges {
            // Always reports false and ignores assignments, so the host gets no change tracking
            // from this control.
            get { return false; }
            set { }
        }

        #endregion

        #endregion
        #region Events

        public ExportCompressionLevel() {
            InitializeComponent();
        }

        #endregion Events

        #region INotifiedControl Members

        /// <summary>
        /// Shows data
        /// </summary>
        public void Deploy() {
            // Order matters: the list must be filled before Load sets SelectedIndex. Check runs
            // last so enabling reflects the loaded protection flag even when setting Checked
            // raised no change event.
            CompressOutputPrepare();
            CompressOutputLoad();
            CompressOutputCheck();
        }

        /// <summary>
        /// Perform control update (commit)
        /// </summary>
        public void AcceptChanges() {
            // Writes into whatever object CompressOutput holds at the time of the call, so
            // assigning the property after Deploy sends the edits to the new object.
            CompressOutputSave();
        }

        /// <summary>
        /// not used
        /// </summary>
        public void RejectChanges() {
        }

        /// <summary>
        /// not used
        /// </summary>
        public void Help() {
        }

        /// <summary>
        /// not used
        /// </summary>
        public void DEBUG() {
        }

        #endregion

        #region Private implementation

        /// <summary>
        /// fires event
        /// </summary>
        private void FireEvent() {
        }

        #region Form support
        private void CompressOutputPrepare() {
            // Clearing first keeps repeated Deploy calls from appending a second copy of the level
            // names.
            _compresslevel_co.Properties.Items.Clear();
            _compresslevel_co.Properties.Items.AddRange(EnumHelper.ToDescriptionList(typeof(ZipCompressLevel)).ToArray());
        }

        /// <summary>
        /// CompressOutputLoad from data to form
        /// </summary>
        private void CompressOutputLoad() {
            // The index from GetIndexOfType is used as a position in the list built by
            // CompressOutputPrepare, so both helpers must order the ZipCompressLevel values the
            // same way.
            _compresslevel_co.SelectedIndex = EnumHelper.GetIndexOfType(typeof(ZipCompressLevel), CompressOutput.Level);
            // Setting Checked raises CheckedChanged, which runs CompressOutputCheck through the
            // handler wired in InitializeComponent.
            _makeprotected_co.Checked = CompressOutput.IsProtected;
            _password_co.Text = CompressOutput.Password;
        }

        /// <summary>
        /// CompressOutputSave from form to data
        /// </summary>
        private void CompressOutputSave() {
            CompressOutput.IsProtected = _makeprotected_co.Checked;
            CompressOutput.Password = _password_co.Text;
            // Turns the shown text back into a ZipCompressLevel through the same description
            // mapping used to fill the list. It needs a selected item, because ToString is called
            // on SelectedItem.
            CompressOutput.Level = (ZipCompressLevel)EnumHelper.ParseDescription(typeof(ZipCompressLevel), _compresslevel_co.SelectedItem.ToString());
        }

        /// <summary>
        /// CompressOutputCheck check presence values and make depends adjusments
        /// </summary>
        private void CompressOutputCheck() {
            // The level box is always enabled, so the protection box is too, and the password
            // field and its label end up enabled exactly when the box is checked; for example,
            // unchecked disables both.
            _compresslevel_co.Enabled = true;
            _makeprotected_co.Enabled = _compresslevel_co.Enabled;
            _password_co.Enabled = _makeprotected_co.Enabled && _makeprotected_co.Checked;
            label14.Enabled = _makeprotected_co.Enabled && _makeprotected_co.Checked;
            FireEvent();
        }

        #endregion

        #region Form events

        /// <summary>
        /// Wired to CheckedChanged rather than Click, so it also runs when CompressOutputLoad sets
        /// Checked from code.
        /// </summary>
        private void _makeprotected_co_Click(object sender, EventArgs e) {
            CompressOutputCheck();
        }

        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label14 = new System.Windows.Forms.Label();
            this._password_co = new DevExpress.XtraEditors.TextEdit();
            this._makeprotected_co = new DevExpress.XtraEditors.CheckEdit();
            this.label13 = new System.Windows.Forms.Label();
            this._compresslevel_co = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this._password_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._makeprotected_co.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._compresslevel_co.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 54;
            this.label14.Text = "Password";
            // 
            // _password_co
            // 
            this._password_co.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._password_co.Location = new System.Drawing.Point(34, 94);
            this._password_co.Name = "_password_co";
            this._password_co.Properties.PasswordChar = '*';
            this._password_co.Size = new System.Drawing.Size(239, 20);
            this._password_co.TabIndex = 53;
            // 
            // _makeprotected_co
            // 
            this._makeprotected_co.Location = new System.Drawing.Point(15, 56);
            this._makeprotected_co.Name = "_makeprotected_co";
            this._makeprotected_co.Properties.Caption = "Make protected zip";
            this._makeprotected_co.Size = new System.Drawing.Size(117, 19);
            this._makeprotected_co.TabIndex = 52;
            this._makeprotected_co.CheckedChanged += new System.EventHandler(this._makeprotected_co_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(92, 13);
            this.label13.TabIndex = 51;
            this.label13.Text = "Compression level";
            // 
            // _compresslevel_co
            // 
            this._compresslevel_co.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._compresslevel_co.Location = new System.Drawing.Point(17, 30);
            this._compresslevel_co.Name = "_compresslevel_co";
            this._compresslevel_co.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._compresslevel_co.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._compresslevel_co.Size = new System.Drawing.Size(256, 20);
            this._compresslevel_co.TabIndex = 50;
            // 
            // ExportCompressionLevel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this._compresslevel_co);
            this.Controls.Add(this._password_co);
            this.Controls.Add(this._makeprotected_co);
            this.Name = "ExportCompressionLevel";
            this.Size = new System.Drawing.Size(292, 136);
            ((System.ComponentModel.ISupportInitialize)(this._password_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._makeprotected_co.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._compresslevel_co.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// label14
        /// </summary>
        private Label label14;
        /// <summary>
        /// Password
        /// </summary>
        private TextEdit _password_co;
        /// <summary>
        /// _makeprotected_co
        /// </summary>
        private CheckEdit _makeprotected_co;
        /// <summary>
        /// label13
        /// </summary>
        private Label label13;
        /// <summary>
        /// _compresslevel_co
        /// </summary>
        private ComboBoxEdit _compresslevel_co;
        #endregion
    }
}
