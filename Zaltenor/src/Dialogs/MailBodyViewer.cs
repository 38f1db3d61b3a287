/*
 * Displays a mail body in a read-only RichEditControl, or hides the editor for HTML bodies. For
 * plain or rich text bodies, ShowMail saves the body to a file in a new temp folder and loads it
 * with the matching DocumentFormat. The editor's DocumentLoaded handler then deletes that folder,
 * using the shared tempFolder field, and starts a two-second timer whose tick only stops it. When
 * the UsePlainTextBody setting is on, BodyAsPlainText is assigned directly and no temp file is
 * written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zaltenor.MV;
using Zaltenor.Toys;
using Zaltenor.Forms;
using Zaltenor.Mail;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using App.Resources;


namespace Dialogs
{
    class MailBodyViewer : Zaltenor.Forms.BaseControl
    {
        #region variables and properties
        /// <summary>
        /// Holds the temp folder created by the latest text-body ShowMail until OnDocumentLoaded
        /// deletes it and resets it to null.
        /// </summary>
        private String tempFolder = null;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl1;
        #endregion

        #region constructors and destructor
        /// <summary>
        /// default constructor
        /// </summary>
        public MailBodyViewer()
        {
            this.InitializeComponent();
            // Create the timer.
            timer = new System.Windows.Forms.Timer();
            // Interval is 2000 ms, which is 2 seconds.
            timer.Interval = 2000;
            timer.Tick += OnTimerTick;
            // The editor stays hidden until ShowMail chooses a text body.
            this.richEditControl1.Visible = false;
        }


        /// <summary>
        /// The event handler that is fired when the <see cref="System.Windows.Forms.Timer"/> interval has expired.
        /// </summary>
        /// <param name="sender"> The event sender. </param>
        /// <param name="e">The event args.</param>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            // Stopping on the first tick makes each Start a single 2-second run.
            timer.Stop();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public void ShowMail(Zaltenor.Mail.IMailItem mail)
        {
            if (null == mail)
            {
                // A null mail only resets the text. The editor's visibility is left as it was.
                this.richEditControl1.ResetText();
            }
            else
            {
                // This setting takes priority over BodyType, and because no file is written,
                // tempFolder is untouched.
                if (Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody)
                {
                    this.richEditControl1.Visible = true;
                    this.richEditControl1.Text = mail.BodyAsPlainText;
                }
                else
                    switch (mail.BodyType)
                    {
                        case Zaltenor.Mail.BodyType.Html:
                            // HTML bodies are not loaded here. The editor is only hidden.
                            this.richEditControl1.Visible = false;
                            break;

                        case Zaltenor.Mail.BodyType.PlainText:
                        case Zaltenor.Mail.BodyType.RichText:
                        // Any other body type is handled like PlainText.
                        default:
                            this.richEditControl1.Visible = true;
                            String sTempDir = TempFolder.CreateFolder();
                            tempFolder = sTempDir;
                            String sExt = StringTable.PlainTextExtension();
                            DevExpress.XtraRichEdit.DocumentFormat enumFormat = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
                            // For example, a RichText body gives the name BodyFileName plus
                            // RichTextExtension, loaded as Rtf. Any other body type uses
                            // PlainTextExtension with PlainText.
                            if (mail.BodyType == Zaltenor.Mail.BodyType.RichText)
                            {
                                sExt = StringTable.RichTextExtension();
                                enumFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
                            }
                            String sFileName = Path.Combine(sTempDir, StringTable.BodyFileName() + sExt);
                            mail.SaveBody(sFileName);
                            // Loading raises DocumentLoaded, and OnDocumentLoaded then deletes
                            // sTempDir through tempFolder.
                            this.richEditControl1.LoadDocument(sFileName, enumFormat);
                            break;
                    }
            }
        }

        /// <summary>
        /// the eventhandler for <see cref="RichEditControl.DocumentLoaded"/> event 
        /// to clean up the temporary extracted body
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnDocumentLoaded(Object sender, EventArgs e)
        {
            // Only cleans up when tempFolder holds a path; ShowMail assigns it for plain and rich
            // text bodies.
            if (!String.IsNullOrEmpty(tempFolder))
            {
                TempFolder.CleanUp(tempFolder);
                tempFolder = null;
            }
            // The timer starts after every load, even when no folder was cleaned up.
            timer.Start();
        }

        #region Localization
        /// <summary>
        /// Localize the MailItem Control
        /// </summary>
        protected override void _UpdateLocalization()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears the control
        /// </summary>
        public void ClearView()
        {
            // Unlike ShowMail(null), this leaves the editor's text in place and only hides it.
            this.richEditControl1.Visible = false;
            Context.ReleaseAllReferences();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Sets the editor to read-only with the Simple view type and hidden at start. It also
        /// wires DocumentLoaded to the temp-folder cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailBodyViewer));
            this.richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            this.SuspendLayout();
            // 
            // richEditControl1
            // 
            this.richEditControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl1.Location = new System.Drawing.Point(0, 0);
            this.richEditControl1.Name = StringTable.BodyEditorName();
            this.richEditControl1.Size = new System.Drawing.Size(870, 724);
            this.richEditControl1.TabIndex = 1;
            this.richEditControl1.Visible = false;
            this.richEditControl1.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl1.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.richEditControl1.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl1.ReadOnly = true;
            this.richEditControl1.DocumentLoaded += new System.EventHandler(this.OnDocumentLoaded);
            // 
            // MailBodyViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richEditControl1);
            this.Name = StringTable.BodyViewerName();
            this.Size = new System.Drawing.Size(870, 724);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
