/*
 * Hosts an HtmlViewer that shows a generated HTML header for one mail and turns clicks on
 * attachment links in it into attachment actions. ShowMail renders the page and stores the mail,
 * and every attachment handler resolves its index against that stored mail, so a mail must be
 * shown before any of them acts. Regular expressions from StringTable pull the attachment index
 * out of an element's OuterHtml or a navigation URL. A right click opens either the attachment
 * menu, with the index in its Tag, or the link menu, with the link text in its Tag. The menu items
 * read that Tag back and run an ActionProcessAttachment. Pressing the mouse on an attachment link
 * saves the file to a temp folder and starts a file drag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using Zaltenor.MV;
using Zaltenor.Mail;
using Zaltenor.Forms;
using Zaltenor.Toys;
using Zaltenor.MV.Actions;
using App.Resources;
using Localizer = Zaltenor.MV.Localizer;
using HtmlElementActionHandler = Zaltenor.MV.Controls.HTMLViewerElementEventArgs;

namespace Dialogs
{
	internal class MailAttachmentView	: Zaltenor.Forms.BaseControl
	{
		#region variables and properties
		/// <summary>
		/// The mail currently shown. ShowMail sets it and ClearMail clears it. Localization uses it
		/// to re-render, and the handlers use it to resolve attachment indexes.
		/// </summary>
		Zaltenor.Mail.IMailItem currentMail = null;
		private System.ComponentModel.IContainer components;
		private HtmlViewer htmlViewer;
		/// <summary>
		/// The attachment menu's Tag holds the boxed int index of the attachment that was
		/// right-clicked.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip attachmentMenu;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openWithMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
		private System.Windows.Forms.ToolStripSeparator separatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAllMenuItem;
		/// <summary>
		/// The link menu's Tag holds the link string that was extracted under the cursor.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip linkMenu;
		private System.Windows.Forms.ToolStripMenuItem copyMenuItem;

		/// <summary>
		/// Returns the html viewer of the control
		/// </summary>
		/// <returns></returns>
		internal HtmlViewer GetHtmlBrowser()
		{
			return this.htmlViewer;
		}

		private Zaltenor.Mail.IMailItem CurrentMail
		{
			get { return this.currentMail; }
		}
		#endregion	

		#region constructors and destructor
		/// <summary>
		/// default constructor
		/// </summary>
		public MailAttachmentView()
		{
			this.InitializeComponent();
			// Browser handlers are attached only at run time, so the designer surface never wires
			// them.
			if(!base.DesignMode)
			{
                this.htmlViewer.AddHtmlElementHandler(new System.EventHandler<WebBrowserNavigatingEventArgs>(this.OnNavigating));
                this.htmlViewer.AddHtmlElementHandler(new System.EventHandler<HtmlElementEventArgs>(this.OnHtmlElementPopup));
                this.htmlViewer.AddContextMenuHandler(new HtmlElementActionHandler(this.OnHtmlElementMouseDown));
			}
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

		#region Localization
		/// <summary>
		/// Localizes the Control
		/// </summary>
		protected override void _UpdateLocalization()
		{
			base._UpdateLocalization();
			this.openMenuItem.Text = Localizer.ContextMenu_Open;
            this.openWithMenuItem.Text = Localizer.ContextMenu_OpenWith;
			this.saveMenuItem.Text = Localizer.ContextMenu_Save;
			this.saveAsMenuItem.Text = Localizer.ContextMenu_SaveAs;
			this.saveAllMenuItem.Text = Localizer.ContextMenu_SaveAll;
			this.copyMenuItem.Text = Localizer.ContextMenu_Copy;
			// Rebuilds the shown page after menu texts change. This is skipped when no mail is
			// displayed.
			if( null != this.currentMail)
			{
				this.ShowMail(this.currentMail);
				this.Update();
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Insert the mail into html WebControl
		/// </summary>
		/// <param name="mail"></param>
		public void ShowMail(Zaltenor.Mail.IMailItem mail)
		{
            // The page is loaded before currentMail is assigned, so if Generate throws, the
            // previous mail stays current.
            this.htmlViewer.LoadHtml(MailHTMLHeader.Generate(mail, MailHTMLConfiguration.Visible, Zaltenor.MV.AppContext.GetSettings().DateFormat, true, null));

            this.currentMail = mail;

        }

        /// <summary>
        /// Clears the internal html web control
        /// </summary>
        public void ClearMail()
        {
            // After this, CurrentMail is null, and the attachment handlers have no mail to resolve
            // against.
            this.htmlViewer.LoadEmptyPage();
            this.currentMail = null;
        }
		#endregion

		#region Helper functions for right Mouse Click 

		/// <summary>
		/// Returns the attachment id contained in the given string
		/// </summary>
		/// <param name="idstring"></param>
		/// <returns></returns>
		private int AttachmentID(string idstring)
		{
			// -1 means "no attachment", and every caller tests for a value of zero or more.
			int id = -1;
            String patt = StringTable.AttachmentIdPattern();
			Regex r = new Regex(patt);
			Match m = r.Match(idstring);
			if(m.Success)
			{
				// Group 1 must hold a decimal integer. For example, a captured "3" returns 3.
				// int.Parse throws on non-digits or on values beyond the int range.
				id = int.Parse(m.Groups[1].Value);
			}
			return id;
		}

		/// <summary>
		/// Returns the attachment id from the link at the cursor position
		/// </summary>
		/// <param name="clickedAt"></param>
		/// <returns></returns>
		private int AttachmentIdFromMousePosition(HtmlElement clickedAt)
		{
			// Matching runs in two stages. LinkPattern's group 1 is taken from the element's
			// OuterHtml and then passed to AttachmentID for the id pattern.
			int id = -1;
			if(clickedAt!=null)
			{
                String aPattern = StringTable.AttachmentLinkPattern();
				Regex aCheck = new Regex(aPattern);
				string aHtml = clickedAt.OuterHtml;
				Match aMatch = aCheck.Match(aHtml);
				if(aMatch.Success)
				{
					id = this.AttachmentID(aMatch.Groups[1].Value);
				}
			}
			return id;
		}
		/// <summary>
		/// Hit-tests the viewer at the given point and resolves the index from the element found
		/// there.
		/// </summary>
		private int AttachmentId(System.Drawing.Point mousePos)
		{
			HtmlElement clickedAt =  this.htmlViewer.GetElementAtPoint(mousePos);
			return this.AttachmentIdFromMousePosition(clickedAt);
		}

		private String PlainLink(System.Drawing.Point mousePos)
		{
            // This StringTable value is returned when there is no element or no match.
            // OnHtmlElementPopup shows the link menu only if the result is not null or empty.
            String sPlainLink = StringTable.CachedString46();

            HtmlElement clickedAt = this.htmlViewer.GetElementAtPoint(mousePos);

            if (clickedAt != null)
            {
                String aPattern = StringTable.LinkPattern();
                Regex aCheck = new Regex(aPattern);
                String aHtml = clickedAt.OuterHtml;
                Match aMatch = aCheck.Match(aHtml);
                if (aMatch.Success)
                {
                    sPlainLink = aMatch.Groups[1].Value;
                }
            }
            return sPlainLink;
		}
		#endregion

		#region Header field events
		private void OnNavigating(System.Object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
			// The URL is parsed twice, once for the test and once for the index. OpenAttachment
			// still checks the index against AttachmentCount.
			if(this.AttachmentID(e.Url.ToString())>=0)
			{
				this.OpenAttachment(OpenAttachmentType.Open, this.AttachmentID(e.Url.ToString()));
			}
			else
			{
                // A URL that holds no attachment id is checked against NavigationPattern, and on a
                // match Cancel is set to false.
                String sEncPattern = StringTable.NavigationPattern();
                Regex aCheck = new Regex(sEncPattern);
				Match aMatch = aCheck.Match(e.Url.ToString());
				if(aMatch.Success)
				{
					e.Cancel = false;
				}
			}
		}

		/// <summary>
		/// Saves the pressed attachment to a fresh temp folder and offers that file as a FileDrop
		/// copy drag. Errors from saving or from the drag are traced and not rethrown.
		/// </summary>
		private void OnHtmlElementMouseDown(object aSender, HtmlElement clickedAt)
		{
			if(clickedAt!=null)
			{
				int id = this.AttachmentIdFromMousePosition(clickedAt);
				if(id>=0)
				{
					// Path.GetFileName drops any directory part of the stored attachment name, so
					// the file is written directly inside the new temp folder.
					String aFilename = System.IO.Path.Combine(TempFolder.CreateFolder(),System.IO.Path.GetFileName(this.CurrentMail.GetAttachmentFileName(id)));
					try
					{
						this.CurrentMail.SaveAttachment(id, aFilename);
						String[] aFilenameArray = new String[] { aFilename };
                        DoDragDrop(new DataObject(DataFormats.FileDrop, aFilenameArray), DragDropEffects.Copy);
					}
					catch(System.Exception e)
					{
						Tracer.TraceException(e);
					}

				}
			}
		}


		private void OnHtmlElementPopup(System.Object sender, HtmlElementEventArgs e)
		{
            int id = this.AttachmentId(e.MousePosition);
            // An index outside AttachmentCount falls through to the plain link menu.
            if (id >= 0 && id < this.CurrentMail.AttachmentCount)
			{
				// Open With is disabled when ShellExecute.IsExecFileName accepts the attachment's
				// file name.
				this.openWithMenuItem.Enabled					= !ShellExecute.IsExecFileName(this.CurrentMail.GetAttachmentFileName(id));

				// The Tag is set before Show, so the attPopup handlers can always unbox it as an
				// int.
				this.attachmentMenu.Tag	    = id;
				this.attachmentMenu.Show(this.htmlViewer.Browser(), e.MousePosition);
			}
            else
            {
                string plainlink = this.PlainLink(e.MousePosition);
                if (!String.IsNullOrEmpty(plainlink))
                {
                    // The link menu is shown only with a non-empty Tag, which keeps
                    // Clipboard.SetText in linkPopup_OnCopy from receiving null or empty text.
                    this.linkMenu.Tag = plainlink;
                    this.linkMenu.Show(this.htmlViewer.Browser(), e.MousePosition);
                }
            }
		}

		#endregion

		#region Attachment Actions
		/// <summary>
		/// Runs the action on the whole mail without an index. Save All uses this.
		/// </summary>
		private void OpenAttachment(OpenAttachmentType type)
		{
			new ActionProcessAttachment(this.CurrentMail, type).Run();
		}

		private void OpenAttachment(OpenAttachmentType type, int idx)
		{
			// An index out of range is ignored silently.
			if(idx>=0 && idx<this.CurrentMail.AttachmentCount)
			{
				new ActionProcessAttachment(this.CurrentMail, idx, type).Run();
			}

		}
		#endregion

		#region ContextMenu Events
		/// <summary>
		/// The four single-attachment items differ only in the OpenAttachmentType they pass. All of
		/// them use the index stored by OnHtmlElementPopup.
		/// </summary>
		private void attPopup_OnOpen(object sender, System.EventArgs e)
		{
			this.OpenAttachment(OpenAttachmentType.Open, ((int)this.attachmentMenu.Tag));
		}
		private void attPopup_OnOpenWith(object sender, System.EventArgs e)
		{
			this.OpenAttachment(OpenAttachmentType.OpenWith, ((int)this.attachmentMenu.Tag));
		}

		private void attPopup_OnSave(object sender, System.EventArgs e)
		{
			this.OpenAttachment(OpenAttachmentType.Save, ((int)this.attachmentMenu.Tag));
		}

		private void attPopup_OnSaveAs(object sender, System.EventArgs e)
		{
			this.OpenAttachment(OpenAttachmentType.SaveAs, ((int)this.attachmentMenu.Tag));
		}

		private void attPopup_OnSaveAll(object sender, System.EventArgs e)
		{
			this.OpenAttachment(OpenAttachmentType.SaveAll);
		}

		private void linkPopup_OnCopy(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetText((String)this.linkMenu.Tag);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Both context menus are created in the components container, so Dispose releases them.
		/// Only htmlViewer is added to Controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.attachmentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.htmlViewer = new HtmlViewer();
			this.linkMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.attachmentMenu.SuspendLayout();
			this.linkMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// attachmentMenu
			// 
			this.attachmentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openMenuItem,
				this.openWithMenuItem,
				this.separatorMenuItem,
				this.saveMenuItem,
				this.saveAsMenuItem,
				this.saveAllMenuItem});
			this.attachmentMenu.Name = StringTable.ContextMenuName();
			this.attachmentMenu.Size = new System.Drawing.Size(138, 120);
			// 
			// openMenuItem
			// 
			this.openMenuItem.Name = StringTable.OpenMenuItemName();
			this.openMenuItem.Size = new System.Drawing.Size(137, 22);
			this.openMenuItem.Text = Localizer.ContextMenu_Open;
			this.openMenuItem.Click += new System.EventHandler(this.attPopup_OnOpen);
			// 
			// openWithMenuItem
			// 
			this.openWithMenuItem.Name = StringTable.OpenWithMenuItemName();
			this.openWithMenuItem.Size = new System.Drawing.Size(137, 22);
			this.openWithMenuItem.Text = Localizer.ContextMenu_OpenWith;
			this.openWithMenuItem.Click += new System.EventHandler(this.attPopup_OnOpenWith);
			// 
			// separatorMenuItem
			// 
			this.separatorMenuItem.Name = StringTable.SeparatorName();
			this.separatorMenuItem.Size = new System.Drawing.Size(134, 6);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Name = StringTable.SaveMenuItemName();
			this.saveMenuItem.Size = new System.Drawing.Size(137, 22);
			this.saveMenuItem.Text = Localizer.ContextMenu_Save;
			this.saveMenuItem.Click += new System.EventHandler(this.attPopup_OnSave);
			// 
			// saveAsMenuItem
			// 
			this.saveAsMenuItem.Name = StringTable.SaveAsMenuItemName();
			this.saveAsMenuItem.Size = new System.Drawing.Size(137, 22);
			this.saveAsMenuItem.Text = Localizer.ContextMenu_SaveAs;
			this.saveAsMenuItem.Click += new System.EventHandler(this.attPopup_OnSaveAs);
			// 
			// saveAllMenuItem
			// 
			this.saveAllMenuItem.Name = StringTable.SaveAllMenuItemName();
			this.saveAllMenuItem.Size = new System.Drawing.Size(137, 22);
			this.saveAllMenuItem.Text = Localizer.ContextMenu_SaveAll;
			this.saveAllMenuItem.Click += new System.EventHandler(this.attPopup_OnSaveAll);
			// 
			// htmlViewer
			// 
			this.htmlViewer.SetIsReady(false);
			this.htmlViewer.AutoScroll = true;
			this.htmlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlViewer.Location = new System.Drawing.Point(0, 0);
			this.htmlViewer.MinimumSize = new System.Drawing.Size(20, 20);
			this.htmlViewer.Name = StringTable.HtmlViewerName();
			this.htmlViewer.Size = new System.Drawing.Size(639, 263);
			this.htmlViewer.TabIndex = 2;
			// 
			// linkMenu
			// 
			this.linkMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.copyMenuItem});
			this.linkMenu.Name = StringTable.ContextMenuName();
			this.linkMenu.Size = new System.Drawing.Size(153, 48);
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = StringTable.CopyMenuItemName();
			this.copyMenuItem.Size = new System.Drawing.Size(152, 22);
			this.copyMenuItem.Text = Localizer.ContextMenu_Copy;
			this.copyMenuItem.Click += new System.EventHandler(this.linkPopup_OnCopy);
			// 
			// MailAttachmentView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.htmlViewer);
			this.Name = StringTable.AttachmentViewName();
			this.Size = new System.Drawing.Size(639, 263);
			this.attachmentMenu.ResumeLayout(false);
			this.linkMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
