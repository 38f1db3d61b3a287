/*
 * Shows a mail body in one of two fill-docked viewers that sit on top of each other: an ActiveX
 * message viewer for HTML bodies, and a read-only rich edit control for plain text or RTF. Deploy
 * chooses the viewer from a settings flag and the body type, and makes only that viewer visible. A
 * non-HTML body is written to a file in a new temp folder and loaded from there. When the rich
 * edit raises DocumentLoaded, the handler deletes that folder, clears tmpPath and starts a timer
 * whose tick only stops it again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using MVCOM;
using System.IO;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.Forms;
using DevExpress.XtraRichEdit;
using Zaltenor.MV.Actions;

namespace Zaltenor.MV.Controls
{
    public class MailBodyControl : BaseControl
    {
        /// <summary>
        /// Temp folder created by the last non-HTML Deploy; it is reset to null once DocumentLoaded
        /// has removed the folder.
        /// </summary>
        private string tmpPath;
        /// <summary>
        /// Two-second timer that runs once: it is started after each document load and stopped by
        /// its own first tick.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        
        #region Component Designer generated code
        
        /// <summary>
        /// Required but unused designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AxMVCOM.AxMessageViewerCtl axMailViewerCtl1;
        private RichEditControl richTextBox1;

        #endregion

        #region Constructor

        public MailBodyControl()
        {
            InitializeComponent();
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 2000;
            timer.Tick += new EventHandler(TimerTick);
            // The ActiveX viewer starts out visible, even though the designer code already hides
            // the rich edit.
            richTextBox1.Visible = false;
            axMailViewerCtl1.Visible = true;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            timer.Stop();
        }

        #endregion
        
        #region Public

        // deploy bodies
        public void Deploy(MailItem mail)
        {
            // A null mail empties both viewers but leaves their visibility as it was.
            if (mail == null)
            {
                this.axMailViewerCtl1.Clear();
                this.richTextBox1.ResetText();
                return;
            }

            // This setting overrides the body type: even an HTML mail is shown as its plain-text
            // form, and no temp file is written.
            if (AppContext.Settings.UsePlainTextBody)
            {
                // force to use plain text
                axMailViewerCtl1.Visible = false;
                richTextBox1.Visible = true;
                richTextBox1.Text = mail.BodyAsPlainText;
                return;
            }
            
            if (mail.BodyType == BodyType.BodyHtml)
            {
                axMailViewerCtl1.Visible = true;
                richTextBox1.Visible = false;
                // Deploy via ActiveX
                axMailViewerCtl1.MailItem = mail.ItemHandler;
            }
            else
            {
                axMailViewerCtl1.Visible = false;
                richTextBox1.Visible = true;
                // Each non-HTML deploy creates a new folder, which richEdit_DocumentLoaded removes
                // after the load.
                tmpPath = TempFolder.CreateFolder();
                string ext = Consts.Ext_Text;
                DevExpress.XtraRichEdit.DocumentFormat format = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
                // For example, an RTF body gets Ext_Rtf and the Rtf format; every other non-HTML
                // body type keeps the text defaults.
                if (mail.BodyType == BodyType.BodyRtf)
                {
                    ext = Consts.Ext_Rtf;
                    format = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
                }
                string path = System.IO.Path.Combine(tmpPath, Consts.FileName_MailBody + ext);
                // Save raw body
                mail.SaveBody(path);
                // Load into rich text box
                richTextBox1.LoadDocument(path, format);
            }
        }

        private void richEdit_DocumentLoaded(object sender, EventArgs e)
        {
            // The guard skips cleanup when no temp folder is pending, so a load that does not come
            // through Deploy deletes nothing.
            if (!string.IsNullOrEmpty(tmpPath))
            {
                TempFolder.CleanUp(tmpPath);
                tmpPath = null;
            }

            timer.Start();
        }

        #endregion

        #region UI updates (overrides)

        protected override void _UpdateLocalization()
        {
            // The three localized labels are joined in a fixed order (select all, copy, view
            // source) with the container separator, because the ActiveX control takes all of them
            // through one property.
            string context_menu_strings = Localizer.ContextMenu_SelectAll + GenericConsts.ActiveXContainerSeparator
                                        + Localizer.ContextMenu_Copy + GenericConsts.ActiveXContainerSeparator
                                        + Localizer.ContextMenu_ViewSource;
            axMailViewerCtl1.LocalizationStrings = context_menu_strings;
        }

        #endregion

        #region Public services

        // occurs when some other part of application wants to clear the pane
        public void Clear()
        {
            // for rich text box
            this.richTextBox1.Visible = false;
            // Unlike Deploy(null), this leaves the rich edit text in place and only hides it; it
            // also detaches the ActiveX mail item and calls Toys.Context.ReleaseAllReferences.
            this.axMailViewerCtl1.Visible = false;
            this.axMailViewerCtl1.MailItem = null;

            this.axMailViewerCtl1.Clear();
            Toys.Context.ReleaseAllReferences();
        }

        #endregion
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the designer container; base disposal always runs.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
        
        #region Arcane designer code, DO NOT REMOVE

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailBodyControl));
            this.axMailViewerCtl1 = new AxMVCOM.AxMessageViewerCtl();
            this.richTextBox1 = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.axMailViewerCtl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axMailViewerCtl1
            // 
            this.axMailViewerCtl1.Dock = DockStyle.Fill;
            this.axMailViewerCtl1.Enabled = true;
            this.axMailViewerCtl1.Location = new System.Drawing.Point(0, 0);
            this.axMailViewerCtl1.Name = "axMailViewerCtl1";
            this.axMailViewerCtl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMailViewerCtl1.OcxState")));
            this.axMailViewerCtl1.Size = new System.Drawing.Size(870, 724);
            this.axMailViewerCtl1.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(870, 724);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Visible = false;
            this.richTextBox1.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richTextBox1.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.richTextBox1.Options.MailMerge.KeepLastParagraph = false;
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.DocumentLoaded += new System.EventHandler(this.richEdit_DocumentLoaded);
            // 
            // MailBodyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.axMailViewerCtl1);
            this.Name = "MailBodyControl";
            this.Size = new System.Drawing.Size(870, 724);
            ((System.ComponentModel.ISupportInitialize)(this.axMailViewerCtl1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
