/*
 * Lets the user choose what happens when a generated export name is empty: prompt for a name, or
 * fill from a predefined text with an index. Deploy copies the ExportName settings into two
 * radio-style check boxes and a text box, and AcceptChanges copies them back. The two boxes sit in
 * different radio groups and are read-only, so the click handlers themselves keep one checked. The
 * handlers also re-run the rule that enables the text box only for the fill-by-index choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zaltenor.Forms;

namespace Zaltenor.Export.Controls
{
    /// <summary>
    /// Provides settings for handling of empty generated names
    /// </summary>
    public class ExportEmptyName : UserControl, INotifiedControl {
        /// <summary>
        /// Default settings object until the host assigns ExportName before Deploy.
        /// </summary>
        private ExportName _data = new ExportName();
        #region Properties

        #region INotifiedControl Members
        /// <summary>
        /// set and get object data
        /// </summary>
        public ExportName ExportName
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// not uswed, enables track changes form 
        /// </summary>
        public bool TrackChanges
        {
            // Always false; assignments are ignored.
            get { return false; }
            set { }
        }

        #endregion

        #endregion
        #region Events

        public ExportEmptyName()
        {
            InitializeComponent();
        }

        #endregion

        #region INotifiedControl Members

        /// <summary>
        /// Shows data
        /// </summary>
        public void Deploy()
        {
            // Check follows Load so the text box enabling matches the restored choice.
            ExportNameLoad();
            ExportNameCheck();
        }

        /// <summary>
        /// Perform control update (commit)
        /// </summary>
        public void AcceptChanges()
        {
            ExportNameSave();
        }

        /// <summary>
        /// not used
        /// </summary>
        public void RejectChanges()
        {
        }

        /// <summary>
        /// not used
        /// </summary>
        public void Help()
        {
        }

        /// <summary>
        /// not used
        /// </summary>
        public void DEBUG()
        {
        }

        #endregion

        #region Form support
        /// <summary>
        /// ExportNameLoad from data to form
        /// </summary>
        private void ExportNameLoad()
        {
            _predefname_en.Text = ExportName.ForEmptyDefinedIndex;
            // Calls the click handlers directly with null arguments, which they never read, to
            // reuse their checking and enabling logic. Any stored value other than AskName selects
            // fill-by-index.
            if (ExportName.ExportNameEmptySelection == ExportNameEmptySelection.AskName)
                _selasknameifempty_en_Click(null, null);
            else
                _selfillbyindex_en_Click(null, null);
        }

        /// <summary>
        /// ExportNameSave from form to data
        /// </summary>
        private void ExportNameSave()
        {
            // The predefined text is saved whichever option is chosen, so it survives switching to
            // prompting and back.
            ExportName.ForEmptyDefinedIndex = _predefname_en.Text;
            // Only the prompt box decides: if it is unchecked, FillPredeffinedWithIndex is stored.
            if (_selasknameifempty_en.Checked)
                ExportName.ExportNameEmptySelection = ExportNameEmptySelection.AskName;
            else
                ExportName.ExportNameEmptySelection = ExportNameEmptySelection.FillPredeffinedWithIndex;
        }

        /// <summary>
        /// ExportNameCheck check presence values and make depends adjusments
        /// </summary>
        private void ExportNameCheck()
        {
            // Example: with fill-by-index checked and enabled, the text box is editable; after
            // choosing Prompt for name, it is disabled but keeps its text.
            _predefname_en.Enabled = (_selfillbyindex_en.Checked && _selfillbyindex_en.Enabled);
        }
        #endregion

        #region Form events

        private void _selasknameforeachitem_en_Click(object sender, EventArgs e)
        {
            ExportNameCheck();
        }

        private void _selasknameifempty_en_Click(object sender, EventArgs e)
        {
            // Both boxes are set explicitly because their different RadioGroupIndex values mean
            // checking one does not clear the other.
            _selasknameifempty_en.Checked = true;
            _selfillbyindex_en.Checked = false;
            ExportNameCheck();
        }

        private void _selfillbyindex_en_Click(object sender, EventArgs e)
        {
            // Mirror of the prompt handler: clears the prompt box and re-enables the predefined
            // text box.
            _selfillbyindex_en.Checked = true;
            _selasknameifempty_en.Checked = false;
            ExportNameCheck();
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._predefname_en = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this._selfillbyindex_en = new DevExpress.XtraEditors.CheckEdit();
            this._selasknameifempty_en = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this._predefname_en.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selfillbyindex_en.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._selasknameifempty_en.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _predefname_en
            // 
            this._predefname_en.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._predefname_en.Location = new System.Drawing.Point(209, 52);
            this._predefname_en.Name = "_predefname_en";
            this._predefname_en.Size = new System.Drawing.Size(183, 20);
            this._predefname_en.TabIndex = 23;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(134, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "If generated name is empty";
            // 
            // _selfillbyindex_en
            // 
            this._selfillbyindex_en.EditValue = true;
            this._selfillbyindex_en.Location = new System.Drawing.Point(13, 52);
            this._selfillbyindex_en.Name = "_selfillbyindex_en";
            this._selfillbyindex_en.Properties.Caption = "Fill by predefined with index";
            this._selfillbyindex_en.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selfillbyindex_en.Properties.RadioGroupIndex = 4;
            this._selfillbyindex_en.Properties.ReadOnly = true;
            this._selfillbyindex_en.Size = new System.Drawing.Size(190, 18);
            this._selfillbyindex_en.TabIndex = 18;
            this._selfillbyindex_en.Click += new System.EventHandler(this._selfillbyindex_en_Click);
            // 
            // _selasknameifempty_en
            // 
            this._selasknameifempty_en.Location = new System.Drawing.Point(13, 28);
            this._selasknameifempty_en.Name = "_selasknameifempty_en";
            this._selasknameifempty_en.Properties.Caption = "Prompt for name";
            this._selasknameifempty_en.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._selasknameifempty_en.Properties.RadioGroupIndex = 3;
            this._selasknameifempty_en.Properties.ReadOnly = true;
            this._selasknameifempty_en.Size = new System.Drawing.Size(379, 18);
            this._selasknameifempty_en.TabIndex = 17;
            this._selasknameifempty_en.TabStop = false;
            this._selasknameifempty_en.Click += new System.EventHandler(this._selasknameifempty_en_Click);
            // 
            // ExportEmptyName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._predefname_en);
            this.Controls.Add(this.label10);
            this.Controls.Add(this._selfillbyindex_en);
            this.Controls.Add(this._selasknameifempty_en);
            this.Name = "ExportEmptyName";
            this.Size = new System.Drawing.Size(406, 90);
            ((System.ComponentModel.ISupportInitialize)(this._predefname_en.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selfillbyindex_en.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._selasknameifempty_en.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// _predefname_en
        /// </summary>
        private TextEdit _predefname_en;
        /// <summary>
        /// label10
        /// </summary>
        private Label label10;
        /// <summary>
        /// _selfillbyindex_en
        /// </summary>
        private CheckEdit _selfillbyindex_en;
        /// <summary>
        /// _selasknameifempty_en
        /// </summary>
        private CheckEdit _selasknameifempty_en;
        #endregion
    }
}
