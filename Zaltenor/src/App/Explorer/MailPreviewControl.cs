/*
 * Shows one mail as a header view docked at the top and a body view filling the rest, under a
 * toolbar of reply, reply-all and forward buttons. Settings read once at construction decide which
 * buttons are visible and whether the toolbar shows at all. DisplayMail stores the mail and hands
 * it to both views, and ClearMail empties both views and releases context references. The header
 * height is recomputed on every resize and whenever the header view's HTML browser raises the
 * registered handler. Each button runs a new action on the stored mail's header.
 */
using System.Windows.Forms;
using System.Drawing;
using Dialogs;
using App.Resources;

namespace App.Explorer;

internal class MailPreviewControl : ThemeAwareControl, Zaltenor.Forms.INotifiedControl
{
    public MailPreviewControl()
    {
        if (!DesignMode)
        {
            InitializeComponent();

            // Reply and reply-all share one setting, and visibility is set in both branches, so
            // the settings alone decide it and the designer defaults do not.
            if (Zaltenor.MV.AppContext.GetSettings().ReplyEnabled)
            {
                _ReplyToolStripButton.Visible = true;
                _ReplyAllToolStripButton.Visible = true;
            }
            else
            {
                _ReplyToolStripButton.Visible = false;
                _ReplyAllToolStripButton.Visible = false;
            }

            if (Zaltenor.MV.AppContext.GetSettings().ForwardEnabled)
            {
                _ForwardToolStripButton.Visible = true;
            }
            else
            {
                _ForwardToolStripButton.Visible = false;
            }

            // The toolbar is hidden only when both settings are off; the edit-and-forward button
            // is created hidden in InitializeComponent, so it never keeps the bar visible.
            if (Zaltenor.MV.AppContext.GetSettings().ReplyEnabled ||
                Zaltenor.MV.AppContext.GetSettings().ForwardEnabled)
            {
                _InformationBar.Visible = true;
            }
            else
            {
                _InformationBar.Visible = false;
            }

            // This handler lets the header height be recomputed when the browser content changes,
            // not only when the control is resized.
            _HeaderInspector1.GetHtmlBrowser().AddHtmlElementHandler(new System.EventHandler(_HeaderInspector1_DataReady));
        }
    }

    /// <summary>
    /// A null mail clears both views but leaves _mail unchanged, so a later RefreshMail shows the
    /// previously stored mail again.
    /// </summary>
    public void DisplayMail(Zaltenor.Mail.IMailItem mail)
    {
        if (mail == null)
        {
            ClearMail();
            return;
        }
        _mail = mail;

        _HeaderInspector1.ShowMail(mail);
        // Update repaints the header view at once, before the body view starts loading the same
        // mail.
        _HeaderInspector1.Update();

        _MessageInspector1.ShowMail(mail);
    }
    public void ClearMail()
    {
        _HeaderInspector1.ClearMail();
        _MessageInspector1.ClearView();

        // Runs on every clear, including the one inside each RefreshMail.
        Zaltenor.Toys.Context.ReleaseAllReferences();
    }

    /// <summary>
    /// Clears and then redisplays _mail; if _mail is null, DisplayMail sees the null and clears a
    /// second time.
    /// </summary>
    public void RefreshMail() { ClearMail(); DisplayMail(_mail); }

    /// <summary>
    /// Sizes the header view to its HTML content, capped at half the client height, and gives the
    /// body view the rest. Example: client height 458 gives a cap of 229; content height 120 that
    /// is also wider than the view becomes 120 plus the horizontal scroll bar height, and the body
    /// starts at that height and takes the remaining pixels.
    /// </summary>
    private void SetOptimalHeaderViewerSize()
    {
        int iHeaderViewerHeaderHeight = _HeaderInspector1.GetHtmlBrowser().ContentSize().Height;

        int iClientHeight = ClientSize.Height;
        // header viewer can take not more that 50 percent of client height
        int iMaxHeaderViewerHeaderHeight = iClientHeight * 50 / 100;

        // if horizontal scroll bar is visible then add its height
        if (_HeaderInspector1.GetHtmlBrowser().ContentSize().Width > _HeaderInspector1.Width)
            iHeaderViewerHeaderHeight += SystemInformation.HorizontalScrollBarHeight;

        if (iHeaderViewerHeaderHeight > iMaxHeaderViewerHeaderHeight)
            iHeaderViewerHeaderHeight = iMaxHeaderViewerHeaderHeight;

        // The body view is moved and resized to match, so the two views always split the full
        // client height between them.
        _HeaderInspector1.Height = iHeaderViewerHeaderHeight;
        _MessageInspector1.Top = iHeaderViewerHeaderHeight;
        _MessageInspector1.Height = iClientHeight - iHeaderViewerHeaderHeight;
    }

    private void MailPreviewControl_Resize(object sender, global::System.EventArgs e)
    {
        if (!DesignMode)
            SetOptimalHeaderViewerSize();
    }

    void _HeaderInspector1_DataReady(object sender, System.EventArgs e)
    {
        if (!DesignMode)
            SetOptimalHeaderViewerSize();
    }

    /// <summary>
    /// The last non-null mail passed to DisplayMail; the button handlers and RefreshMail read it.
    /// </summary>
    private Zaltenor.Mail.IMailItem _mail;
    /// <summary>
    /// Only stored and returned here; no code in this class reads it.
    /// </summary>
    bool _TrackChanges = false;
    public bool TrackChanges
    {
        get { return _TrackChanges; }
        set { _TrackChanges = value; }
    }

    public void Deploy()
    {
    }
    public void AcceptChanges()
    {
    }
    /// <summary>
    /// Closes the form that hosts this control; the cast requires the top-level control to be a
    /// Form.
    /// </summary>
    public void RejectChanges()
    {
        ((Form)TopLevelControl).Close();
    }
    public void DEBUG()
    {
    }
    public void Help()
    {
    }

    /// <summary>
    /// Without a stored mail and header the click does nothing; this button passes false to
    /// ReplyAction, while the reply-all button passes true.
    /// </summary>
    private void _ReplyToolStripButton_Click(object sender, System.EventArgs e)
    {
        if (_mail != null && _mail.Header != null)
            new ReplyAction(_mail.Header, false).Run();
    }

    private void _ReplyAllToolStripButton_Click(object sender, global::System.EventArgs e)
    {
        if (_mail != null && _mail.Header != null)
            new ReplyAction(_mail.Header, true).Run();
    }

    private void _ForwardToolStripButton_Click(object sender, global::System.EventArgs e)
    {
        if (_mail != null && _mail.Header != null)
            new ForwardMailAction(_mail.Header).Run();
    }

    /// <summary>
    /// Runs the same ForwardMailAction as the forward button; this button starts hidden and no code
    /// here makes it visible.
    /// </summary>
    private void _ModifyAndForwardToolStripButton_Click(object sender, global::System.EventArgs e)
    {
        if (_mail != null && _mail.Header != null)
            new ForwardMailAction(_mail.Header).Run();
    }

    /// <summary>
    /// Replaces the designer texts of all four buttons and their tooltips with localized strings.
    /// </summary>
    protected override void _UpdateLocalization()
    {
        _ReplyToolStripButton.Text = Zaltenor.MV.Localizer.BarItemLoc_MailReply;
        _ReplyToolStripButton.ToolTipText = Zaltenor.MV.Localizer.BarItemLoc_MailReply_Desc;
        _ReplyAllToolStripButton.Text = Zaltenor.MV.Localizer.BarItemLoc_MailReplyAll;
        _ReplyAllToolStripButton.ToolTipText = Zaltenor.MV.Localizer.BarItemLoc_MailReplyAll_Desc;
        _ForwardToolStripButton.Text = Zaltenor.MV.Localizer.BarItemLoc_MailForward;
        _ForwardToolStripButton.ToolTipText = Zaltenor.MV.Localizer.BarItemLoc_MailForward_Desc;
        _ModifyAndForwardToolStripButton.Text = Zaltenor.MV.Localizer.BarItemLoc_MailEditAndForward;
        _ModifyAndForwardToolStripButton.ToolTipText = Zaltenor.MV.Localizer.BarItemLoc_MailEditAndForward_Desc;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Windows Form Designer generated code.
    /// </summary>
    void InitializeComponent()
    {
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MailPreviewControl));
        _InformationBar = new global::System.Windows.Forms.ToolStrip();
        _ReplyToolStripButton = new global::System.Windows.Forms.ToolStripButton();
        _ReplyAllToolStripButton = new global::System.Windows.Forms.ToolStripButton();
        _ForwardToolStripButton = new global::System.Windows.Forms.ToolStripButton();
        _ModifyAndForwardToolStripButton = new global::System.Windows.Forms.ToolStripButton();
        _MessageInspector1 = new MailBodyViewer();
        _HeaderInspector1 = new MailAttachmentView();
        _InformationBar.SuspendLayout();
        SuspendLayout();
        // 
        // _InformationBar
        // 
        _InformationBar.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            _ReplyToolStripButton,
            _ReplyAllToolStripButton,
            _ForwardToolStripButton,
            _ModifyAndForwardToolStripButton});
        _InformationBar.Location = new global::System.Drawing.Point(0, 0);
        _InformationBar.Name = StringTable.CachedString2002();
        _InformationBar.Size = new global::System.Drawing.Size(546, 25);
        _InformationBar.TabIndex = 2;
        _InformationBar.Text = StringTable.CachedString2002();
        // 
        // _ReplyToolStripButton
        // 
        _ReplyToolStripButton.AccessibleDescription = StringTable.CachedString46();
        _ReplyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString2003())));
        _ReplyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        _ReplyToolStripButton.Name = StringTable.CachedString2004();
        _ReplyToolStripButton.Size = new global::System.Drawing.Size(61, 22);
        _ReplyToolStripButton.Text = StringTable.CachedString2005();
        _ReplyToolStripButton.Click += _ReplyToolStripButton_Click;
        // 
        // _ReplyAllToolStripButton
        // 
        _ReplyAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString2006())));
        _ReplyAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        _ReplyAllToolStripButton.Name = StringTable.CachedString2007();
        _ReplyAllToolStripButton.Size = new global::System.Drawing.Size(75, 22);
        _ReplyAllToolStripButton.Text = StringTable.CachedString2008();
        _ReplyAllToolStripButton.Click += _ReplyAllToolStripButton_Click;
        // 
        // _ForwardToolStripButton
        // 
        _ForwardToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString2009())));
        _ForwardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        _ForwardToolStripButton.Name = StringTable.CachedString2010();
        _ForwardToolStripButton.Size = new global::System.Drawing.Size(75, 22);
        _ForwardToolStripButton.Text = StringTable.CachedString2011();
        _ForwardToolStripButton.Click += _ForwardToolStripButton_Click;
        // 
        // _ModifyAndForwardToolStripButton
        // 
        _ModifyAndForwardToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.CachedString2012())));
        _ModifyAndForwardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        _ModifyAndForwardToolStripButton.Name = StringTable.CachedString2013();
        _ModifyAndForwardToolStripButton.Size = new global::System.Drawing.Size(121, 22);
        _ModifyAndForwardToolStripButton.Text = StringTable.CachedString2014();
        _ModifyAndForwardToolStripButton.Visible = false;
        _ModifyAndForwardToolStripButton.Click += _ModifyAndForwardToolStripButton_Click;
        // 
        // _MessageInspector1
        // 
        _MessageInspector1.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
        _MessageInspector1.Dock = global::System.Windows.Forms.DockStyle.Fill;
        _MessageInspector1.Location = new global::System.Drawing.Point(0, 190);
        _MessageInspector1.LookAndFeel.SkinName = StringTable.CachedString2015();
        _MessageInspector1.Name = StringTable.CachedString2016();
        _MessageInspector1.Size = new global::System.Drawing.Size(546, 268);
        _MessageInspector1.TabIndex = 1;
        // 
        // _HeaderInspector1
        // 
        _HeaderInspector1.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
        _HeaderInspector1.Dock = global::System.Windows.Forms.DockStyle.Top;
        _HeaderInspector1.Location = new global::System.Drawing.Point(0, 25);
        _HeaderInspector1.Name = StringTable.CachedString2017();
        _HeaderInspector1.Size = new global::System.Drawing.Size(546, 165);
        _HeaderInspector1.TabIndex = 0;
        // 
        // MailPreviewControl
        // 
        AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(_MessageInspector1);
        Controls.Add(_HeaderInspector1);
        Controls.Add(_InformationBar);
        Name = StringTable.CachedString2018();
        Size = new global::System.Drawing.Size(546, 458);
        Resize += MailPreviewControl_Resize;
        _InformationBar.ResumeLayout(false);
        _InformationBar.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private global::System.ComponentModel.IContainer _components;
    /// <summary>
    /// Docked at the top; its height is set only by SetOptimalHeaderViewerSize.
    /// </summary>
    private MailAttachmentView _HeaderInspector1;
    /// <summary>
    /// Docked to fill; SetOptimalHeaderViewerSize also sets its Top and Height.
    /// </summary>
    private MailBodyViewer _MessageInspector1;
    private global::System.Windows.Forms.ToolStrip _InformationBar;
    private global::System.Windows.Forms.ToolStripButton _ForwardToolStripButton;
    private global::System.Windows.Forms.ToolStripButton _ReplyToolStripButton;
    private global::System.Windows.Forms.ToolStripButton _ReplyAllToolStripButton;
    private global::System.Windows.Forms.ToolStripButton _ModifyAndForwardToolStripButton;
}
