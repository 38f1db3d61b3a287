/*
 * Evaluation dialog that reports the trial or expired state and offers key entry, continuing or
 * exiting, and purchase. The constructor stores the licence type, mail target, purchase URL,
 * remaining days, an optional purchase callback and a layout flag. The Load handler then fills the
 * texts and sets visibility from those values. The caller reads DialogResult: the key button gives
 * OK, while the continue/exit button and a permanent licence give Cancel. Both purchase controls
 * go through one handler, which tries the callback before opening the URL.
 */
#region

using System;
using Zaltenor.Toys;
using System.Diagnostics;
using System.Windows.Forms;

#endregion

namespace Zaltenor.LP.Forms
{
    /// <summary>
    /// 
    /// </summary>
    public class EvaluationForm : Zaltenor.Forms.BaseForm
    {
                        
        private LicenseType _licType;
        private string _buyURL;
        private int _daysLeft;
        private string _mailTo;

        /// <summary>
        /// Optional purchase hook; when it returns false, the form falls back to opening the
        /// purchase URL.
        /// </summary>
        private Func<bool> _BuyNow;
        /// <summary>
        /// Chooses which purchase control is shown: the image button when true, the link label when
        /// false.
        /// </summary>
        private bool _styledButton;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabelMail;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Button buttonBuyNow;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="licType"></param>
        /// <param name="mailTo"></param>
        /// <param name="buyURL"></param>
        /// <param name="daysLeft"></param>
        /// <param name="BuyNow"></param>
        /// <param name="styledButton"></param>
        public EvaluationForm(LicenseType licType, string mailTo, string buyURL, int daysLeft, Func<bool> BuyNow = null, bool styledButton = false)
        {
            // Controls are created before the fields are set. The fields are read only by the Load
            // handler, which runs once the form is shown.
            InitializeComponent();
            _licType = licType;
            _daysLeft = daysLeft;
            _buyURL = buyURL;
            _mailTo = mailTo;
            _BuyNow = BuyNow;
            _styledButton = styledButton;
        }

        /// <summary>
        /// 
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// ProductName is read here, so it must be set before the form is shown.
        /// </summary>
        private void _EvaluationForm_Load(object sender, EventArgs e)
        {                        
            // A permanent licence needs no evaluation prompt, so the form closes with Cancel
            // before any text is set.
            if(_licType == LicenseType.Permanent)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            
            Text = Localizer.LP_Form_Evaluation_Caption;
            simpleButton1.Text = Localizer.LP_Form_Evaluation_BtnKey;
            labelControl4.Text = Localizer.LP_Form_Evaluation_DaysLeft;
              
            // This visibility is overwritten by the _styledButton branch at the end of the method.
            linkLabel1.Visible = !string.IsNullOrEmpty(_buyURL);
            
            labelControl2.Text = Localizer.LP_Form_Evaluation_Message1_2;

            // When expired, the continue button becomes an exit button and the days-left line is
            // hidden; any other non-permanent type shows the remaining day count.
            if(_licType == LicenseType.Expired)
            {                                        
                simpleButton3.Text = Toys.Localizer.Exit;
                labelControl1.Text = Localizer.LP_Form_Evaluation_Message2_1;
                labelControl4.Visible = false;                
            }
            else
            {
                simpleButton3.Text = Localizer.LP_Form_Evaluation_ContinueFreeTrial;
                // Application.ProductName fills the {0} placeholder in the trial message.
                labelControl1.Text = String.Format(Localizer.LP_Form_Evaluation_Message1_1, Application.ProductName);
                int daysLeft = _daysLeft;
                // Appends to the localized prefix: with _daysLeft 7 the label reads "Days left:
                // 7". No range check is made, so a negative count is shown as it is.
                labelControl4.Text += daysLeft.ToString();
            }

            if (String.IsNullOrEmpty(_buyURL))
            { 
                // Only the link label is disabled here; whether it is visible is decided by the
                // branch below.
                linkLabel1.Enabled = false; 
            }
            else
            {
                // Uses a fixed default name when ProductName is null, empty or whitespace.
                linkLabel1.Text = string.Format(Localizer.LP_Form_Evaluation_BuyLink, string.IsNullOrWhiteSpace(ProductName) ? "PST Viewer Pro 2019" : ProductName);
            }

            // Afterwards exactly one of the two purchase controls is visible.
            if (_styledButton)
            {
                buttonBuyNow.Visible = true;
                linkLabel1.Visible = false;
            }
            else
            {
                buttonBuyNow.Visible = false;
                linkLabel1.Visible = true;
            }
        }
        
        private void _KeyButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _Continue_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _LinkBuyLabel_Click(object sender, EventArgs e)
        {
            if (_BuyNow != null)
            {

                // The callback runs first, and only a false return opens the purchase URL through
                // the shell.
                if (!_BuyNow.Invoke())
                {
                    Process.Start(_buyURL);
                }
            }
            else
            {
                Process.Start(_buyURL);
            }
        }

        private void linkLabelMail_Click(object sender, EventArgs e)
        {
            // The stored mail target is handed to the shell as it is.
            Process.Start(_mailTo);
        }

        private void buttonBuyNow_Click(object sender, EventArgs e)
        {
            // Reuses the link label's handler so both purchase controls behave the same way.
            _LinkBuyLabel_Click(sender, e);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base form is
            // disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Load handler overwrites most of the texts set here for the labels
        /// and buttons it touches.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabelMail = new System.Windows.Forms.LinkLabel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.buttonBuyNow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoEllipsis = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Location = new System.Drawing.Point(66, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(285, 53);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "You are using the product in trial mode. Evaluation period has expired. You can't continue using application without registration. For help, please contact us at. For help, please contact us at ";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton3.Location = new System.Drawing.Point(185, 14);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(164, 23);
            this.simpleButton3.TabIndex = 5;
            this.simpleButton3.Text = "_Continue";
            this.simpleButton3.Click += new System.EventHandler(this._Continue_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButton1.Location = new System.Drawing.Point(12, 14);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(167, 23);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "_Enter serial key";
            this.simpleButton1.Click += new System.EventHandler(this._KeyButton_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 167);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(366, 51);
            this.panelControl1.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(12, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(45, 42);
            this.labelControl3.TabIndex = 10;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl4.Location = new System.Drawing.Point(66, 106);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(285, 18);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "_Days left: 0 days";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(66, 127);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(288, 33);
            this.linkLabel1.TabIndex = 19;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Click here if you want to buy the product right now.";
            this.linkLabel1.Click += new System.EventHandler(this._LinkBuyLabel_Click);
            // 
            // linkLabelMail
            // 
            this.linkLabelMail.Location = new System.Drawing.Point(66, 64);
            this.linkLabelMail.Name = "linkLabelMail";
            this.linkLabelMail.Size = new System.Drawing.Size(283, 18);
            this.linkLabelMail.TabIndex = 20;
            this.linkLabelMail.TabStop = true;
            this.linkLabelMail.Text = "supportline@vendor.example";
            this.linkLabelMail.Click += new System.EventHandler(this.linkLabelMail_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoEllipsis = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl2.Location = new System.Drawing.Point(66, 81);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(287, 15);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "_or call +1-555-010-0199, ext. 2.";
            // 
            // buttonBuyNow
            // 
            this.buttonBuyNow.FlatAppearance.BorderSize = 0;
            this.buttonBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBuyNow.Image = global::Zaltenor.LP.Properties.Resources._1061177_orig;
            this.buttonBuyNow.Location = new System.Drawing.Point(66, 124);
            this.buttonBuyNow.Name = "buttonBuyNow";
            this.buttonBuyNow.Size = new System.Drawing.Size(102, 39);
            this.buttonBuyNow.TabIndex = 22;
            this.buttonBuyNow.UseVisualStyleBackColor = true;
            this.buttonBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
            // 
            // EvaluationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 218);
            this.Controls.Add(this.buttonBuyNow);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.linkLabelMail);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "_Evaluation";
            this.Load += new System.EventHandler(this._EvaluationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
