/*
 * Renders a mail header as HTML in an HTMLViewerControl and turns clicks, drags and right-clicks
 * on its links into attachment actions or into copying an address. Deploy builds the HTML from the
 * mail and the date format setting and stores the mail in _mail, which every handler reads later.
 * A localization change deploys the stored mail again. Attachment links are recognized by regexes
 * made from GenericConsts.ObjectHRef followed by a decimal index, and mail links by MailToHRef.
 * Each context menu carries its target in Tag: the attachment index for contextMenuStrip1 and the
 * address string for contextMenuStrip2, and the click handlers cast it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Zaltenor.Forms;
using Zaltenor.Toys;
using Zaltenor.Mail;

namespace Zaltenor.MV.Controls
{
    public class MailHeaderControl : BaseControl
    {
        private MailItem _mail;

        public MailHeaderControl()
        {
            InitializeComponent();
            
            // The viewer events are hooked only at run time, so the designer never runs these
            // handlers.
            if (!DesignMode)
            {
                htmlViewer.ContextMenuShowing += new EventHandler<HtmlElementEventArgs>(htmlViewer_ContextMenuShowing);
                htmlViewer.Navigating += new EventHandler<WebBrowserNavigatingEventArgs>(htmlViewer_Navigating);
                htmlViewer.DragAndDropBegin += new HTMLViewerElementEventArgs(htmlViewer_DragAndDropBegin);
            }
        }

        #region UI updates (overrides)

        protected override void   _UpdateLocalization()
        {
            base._UpdateLocalization();
            
            openToolStripMenuItem.Text = Localizer.ContextMenu_Open;
            openWithToolStripMenuItem.Text = Localizer.ContextMenu_OpenWith;
            saveToolStripMenuItem.Text = Localizer.ContextMenu_Save;
            saveAsToolStripMenuItem.Text = Localizer.ContextMenu_SaveAs;
            saveAllToolStripMenuItem.Text = Localizer.ContextMenu_SaveAll;
            copyToolStripMenuItem.Text = Localizer.ContextMenu_Copy;
        
            // Deploys the current mail again so the header HTML is rebuilt after the texts change;
            // Update then forces an immediate repaint.
            if (_mail != null)
            {
                Deploy(_mail);
                this.Update();
            }
        }

        #endregion

        #region Public services

        public void Deploy(MailItem mail)
        {
            // _mail is assigned only after Generate returns, so if Generate throws, the previous
            // mail stays current.
            htmlViewer.Deploy(MailHTMLHeader.Generate(mail, MailHTMLConfiguration.Visible, AppContext.Settings.DateFormat));
            _mail = mail;
        }

        public void Clear()
        {
            htmlViewer.Clear();
            _mail = null;
        }

        public HTMLViewerControl HTMLViewer
        {
            get { return htmlViewer; }
        }

        #endregion

        #region Event handlers - Html

        private MailItem MailItem
        {
            get { return _mail; }
        }

        /// <summary>
        /// The regex is anchored, so the whole URL must be ObjectHRef followed by digits:
        /// ObjectHRef + "3" gives 3, and the same URL with any extra text gives -1.
        /// </summary>
        private int _WithdrawAttachment(string url)
        {
            int index = -1;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^" + GenericConsts.ObjectHRef + "([0-9]+)$");
            System.Text.RegularExpressions.Match m = regex.Match(url);
            if (m.Success)
            {
                index = int.Parse(m.Groups[1].Value);
            }
            return index;
        }

        /// <summary>
        /// Looks for "ContentId=" + ObjectHRef + digits anywhere in the element's OuterHtml, then
        /// rebuilds the bare href and passes it to the string overload to parse it. A null element
        /// or no match gives -1.
        /// </summary>
        private int _WithdrawAttachment(HtmlElement el)
        {
            int index = -1;

            if (null != el)
            {
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("ContentId=" + GenericConsts.ObjectHRef + "([0-9]+)");
                string s = el.OuterHtml;
                System.Text.RegularExpressions.Match m = regex.Match(s);
                if (m.Success)
                {
                    index = _WithdrawAttachment(GenericConsts.ObjectHRef + m.Groups[1].Value);
                }
            }
            return index;
        }

        private int _DetermineAttIndexByPoint(System.Drawing.Point p)
        {
            HtmlElement el = htmlViewer.GetHtmlElementByPoint(p);
            return _WithdrawAttachment(el);
        }

        /// <summary>
        /// Returns the text between MailToHRef and ClosingHRef, or an empty string. The greedy (.+)
        /// runs up to the last ClosingHRef in the element's HTML.
        /// </summary>
        private string _DetermineAddressByPoint(System.Drawing.Point p)
        {
            string address = string.Empty;
            HtmlElement el = htmlViewer.GetHtmlElementByPoint(p);
            if (null != el)
            {
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(GenericConsts.MailToHRef + "(.+)" + GenericConsts.ClosingHRef);
                string s = el.OuterHtml;
                System.Text.RegularExpressions.Match m = regex.Match(s);
                if (m.Success)
                {
                    address = m.Groups[1].Value;
                }
            }
            return address;
        }

        // to intercept attachment hyperlinks
        void htmlViewer_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // A URL that names an attachment opens it; the index is parsed here and then parsed
            // again for the call.
            int attindex = _WithdrawAttachment(e.Url.ToString());
            if (attindex >= 0)
            {
                // _ProcessAttachment ignores an index that is not below AttachmentCount.
                _ProcessAttachment(Actions.OpenAttachmentType.Open, _WithdrawAttachment(e.Url.ToString()));
            }
            else
            {
                // For a mailto URL, Cancel is set to false; for any other URL, Cancel keeps
                // whatever value it already had.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(GenericConsts.MailToHRef);
                System.Text.RegularExpressions.Match m = regex.Match(e.Url.ToString());
                if (m.Success)
                {
                    e.Cancel = false;
                }
            }
        }

        void htmlViewer_DragAndDropBegin(object sender, HtmlElement activeelement)
        {
            if (null != activeelement)
            {
                int attindex = _WithdrawAttachment(activeelement);
                if (attindex >= 0)
                {
                    // Saves the attachment under its bare file name (Path.GetFileName drops any
                    // directory part) in a new temp folder and offers it as a FileDrop for
                    // copying. DoDragDrop returns only when the drag ends. A failure while saving
                    // or dragging is traced, and the drag does not happen.
                    string path, tmpdir = TempFolder.CreateFolder();
                    path = Path.Combine(tmpdir, Path.GetFileName(MailItem.GetAttachmentFileName(attindex)));

                    try
                    {
                        MailItem.SaveAttachment(attindex, path);
                        string[] files = { path };
                        DataObject data = new DataObject(DataFormats.FileDrop, files);
                        this.DoDragDrop(data, DragDropEffects.Copy);
                    }
                    catch (System.Exception ex)
                    {
                        Tracer.TraceException(ex);
                    }
                }
            }
        }

        void htmlViewer_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
           int attindex = _DetermineAttIndexByPoint(e.MousePosition);
           // The attachment menu appears only for an index below AttachmentCount. Otherwise the
           // address menu appears if the element is a mailto link; if neither applies, no menu is
           // shown.
           if ((attindex >= 0)
               && (attindex < MailItem.AttachmentCount))
            {
                // Open With is disabled when ShellExecute.IsExecFileName reports the attachment's
                // file name as executable.
                openWithToolStripMenuItem.Enabled = !ShellExecute.IsExecFileName(MailItem.GetAttachmentFileName(attindex));
                // The index is boxed into Tag here and unboxed with an int cast by the menu item
                // handlers.
                contextMenuStrip1.Tag = attindex;
                contextMenuStrip1.Show(htmlViewer.WebBrowser, e.MousePosition);
            }
            else
            {
                string address = _DetermineAddressByPoint(e.MousePosition);
                if (!string.IsNullOrEmpty(address))
                {
                    contextMenuStrip2.Tag = address;
                    contextMenuStrip2.Show(htmlViewer.WebBrowser, e.MousePosition);
                }
            }
        }

        /// <summary>
        /// Used without an index, this overload acts on the mail as a whole (Save All).
        /// </summary>
        private void _ProcessAttachment(Actions.OpenAttachmentType type)
        {
            Actions.ActionProcessAttachment action = new Actions.ActionProcessAttachment(MailItem, type);
            action.Run();
        }

        /// <summary>
        /// The range check guards both the navigation path and the menu path against stale or bad
        /// indices.
        /// </summary>
        private void _ProcessAttachment(Actions.OpenAttachmentType type, int attindex)
        {
            if ((attindex >= 0)
                && (attindex < MailItem.AttachmentCount))
            {
                Actions.ActionProcessAttachment action = new Actions.ActionProcessAttachment(MailItem, attindex, type);
                action.Run();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _ProcessAttachment(Actions.OpenAttachmentType.Open, (int)contextMenuStrip1.Tag);
        }

        private void openWithToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _ProcessAttachment(Actions.OpenAttachmentType.OpenWith, (int)contextMenuStrip1.Tag);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _ProcessAttachment(Actions.OpenAttachmentType.Save, (int)contextMenuStrip1.Tag);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _ProcessAttachment(Actions.OpenAttachmentType.SaveAs, (int)contextMenuStrip1.Tag);
        }

        // save all attachments at.
        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _ProcessAttachment(Actions.OpenAttachmentType.SaveAll);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address comes from Tag, which ContextMenuShowing sets just before it shows this
            // menu.
            Clipboard.SetText((string)contextMenuStrip2.Tag);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Both context menus are created with the components container, so disposing that
        /// container also disposes them. Their item texts come from Localizer here and again in
        /// _UpdateLocalization.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlViewer = new Zaltenor.Forms.HTMLViewerControl();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openWithToolStripMenuItem,
            this.toolStripMenuItem2,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.saveAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(138, 120);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.openToolStripMenuItem.Text = Localizer.ContextMenu_Open;
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // openWithToolStripMenuItem
            // 
            this.openWithToolStripMenuItem.Name = "openWithToolStripMenuItem";
            this.openWithToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.openWithToolStripMenuItem.Text = Localizer.ContextMenu_OpenWith;
            this.openWithToolStripMenuItem.Click += new System.EventHandler(this.openWithToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(134, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saveToolStripMenuItem.Text = Localizer.ContextMenu_Save;
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saveAsToolStripMenuItem.Text = Localizer.ContextMenu_SaveAs;
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveAllToolStripMenuItem
            // 
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saveAllToolStripMenuItem.Text = Localizer.ContextMenu_SaveAll;
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // htmlViewer
            // 
            this.htmlViewer.AllowNavigate = false;
            this.htmlViewer.AutoScroll = true;
            this.htmlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlViewer.Location = new System.Drawing.Point(0, 0);
            this.htmlViewer.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlViewer.Name = "htmlViewer";
            this.htmlViewer.Size = new System.Drawing.Size(639, 263);
            this.htmlViewer.TabIndex = 2;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(153, 48);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = Localizer.ContextMenu_Copy;
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // MailHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.htmlViewer);
            this.Name = "MailHeaderControl";
            this.Size = new System.Drawing.Size(639, 263);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private HTMLViewerControl htmlViewer;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem openWithToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem copyToolStripMenuItem;
        
        /// <summary>
        /// Required but unused designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the two context menus it owns; base disposal always
            // runs.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
