/*
 * Shows HTML strings in a WinForms WebBrowser and reports browser activity through four handler
 * lists filled by the Add and Remove overloads. LoadHtml goes through SetDocumentText, which
 * resets two flags. allowNavigation lets exactly the load's own navigation pass OnNavigating and
 * cancels later ones. handlersAttached makes OnDocumentCompleted hook each new document's context
 * menu and register a BrowserHostHandler sink once. ContentSize measures the loaded body and
 * resizes both the browser and the control to fit its height.
 */
namespace Dialogs
{
    using System;
    using Zaltenor.Toys;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using App.Explorer;
    using App.Resources;
    using HtmlContextMenuHandler = Zaltenor.MV.Controls.HTMLViewerElementEventArgs;

    internal class HtmlViewer : UserControl
    {
        /// <summary>
        /// Raised for every navigation after OnNavigating has set or left e.Cancel, so subscribers
        /// also see cancelled link clicks and can change the decision.
        /// </summary>
        private EventHandler<WebBrowserNavigatingEventArgs> navigatingHandlers;
        private EventHandler<HtmlElementEventArgs> htmlElementHandlers;
        /// <summary>
        /// Filled by AddContextMenuHandler and invoked from OnDocumentEvent with the event args and
        /// the document's active element.
        /// </summary>
        private HtmlContextMenuHandler contextMenuHandlers;
        private bool isReady;
        /// <summary>
        /// Starts true so the first load's navigation passes. OnNavigating clears it, and
        /// SetDocumentText sets it again.
        /// </summary>
        private bool allowNavigation = true;
        private bool handlersAttached;
        private const string EmptyHtml = "<HTML></HTML>";
        private EventHandler documentLoadedHandlers;
        public Size emptySize = new Size(0, 0);
        private const int FeatureDisableNavigationSounds = 21;
        private const int SetFeatureOnProcess = 2;
        private IContainer components;
        private WebBrowser webBrowser;

        /// <summary>
        /// The Error-marshalled return hands failure back as an HRESULT int instead of an
        /// exception, and DisableNavigationSounds ignores that value.
        /// </summary>
        [DllImport("urlmon.dll", EntryPoint = "CoInternetSetFeatureEnabled")]
        [return: MarshalAs(UnmanagedType.Error)]
        private static extern int CoInternetSetFeatureEnabled(int feature, [MarshalAs(UnmanagedType.U4)] int flags, bool enable);

        public void AddHtmlElementHandler(EventHandler<WebBrowserNavigatingEventArgs> handler)
        {
            navigatingHandlers += handler;
        }

        public void RemoveHtmlElementHandler(EventHandler<WebBrowserNavigatingEventArgs> handler)
        {
            navigatingHandlers -= handler;
        }

        public void AddHtmlElementHandler(EventHandler<HtmlElementEventArgs> handler)
        {
            htmlElementHandlers += handler;
        }

        public void RemoveHtmlElementHandler(EventHandler<HtmlElementEventArgs> handler)
        {
            htmlElementHandlers -= handler;
        }

        public void AddContextMenuHandler(HtmlContextMenuHandler handler)
        {
            contextMenuHandlers += handler;
        }

        public void RemoveContextMenuHandler(HtmlContextMenuHandler handler)
        {
            contextMenuHandlers -= handler;
        }

        public void AddHtmlElementHandler(EventHandler handler)
        {
            documentLoadedHandlers += handler;
        }

        public void RemoveHtmlElementHandler(EventHandler handler)
        {
            documentLoadedHandlers -= handler;
        }

        public HtmlViewer()
        {
            InitializeComponent();
            // Runs on every construction, including in design mode, and turns the sounds off for
            // the whole process rather than for this browser alone.
            HtmlViewer.DisableNavigationSounds();
            if (!Context.DesignMode)
            {
                webBrowser.WebBrowserShortcutsEnabled = false;
                webBrowser.AllowWebBrowserDrop = false;
                webBrowser.Navigating += new WebBrowserNavigatingEventHandler(OnNavigating);
            }
        }

        public WebBrowser Browser()
        {
            return webBrowser;
        }

        public bool IsDocumentEmpty()
        {
            // A document counts as empty unless its body has text. No document, no body, or a body
            // holding only an image all give true.
            bool flag = true;
            HtmlDocument document = webBrowser.Document;
            if (document != null)
            {
                HtmlElement body = webBrowser.Document.Body;
                if ((body != null) && !string.IsNullOrEmpty(body.InnerText))
                {
                    flag = false;
                }
            }
            return flag;
        }

        private static void DisableNavigationSounds()
        {
            // Failures such as a missing urlmon entry point are swallowed, and the viewer keeps
            // working without the setting.
            try
            {
                CoInternetSetFeatureEnabled(FeatureDisableNavigationSounds, SetFeatureOnProcess, true);
            }
            catch
            {
            }
        }

        public bool IsReady()
        {
            return isReady;
        }

        public void SetIsReady(bool value)
        {
            isReady = value;
        }

        public void LoadHtml(string html)
        {
            SetDocumentText(html);
        }

        public void LoadEmptyPage()
        {
            LoadHtml(StringTable.CachedString1402());
        }

        public Size ContentSize()
        {
            if (webBrowser == null)
            {
                return emptySize;
            }
            if (webBrowser.Document == null)
            {
                return emptySize;
            }
            // Shrinks the browser to 30 before measuring so the previous, larger height does not
            // carry into the body's scroll rectangle. On the empty paths below, the browser stays
            // at 30.
            webBrowser.Height = 30;
            HtmlElement body = webBrowser.Document.Body;
            if ((body == null) || IsDocumentEmpty())
            {
                return emptySize;
            }
            Rectangle scrollRectangle;
            Padding margin;
            try
            {
                scrollRectangle = body.ScrollRectangle;
                margin = webBrowser.Margin;
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Warning);
                return emptySize;
            }
            // Example: a 300 by 120 scroll rectangle with margins of 3 on each side gives a height
            // of 126 for both browser and control, and a returned size of 306 by 126.
            int num = ((scrollRectangle.Height + margin.Top) + margin.Bottom);
            webBrowser.Height = num;
            Height = num;
            return new Size(((scrollRectangle.Width + margin.Left) + margin.Right), num);
        }

        public HtmlElement GetElementAtPoint(Point point)
        {
            HtmlElement element = null;
            if (webBrowser.Document != null)
            {
                element = webBrowser.Document.GetElementFromPoint(point);
            }
            return element;
        }

        private void SetDocumentText(string html)
        {
            // Stops any load in progress, then resets both flags before DocumentText starts the
            // new load. This lets the load's navigation through and makes the new document get
            // hooked when it completes.
            webBrowser.Stop();
            allowNavigation = true;
            handlersAttached = false;
            webBrowser.DocumentText = html;
        }

        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The context-menu hook and sink are attached once for each document set through
            // SetDocumentText. The event handler from StringTable, by contrast, is attached on every
            // completion.
            if (!handlersAttached)
            {
                webBrowser.Document.ContextMenuShowing += new HtmlElementEventHandler(OnContextMenuShowing);
                // If the DOM document doesn't expose OleInterop.ISinkRegistrar, no sink is
                // registered, but the flag below still marks the document as hooked.
                OleInterop.ISinkRegistrar domDocument = webBrowser.Document.DomDocument as OleInterop.ISinkRegistrar;
                if (domDocument != null)
                {
                    domDocument.RegisterSink(new BrowserHostHandler());
                }
                handlersAttached = true;
            }
            if (documentLoadedHandlers != null)
            {
                // Loaded-document subscribers run after the one-time hooks, so the document they
                // see already has its context-menu handler.
                documentLoadedHandlers(this, new EventArgs());
            }
            webBrowser.Document.AttachEventHandler(StringTable.CachedString1403(), new EventHandler(OnDocumentEvent));
        }

        private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Only the first navigation after a load passes. For example, LoadHtml's own
            // navigation goes through and flips the flag, and a later link click is cancelled.
            if (allowNavigation)
            {
                allowNavigation = false;
            }
            else
            {
                e.Cancel = true;
            }
            if (navigatingHandlers != null)
            {
                navigatingHandlers(this, e);
            }
        }

        private void OnContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            if (htmlElementHandlers != null)
            {
                htmlElementHandlers(this, e);
            }
        }

        private void OnDocumentEvent(object sender, EventArgs e)
        {
            if (contextMenuHandlers != null)
            {
                // The event args are passed first and the document's active element second; the
                // sender is not passed on.
                contextMenuHandlers(e, webBrowser.Document.ActiveElement);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the browser to the top, not fill, so ContentSize can set its height. Scroll bars,
        /// shortcuts and the built-in context menu are turned off. DocumentCompleted is wired here,
        /// so it is hooked even in design mode, while Navigating is not.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = DockStyle.Top;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = StringTable.CachedString1404();
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new Size(454, 386);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
            // 
            // HtmlViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.BackColor = Color.White;
            this.Name = StringTable.CachedString1405();
            this.Size = new Size(454, 386);
            this.ResumeLayout(false);
        }
    }
}
