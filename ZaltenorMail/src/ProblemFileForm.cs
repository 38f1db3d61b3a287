/*
 * Dialog telling the user that a mail file at the given path can't be read because it is damaged.
 * It offers a link that opens a repair web page through the shell, and its OK button closes it
 * with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Zaltenor.Mail
{
    public class ProblemFileForm : Form
    {
        private IContainer components;
        private Label laError;
        private Label label1;
        private Button buttonOk;
        private Label laUnableToReadFile;
        private LinkLabel linkRepairPST;

        public ProblemFileForm(string pstPath)
        {
            InitializeComponent();
            this.Text = Zaltenor.Toys.Localizer.Error;
            buttonOk.Text = Zaltenor.Toys.Localizer.Ok;
            // Localized text replaces the placeholders set by InitializeComponent, so
            // InitializeComponent has to run first.
            laUnableToReadFile.Text = Localizer.MailManager_UnableToReadFile + ": \"" + pstPath + "\"" + Environment.NewLine + Localizer.MailManager_FileIsDamaged;
            linkRepairPST.Text = Localizer.MailManager_RepairPST + " " + Localizer.MailManager_ClickHere;
        }

        private void linkRepairPST_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.vendor.example/pstrepair/");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProblemFileForm));
            this.label1 = new Label();
            this.buttonOk = new Button();
            this.laUnableToReadFile = new Label();
            this.linkRepairPST = new LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Image = (Image)resources.GetObject("label1.Image");
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 38);
            this.label1.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(172, 111);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "_Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // laUnableToReadFile
            // 
            this.laUnableToReadFile.Location = new Point(64, 18);
            this.laUnableToReadFile.Name = "laUnableToReadFile";
            this.laUnableToReadFile.Size = new Size(343, 41);
            this.laUnableToReadFile.TabIndex = 3;
            this.laUnableToReadFile.Text = "_UnableToReadFile";
            // 
            // linkRepairPST
            // 
            this.linkRepairPST.Location = new Point(64, 65);
            this.linkRepairPST.Name = "linkRepairPST";
            this.linkRepairPST.Size = new Size(343, 37);
            this.linkRepairPST.TabIndex = 5;
            this.linkRepairPST.TabStop = true;
            this.linkRepairPST.Text = "_RepairPST";
            this.linkRepairPST.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRepairPST_LinkClicked);
            // 
            // ProblemFileForm
            // 
            this.ClientSize = new Size(419, 138);
            this.Controls.Add(this.linkRepairPST);
            this.Controls.Add(this.laUnableToReadFile);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProblemFileForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "_Error";
            this.ResumeLayout(false);
        }
    }
}
