/*
 * Displays one mail item as a header strip above a body area. The body is shown either in an
 * ActiveX message viewer or in a read-only rich edit control. ShowMessage fills the header and
 * picks the body view. RTF and other non-HTML bodies are loaded from a temporary file that is
 * deleted when the rich edit raises DocumentLoaded. The header height is recalculated after the
 * header finishes rendering and on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxMVCOM;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.Utils.Menu;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Zaltenor.MV.Ribbon
{
	/// <summary>
	/// Mails viewer control
	/// </summary>
	public class ucMailViewer : BaseControl {
		// Temporary path
		private string tmpPath = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor
		/// <summary>
		/// Constructor of ucMailViewer
		/// </summary>
		public ucMailViewer() {
			// The designer controls must exist before the header text and the event subscription
			// below touch them.
			InitializeComponent();

			// Clear data
			lcTitle.Text
					= this.recMessage.Text
					= string.Empty;

			// Set HTML/RTF component
			lcTitle.HTMLViewer.DeployCompleted += new EventHandler(HTMLViewer_DeployCompleted);
		}
		#endregion

		#region SetMenuManager
		public void SetMenuManager(IDXMenuManager manager) {
			this.recMessage.MenuManager = manager;
		}
		#endregion

		#region Style Related
		/// <summary>
		/// Update view style
		/// </summary>
		protected override void LookAndFeelStyleChanged() {
			base.LookAndFeelStyleChanged();

			// Update View style
			var skin = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
			// Header colors follow the default skin's inactive caption colors and are reapplied on
			// every look-and-feel change.
			System.Drawing.Color backColor = skin.Colors.GetColor("Inactive Caption");
			System.Drawing.Color foreColor = skin.Colors.GetColor("Inactive Caption Text");
			lcTitle.Appearance.BackColor = backColor;
			lcTitle.Appearance.ForeColor = foreColor;
		}
		#endregion

		#region ShowMessage
		/// <summary>
		/// Show message
		/// </summary>
		/// <param name="mail"></param>
		internal void ShowMessage(MailItem mail) {
			// A null mail clears all three views but leaves their visibility as the last message
			// set it.
			if (mail == null) {
				this.axMailViewerCtl1.Clear();
				this.RichEdit.ResetText();
				this.lcTitle.Clear();
				return;
			}// if ( mail == null ) 

			// Show mail info in the header
			this.lcTitle.Deploy(mail);

			// Show message body
			if (AppContext.Settings.UsePlainTextBody) {
				// UsePlainTextBody takes priority over the body type, so even an HTML mail is
				// shown as its plain-text body in the rich edit.
				this.axMailViewerCtl1.Visible = false;
				this.RichEdit.Visible = true;

				this.RichEdit.Text = mail.BodyAsPlainText;
			} else if (mail.BodyType == BodyType.Html) {
				this.axMailViewerCtl1.Visible = true;
				this.RichEdit.Visible = false;

				// HTML bodies go straight to the ActiveX control through the mail's handler
				// object, with no temporary file.
				this.axMailViewerCtl1.MailItem = mail.ItemHandler;
			} else {
				this.axMailViewerCtl1.Visible = false;
				this.RichEdit.Visible = true;

				// A new temporary folder is made for each RTF or other non-HTML body. Its path is
				// kept so recMessage_DocumentLoaded can remove it once the file has been read.
				tmpPath = TempFolder.CreateFolder();
				string bodyExt = ".txt";
				var bodyType = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
				if (mail.BodyType == BodyType.Rtf) {
					bodyExt = ".rtf";
					bodyType = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
				}
				string filePathBody = System.IO.Path.Combine(tmpPath, "body" + bodyExt);
				mail.SaveBody(filePathBody);

				this.RichEdit.LoadDocument(filePathBody, bodyType);
			}
		}
		#endregion

		/// <summary>
		/// Zoom Factor
		/// </summary>
		public float ZoomFactor {
			// Applies to the Simple view, which InitializeComponent makes the active view.
			get { return this.recMessage.Views.SimpleView.ZoomFactor; }
			set { this.recMessage.Views.SimpleView.ZoomFactor = value; }
		}

		#region RichEdit
		/// <summary>
		/// Rich Edit
		/// </summary>
		public RichEditControl RichEdit {
			get { return this.recMessage; }
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// HTML Deploy Complete
		/// </summary>
		private void HTMLViewer_DeployCompleted(object sender, EventArgs e) {
			// Adjust layout
			if (!DesignMode) {
				this.AdjustLayout();
			}
		}//private void HTMLViewer_DeployCompleted(object sender, EventArgs e)

		private void AdjustLayout() {
			int iniH, maxH, base_h;

			// Get information
			iniH = this.lcTitle.HTMLViewer.PreferSize.Height;
			base_h = this.ClientSize.Height;

			// Caps the header at half the client height using integer math. For example, with a
			// client height of 601, maxH is 300: a preferred height of 420 becomes 300, while 120
			// is kept.
			maxH = base_h * 50 / 100;

			if (iniH > maxH) {
				iniH = maxH;
			}
			this.lcTitle.Height = iniH;
		}

		private void ucMailViewer_Resize(object sender, EventArgs e) {
			if (!DesignMode) {
				this.AdjustLayout();
			}//if (!DesignMode)
		}

		private void recMessage_DocumentLoaded(object sender, EventArgs e) {
			// Only a file-based load leaves a path to delete. Resetting it to null stops a later
			// DocumentLoaded from cleaning the same folder again.
			if (!string.IsNullOrEmpty(this.tmpPath)) {
				TempFolder.CleanUp(this.tmpPath);
				this.tmpPath = null;
			}// if ( !string.IsNullOrEmpty(this.tmpPath) )
		}
		#endregion


		#region Component Designer generated code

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMailViewer));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.recMessage = new DevExpress.XtraRichEdit.RichEditControl();
			this.lcTitle = new Controls.MailHeaderControl();
			this.axMailViewerCtl1 = new AxMVCOM.AxMessageViewerCtl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axMailViewerCtl1)).BeginInit();
			this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.axMailViewerCtl1);
            this.panelControl1.Controls.Add(this.recMessage);
            this.panelControl1.Controls.Add(this.lcTitle);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
			// 
			// recMessage
			// 
			this.recMessage.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
			this.recMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.recMessage, "recMessage");
			this.recMessage.EnableToolTips = true;
			this.recMessage.Name = "recMessage";
			this.recMessage.Options.CopyPaste.MaintainDocumentSectionSettings = false;
			this.recMessage.Options.Fields.UseCurrentCultureDateTimeFormat = false;
			this.recMessage.Options.MailMerge.KeepLastParagraph = false;
			this.recMessage.ReadOnly = true;
			this.recMessage.DocumentLoaded += new System.EventHandler(this.recMessage_DocumentLoaded);
            // 
            // lcTitle
            // 
            resources.ApplyResources(this.lcTitle, "lcTitle");
            this.lcTitle.Name = "lcTitle";
            // 
            // axMailViewerCtl1
            // 
            resources.ApplyResources(this.axMailViewerCtl1, "axMailViewerCtl1");
            this.axMailViewerCtl1.Name = "axMailViewerCtl1";
            this.axMailViewerCtl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMailViewerCtl1.OcxState")));
            // 
            // ucMailViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ucMailViewer";
            this.Resize += new System.EventHandler(this.ucMailViewer_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axMailViewerCtl1)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private RichEditControl recMessage;
		private Controls.MailHeaderControl lcTitle;
		private AxMessageViewerCtl axMailViewerCtl1;
    }
}
