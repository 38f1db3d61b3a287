/*
 * Hosts an editor where the user types an export name pattern, plus a list of name elements to
 * drag or double-click into it. Deploy puts the stored PickString into the editor and focuses it,
 * and AcceptChanges reads the editor text back into ExportName.PickString. The Load handler links
 * the editor and the element list to each other. Focus and resize handlers keep the editor focused
 * and sized to the control's width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zaltenor.Forms;
using DevExpress.XtraEditors.Repository;
using Zaltenor.Export.PickControls;

namespace Zaltenor.Export.Controls
{
    /// <summary>
    /// Combination of text box and list view control - provides functionality 
    /// related to capabilities of creating names from text and list-box elements
    /// </summary>
    public class ExportNamePickControl : BaseControl, INotifiedControl {
        /// <summary>
        /// Settings object whose PickString is edited; replace it through ExportName before Deploy.
        /// </summary>
        private ExportName _data = new ExportName();
        #region Properties

        #region INotifiedControl Members
        /// <summary>
        /// Exported name settings
        /// </summary>
        public ExportName ExportName
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Block track changes - not needed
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

        public ExportNamePickControl()
        {
            InitializeComponent();
        }

        #endregion

        #region INotifiedControl Members

        /// <summary>
        /// updates visible controls
        /// </summary>
        public void Deploy()
        {
            // Focus moves to the editor so it takes keyboard input right after Deploy.
            _exportnamepickEdit.Text = _data.PickString;
            _exportnamepickEdit.Focus();
        }

        /// <summary>
        /// retrieves data from controls
        /// </summary>
        public void AcceptChanges()
        {
            // Only PickString is written; other ExportName settings are left as they were.
            _data.PickString = _exportnamepickEdit.Text;
        }

        public void RejectChanges()
        {
        }

        public void Help()
        {
        }

        public void DEBUG()
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Loader takes care about loading list of names after visualization of control
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Both links are set here because the designer leaves Source and Destination null, so
            // before Load fires the two controls are not connected.
            _exportnamepickEdit.Source = _exportnamepickElements;
            _exportnamepickElements.Destination = _exportnamepickEdit;
        }

        #region Resize
        private void ExportNamePickControl_SizeChanged(object sender, EventArgs e)
        {
            // Only the width changes; height and position stay as set by the designer.
            Size sizenew = _exportnamepickEdit.Size;
            // Keeps a fixed 32-pixel margin: at the designed width of 607, the editor becomes 575
            // wide.
            sizenew.Width = Size.Width - 32;
            // Skips non-positive widths; for example, a control 20 pixels wide gives -12, and the
            // editor keeps its old size.
            if (sizenew.Width > 0)
                _exportnamepickEdit.Size = sizenew;
        }
        #endregion
        /// <summary>
        /// set focus when self focused
        /// </summary>
        private void ExportNamePickControl_Enter(object sender, EventArgs e)
        {
            // Forwards focus from the container to the editor whenever focus enters the control.
            _exportnamepickEdit.Focus();
        }
        /// <summary>
        /// set focus when self got focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Same forwarding for focus given to the control itself.
            _exportnamepickEdit.Focus();
        }

        private void groupControl1_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// upddates control texts from localization settings
        /// </summary>
        protected override void _UpdateLocalization()
        {
            // Override of the BaseControl hook that replaces the designer's placeholder texts with
            // Localizer strings for all three labels.
            _labelElements_lc.Text = Localizer.ExportNamePickControl_Elements;
            _labelDescription_lc.Text = Localizer.ExportNamePickControl_DragNDrop;
            _labelIntro_lc.Text = Localizer.ExportNamePickControl_TypeText;
        }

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
            this._labelDescription_lc = new DevExpress.XtraEditors.LabelControl();
            this._labelIntro_lc = new DevExpress.XtraEditors.LabelControl();
            this._labelElements_lc = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this._exportnamepickEdit = new Zaltenor.Export.PickControls.ExportNamePickEdit();
            this._exportnamepickElements = new Zaltenor.Export.PickControls.ExportNamePickElements();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelDescription_lc
            // 
            this._labelDescription_lc.AllowHtmlString = true;
            this._labelDescription_lc.Appearance.Options.UseTextOptions = true;
            this._labelDescription_lc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._labelDescription_lc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelDescription_lc.Enabled = false;
            this._labelDescription_lc.Location = new System.Drawing.Point(18, 162);
            this._labelDescription_lc.Name = "labelControl3";
            this._labelDescription_lc.Size = new System.Drawing.Size(569, 42);
            this._labelDescription_lc.TabIndex = 13;
            this._labelDescription_lc.Text = "_Drag and drop elements to edit box above or double click, use symbol <B>\\</B> to define folders";
            // 
            // _labelIntro_lc
            // 
            this._labelIntro_lc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelIntro_lc.Location = new System.Drawing.Point(18, 8);
            this._labelIntro_lc.Name = "labelControl4";
            this._labelIntro_lc.Size = new System.Drawing.Size(569, 25);
            this._labelIntro_lc.TabIndex = 15;
            this._labelIntro_lc.Text = "_Type text and drop elements to set up exported folder tree and file naming schema";
            // 
            // _labelElements_lc
            // 
            this._labelElements_lc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._labelElements_lc.LineVisible = true;
            this._labelElements_lc.Location = new System.Drawing.Point(18, 63);
            this._labelElements_lc.Name = "labelControl1";
            this._labelElements_lc.Size = new System.Drawing.Size(569, 13);
            this._labelElements_lc.TabIndex = 18;
            this._labelElements_lc.Text = "_Elements";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this._labelIntro_lc);
            this.groupControl1.Controls.Add(this._exportnamepickEdit);
            this.groupControl1.Controls.Add(this._labelDescription_lc);
            this.groupControl1.Controls.Add(this._labelElements_lc);
            this.groupControl1.Controls.Add(this._exportnamepickElements);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(607, 209);
            this.groupControl1.TabIndex = 22;
            this.groupControl1.Text = "groupControl1";
            // 
            // _exportnamepickEdit
            // 
            this._exportnamepickEdit.InvalidChars = new char[] {
                '"', '<', '>', '|', ':', '*', '?'};
            this._exportnamepickEdit.Location = new System.Drawing.Point(18, 36);
            this._exportnamepickEdit.Name = "exportNamePickEdit1";
            this._exportnamepickEdit.PreviewInterval = 1000;
            this._exportnamepickEdit.Size = new System.Drawing.Size(569, 23);
            this._exportnamepickEdit.Source = null;
            this._exportnamepickEdit.TabIndex = 8;
            // 
            // _exportnamepickElements
            // 
            this._exportnamepickElements.AllowDrop = true;
            this._exportnamepickElements.Destination = null;
            this._exportnamepickElements.Location = new System.Drawing.Point(18, 85);
            this._exportnamepickElements.Name = "exportNamePickElements1";
            this._exportnamepickElements.Size = new System.Drawing.Size(569, 69);
            this._exportnamepickElements.TabIndex = 13;
            // 
            // ExportNamePickControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "ExportNamePickControl";
            this.Size = new System.Drawing.Size(607, 209);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Enter += new System.EventHandler(this.ExportNamePickControl_Enter);
            this.SizeChanged += new System.EventHandler(this.ExportNamePickControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// introduction label
        /// </summary>
        private LabelControl _labelIntro_lc;
        /// <summary>
        /// name pattern edit box
        /// </summary>
        private ExportNamePickEdit _exportnamepickEdit;
        /// <summary>
        /// list of elements to drop
        /// </summary>
        private ExportNamePickElements _exportnamepickElements;
        /// <summary>
        /// elements label
        /// </summary>
        private LabelControl _labelElements_lc;
        /// <summary>
        /// groupControl1
        /// </summary>
        private GroupControl groupControl1;
        /// <summary>
        /// drag and drop description label
        /// </summary>
        private LabelControl _labelDescription_lc;
        #endregion
    }
}
