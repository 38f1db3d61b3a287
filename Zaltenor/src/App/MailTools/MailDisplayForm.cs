/*
 * Renders a mail item as HTML in a WebView2 control inside a DevExpress panel, and routes the
 * browser's events and a context menu to the rest of the app. ShowMailItem reads the plain-text,
 * date-format and font settings from the app context, formats the mail (or an empty page when
 * there is none) and navigates the browser to that string. It shows nothing until InitializeAsync
 * has created the core browser. Zoom changes are re-raised as ZoomChanged, web messages go to
 * WebViewActionsHandler, and a finished navigation removes a pending temporary folder. Each
 * context-menu item runs ActionProcessAttachment with the attachment index read from the menu's
 * Tag.
 */
using App.Resources;
using Dialogs;
using Zaltenor.Mail;
using Zaltenor.MV;
using Zaltenor.MV.Mail;
using Zaltenor.MV.Ribbon;
using Zaltenor.Toys;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Zaltenor.MV.Actions.Commands;
using log4net;
using Actions = Zaltenor.MV.Actions;
using Preferences = Zaltenor.MV.Preferences;
using Localizer = Zaltenor.MV.Localizer;

namespace App.MailTools
{
  /// <summary>
  /// Email viewer WebView2 based.
  /// </summary>
  internal class MailDisplayForm : ThemeAwareControl, IMailDisplayForm
  {
    private static readonly ILog mLogger =
    LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Backing delegate for ZoomChanged; the explicit add and remove accessors let the handler
    /// below invoke it with a null check.
    /// </summary>
    private EventHandler<double> mZoomChanged;
    public event EventHandler<double> ZoomChanged { add { mZoomChanged += value; } remove { mZoomChanged -= value; } }

    private readonly MailHTMLFormatter mHTMLFormatter;
    private IMailItem mMailItem = null;
    /// <summary>
    /// Path of a temporary folder that is cleaned up when a navigation completes; while it is null
    /// or empty, nothing is cleaned.
    /// </summary>
    private string mTempPath = null;

    /// <summary>
    /// Receives every message the page posts; it is built from this control in the constructor.
    /// </summary>
    private readonly WebViewActionsHandler mActionsHandler;

    private IContainer components;
    private ContextMenuStrip mContextMenuStrip;
    private ToolStripMenuItem mMenuItemOpen;
    private ToolStripMenuItem mMenuItemOpenWith;
    private ToolStripMenuItem mMenuItemSave;
    private ToolStripMenuItem mMenuItemSaveAs;
    private ToolStripSeparator mMenuItemSeparator;
    private ToolStripMenuItem mMenuItemSaveAll;
    private DevExpress.XtraEditors.PanelControl mPanelControl;
    private WebView2 webView2;

    /// <summary>
    /// Gets the currently display mail item.
    /// </summary>
    public IMailItem MailItem
    {
      get { return mMailItem; }
    }

    /// <summary>
    /// Componenets container.
    /// </summary>
    public IContainer Components
    {
      get { return components; }
    }

    /// <summary>
    /// Gets the web component.
    /// </summary>
    public WebView2 WebView2
    {
      get { return webView2; }
    }

    /// <summary>
    /// Update display texts.
    /// </summary>
    private void UpdateTexts()
    {
      // Context menu.
      mMenuItemOpen.Text = Localizer.ContextMenu_Open;
      mMenuItemOpenWith.Text = Localizer.ContextMenu_OpenWith;
      mMenuItemSave.Text = Localizer.ContextMenu_Save;
      mMenuItemSaveAs.Text = Localizer.ContextMenu_SaveAs;
      mMenuItemSaveAll.Text = Localizer.ContextMenu_SaveAll;
    }

    /// <summary>
    /// Asynchronous initialization of the web component.
    /// </summary>
    public async void InitializeAsync()
    {
      // Initialize WebSettings.
      await WebViewSettingsProvider.Initialize(webView2);
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public MailDisplayForm()
    {
      // Must run before the subscriptions below, because they need webView2 to exist.
      InitializeComponent();
      mHTMLFormatter = new MailHTMLFormatter();

      // Subscribe to localization event.
      LocalizerContext.EventUpdate += LocalizerContext_EventUpdate;

      webView2.WebMessageReceived += WebView2_WebMessageReceived;
      webView2.NavigationCompleted += WebView2_NavigationCompleted;
      webView2.ZoomFactorChanged += WebView2_ZoomFactorChanged;

      // Created after the event subscriptions, so the handler gets a fully wired control.
      mActionsHandler = new WebViewActionsHandler(this);
    }

    /// <summary>
    /// webView2.ZoomFactorChanged handler.
    /// </summary>
    private void WebView2_ZoomFactorChanged(object sender, EventArgs e)
    {
      // Passes the browser's new zoom factor to subscribers, for example 1.25 after the user zooms
      // in; nothing happens when no one is subscribed.
      mZoomChanged?.Invoke(this, webView2.ZoomFactor);
    }

    /// <summary>
    /// Update the zoom factor.
    /// </summary>
    public void ApplyZoomFactor(double zoomFactor)
    {
      // Callers may be on another thread, so the assignment is queued on the control's UI thread
      // with BeginInvoke, without waiting for it to finish.
      if (webView2.InvokeRequired)
      {
        webView2.BeginInvoke(new System.Action(() => webView2.ZoomFactor = zoomFactor));
      }
      else
      {
        webView2.ZoomFactor = zoomFactor;
      }
    }

    /// <summary>
    /// Retrieve the current zoom factor.
    /// </summary>
    public double GetZoomFactor()
    {
      return webView2.ZoomFactor;
    }

    /// <summary>
    /// Unlike ApplyZoomFactor, this sets the zoom directly, so the caller must already be on the UI
    /// thread.
    /// </summary>
    public void SetZoomFactor(double zoomFactor)
    {
      webView2.ZoomFactor = zoomFactor;
    }

    /// <summary>
    /// LocalizerContext.EventUpdate handler.
    /// </summary>
    private void LocalizerContext_EventUpdate(object sender, EventArgs e)
    {
      // The designer has no localized texts to apply.
      if (DesignMode) return;

      // Update display texts.
      UpdateTexts();
    }

    /// <summary>
    /// webView2.NavigationCompleted handler.
    /// </summary>
    private void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
    {
      if (!string.IsNullOrEmpty(mTempPath))
      {
        // Removed only after the page has loaded, so the content it points to is still there while
        // navigating; the path is then reset so it is not cleaned twice.
        TempFolder.CleanUp(mTempPath);
        mTempPath = null;
      }
    }

    /// <summary>
    /// webView2.WebMessageReceived handler.
    /// </summary>
    private void WebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
      try
      {
        mActionsHandler.HandleMessage(sender, e);
      }
      catch (Exception ex)
      {
        // Logs the failure under the control's type name, then rethrows it so it still reaches the
        // event's caller.
        mLogger.Error(this.GetType().ToString(), ex);
        throw ex;
      }
    }

    /// <summary>
    /// Chains to parent form operation.
    /// </summary>
    protected override void RefreshAppearance()
    {
      // Chain to parent.
      base.RefreshAppearance();
    }

    /// <summary>
    /// Copies the selected text into clipboard.
    /// </summary>
    public void CopySelection()
    {
      webView2.Focus();
      // The keystrokes go to whichever control has focus, which is why the browser is focused
      // first; SelectAll uses the same pattern.
      SendKeys.Send(RichEditCommand.Copy.Keyboard);
    }

    /// <summary>
    /// Selects the whole content of the display control.
    /// </summary>
    public void SelectAll()
    {
      webView2.Focus();
      SendKeys.Send(RichEditCommand.SelectAll.Keyboard);
    }

    /// <summary>
    /// Displays the given mail item.
    /// </summary>
    internal void ShowMailItem(IMailItem mail)
    {
      // Stored before formatting, so MailItem reflects the request even when the browser is not
      // ready yet.
      mMailItem = mail;

      bool plainText = false;
      string dateFmt = Preferences.PreferencesHelper.DEFAULT_DATE_FORMAT;
      string defFontFamilyName = StringTable.CachedString46();

      // Retrieve app. context.
      plainText = Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody;
      dateFmt = Zaltenor.MV.AppContext.GetSettings().DateFormat;
      defFontFamilyName = Zaltenor.MV.AppContext.GetSettings().FontFamilyName;

      // A null mail shows the formatter's empty page, which clears the previous message while
      // MailItem also becomes null.
      string html = mail != null
        ? MailHTMLFormatter.FormatMessage(mail, plainText, dateFmt, defFontFamilyName, true)
        : MailHTMLFormatter.Empty();

      // Before InitializeAsync has created the core browser, the HTML is dropped and nothing is
      // displayed.
      if (webView2.CoreWebView2 != null)
      {
         webView2.CoreWebView2.NavigateToString(html);
      }
    }

    /// <summary>
    /// mMenuItemOpen.Click handler.
    /// </summary>
    private void mMenuItemOpen_Click(object sender, EventArgs e)
    {
      // Open the attachment.
      OpenAttachment(Actions.OpenAttachmentType.Open, (int)mContextMenuStrip.Tag);
    }

    /// <summary>
    /// mMenuItemOpenWith.Click handler.
    /// </summary>
    private void mMenuItemOpenWith_Click(object sender, EventArgs e)
    {
      // Open the attachment.
      OpenAttachment(Actions.OpenAttachmentType.OpenWith, (int)mContextMenuStrip.Tag);
    }

    /// <summary>
    /// mMenuItemSave.Click handler.
    /// </summary>
    private void mMenuItemSave_Click(object sender, EventArgs e)
    {
      // Save the attachment.
      OpenAttachment(Actions.OpenAttachmentType.Save, (int)mContextMenuStrip.Tag);
    }

    /// <summary>
    /// mMenuItemSaveAs.Click handler.
    /// </summary>
    private void mMenuItemSaveAs_Click(object sender, EventArgs e)
    {
      // Save the attachment as.
      OpenAttachment(Actions.OpenAttachmentType.SaveAs, (int)mContextMenuStrip.Tag);
    }

    /// <summary>
    /// mMenuItemSaveAll.Click handler.
    /// </summary>
    private void mMenuItemSaveAll_Click(object sender, EventArgs e)
    {
      // Save all the attachment.
      OpenAttachment(Actions.OpenAttachmentType.SaveAll);
    }

    /// <summary>
    /// Handle open attachments requests.
    /// </summary>
    /// <param name="type">Type of operation.</param>
    /// <param name="iMailAttachmentIndex">Attachment index.</param>
    private void OpenAttachment(Actions.OpenAttachmentType type, int iMailAttachmentIndex)
    {
      // Indices outside 0 to AttachmentCount minus 1 are ignored silently; with 3 attachments, for
      // example, index 3 does nothing.
      if (iMailAttachmentIndex < 0) return;

      if (iMailAttachmentIndex >= MailItem.AttachmentCount) return;

      // The full treatment to attachments.
      Actions.ActionProcessAttachment act
          = new Actions.ActionProcessAttachment(MailItem, iMailAttachmentIndex, type);
      act.Run();
    }

    /// <summary>
    /// Save-all overload: no index is passed, so the action works on all of the mail's attachments.
    /// </summary>
    private void OpenAttachment(Actions.OpenAttachmentType open)
    {
      // The full treatment to attachments.
      Actions.ActionProcessAttachment act
          = new Actions.ActionProcessAttachment(MailItem, open);
      act.Run();
    }


    protected override void Dispose(bool disposing)
    {
      // Hides the browser before the components and the base control are disposed.
      webView2.Visible = false;
      // Components owns the context menu, which was created with it in InitializeComponent, so
      // disposing Components also disposes the menu.
      if (disposing && (Components != null))
      {
        Components.Dispose();                   
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls of the form.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      mPanelControl = new DevExpress.XtraEditors.PanelControl();
      webView2 = new WebView2();
      mContextMenuStrip = new ContextMenuStrip(Components);
      mMenuItemOpen = new ToolStripMenuItem();
      mMenuItemOpenWith = new ToolStripMenuItem();
      mMenuItemSeparator = new ToolStripSeparator();
      mMenuItemSave = new ToolStripMenuItem();
      mMenuItemSaveAs = new ToolStripMenuItem();
      mMenuItemSaveAll = new ToolStripMenuItem();
      ((ISupportInitialize)mPanelControl).BeginInit();
      mPanelControl.SuspendLayout();
      ((ISupportInitialize)webView2).BeginInit();
      mContextMenuStrip.SuspendLayout();
      SuspendLayout();
      // 
      // mPanelControl
      // 
      mPanelControl.Controls.Add(webView2);
      mPanelControl.Location = new Point(0, 0);
      mPanelControl.Name = StringTable.PanelControlName();
      mPanelControl.Size = new Size(200, 100);
      mPanelControl.TabIndex = 1;
      mPanelControl.Dock = DockStyle.Fill;
      // 
      // webView2
      // 
      webView2.CreationProperties = null;
      webView2.Dock = DockStyle.Fill;
      webView2.Location = new Point(2, 2);
      webView2.Name = StringTable.WebViewName();
      webView2.TabIndex = 0;
      webView2.ZoomFactor = 1d;
      // 
      // mContextMenuStrip
      // 
      mContextMenuStrip.Items.AddRange(new ToolStripItem[] {
        mMenuItemOpen,
        mMenuItemOpenWith,
        mMenuItemSeparator,
        mMenuItemSave,
        mMenuItemSaveAs,
        mMenuItemSaveAll});
      mContextMenuStrip.Name = StringTable.ContextMenuName();
      mContextMenuStrip.Size = new Size(138, 120);
      // 
      // mMenuItemOpen
      // 
      mMenuItemOpen.Name = StringTable.MenuItemOpenName();
      mMenuItemOpen.Size = new Size(137, 22);
      mMenuItemOpen.Text = StringTable.CachedString227();
      mMenuItemOpen.Click += mMenuItemOpen_Click;
      // 
      // mMenuItemOpenWith
      // 
      mMenuItemOpenWith.Name = StringTable.MenuItemOpenWithName();
      mMenuItemOpenWith.Size = new Size(137, 22);
      mMenuItemOpenWith.Text = StringTable.ContextMenuOpenWithText();
      mMenuItemOpenWith.Click += mMenuItemOpenWith_Click;
      // 
      // mMenuItemSeparator
      // 
      mMenuItemSeparator.Name = StringTable.MenuItemSeparatorName();
      mMenuItemSeparator.Size = new Size(134, 6);
      // 
      // mMenuItemSave
      // 
      mMenuItemSave.Name = StringTable.MenuItemSaveName();
      mMenuItemSave.Size = new Size(137, 22);
      mMenuItemSave.Text = StringTable.ContextMenuSaveText();
      mMenuItemSave.Click += mMenuItemSave_Click;
      // 
      // mMenuItemSaveAs
      // 
      mMenuItemSaveAs.Name = StringTable.MenuItemSaveAsName();
      mMenuItemSaveAs.Size = new Size(137, 22);
      mMenuItemSaveAs.Text = StringTable.ContextMenuSaveAsText();
      mMenuItemSaveAs.Click += mMenuItemSaveAs_Click;
      // 
      // mMenuItemSaveAll
      // 
      mMenuItemSaveAll.Name = StringTable.MenuItemSaveAllName();
      mMenuItemSaveAll.Size = new Size(137, 22);
      mMenuItemSaveAll.Text = StringTable.ContextMenuSaveAllText();
      mMenuItemSaveAll.Click += mMenuItemSaveAll_Click;
      // 
      // MailDisplayForm
      // 
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(mPanelControl);
      Name = StringTable.MailDisplayFormName();
      Size = new Size(373, 187);
      ((ISupportInitialize)mPanelControl).EndInit();
      mPanelControl.ResumeLayout(false);
      ((ISupportInitialize)webView2).EndInit();
      mContextMenuStrip.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
