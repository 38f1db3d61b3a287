namespace Zaltenor.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Zaltenor.MV.Controls;

    /// <summary>
    /// Shows an HTML fragment in a web browser. Link clicks are reported through Navigating and
    /// cancelled unless AllowNavigate (a handler may allow one); a drag started on an element is
    /// reported through DragAndDropBegin; PreferSize is the size the page needs.
    /// </summary>
    public class HTMLViewerControl : BaseControl
    {
        private readonly WebBrowser _webBrowser = new WebBrowser();
        private bool _allowNavigate = true;
        private bool _deploying;
        private Size _preferSize;
        private HtmlElement _dragElement;
        private Point _dragStart;

        public HTMLViewerControl()
        {
            this._webBrowser.Dock = DockStyle.Fill;
            this._webBrowser.IsWebBrowserContextMenuEnabled = false;
            this._webBrowser.AllowWebBrowserDrop = false;
            this._webBrowser.ScriptErrorsSuppressed = true;
            this._webBrowser.Navigating += this._WebBrowser_Navigating;
            this._webBrowser.DocumentCompleted += this._WebBrowser_DocumentCompleted;
            this.Controls.Add(this._webBrowser);
        }

        public event EventHandler<HtmlElementEventArgs> ContextMenuShowing;
        public event EventHandler<WebBrowserNavigatingEventArgs> Navigating;
        public event EventHandler DeployCompleted;
        public event HTMLViewerElementEventArgs DragAndDropBegin;

        public WebBrowser WebBrowser
        {
            get { return this._webBrowser; }
        }

        public bool AllowNavigate
        {
            get { return this._allowNavigate; }
            set { this._allowNavigate = value; }
        }

        public Size PreferSize
        {
            get { return this._preferSize; }
        }

        public void Deploy(string html)
        {
            this._deploying = true;
            this._webBrowser.DocumentText = html;
        }

        public void Clear()
        {
            this.Deploy(string.Empty);
        }

        /// <summary>
        /// The element at a point in the page's client coordinates, or null.
        /// </summary>
        public HtmlElement GetHtmlElementByPoint(Point point)
        {
            HtmlDocument document = this._webBrowser.Document;
            return document == null ? null : document.GetElementFromPoint(point);
        }

        private void _WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Loading the deployed text itself is always allowed.
            if (this._deploying)
                return;
            e.Cancel = !this._allowNavigate;
            if (this.Navigating != null)
                this.Navigating(this, e);
        }

        private void _WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this._deploying = false;
            HtmlDocument document = this._webBrowser.Document;
            if (document != null)
            {
                document.ContextMenuShowing += this._Document_ContextMenuShowing;
                document.MouseDown += this._Document_MouseDown;
                document.MouseMove += this._Document_MouseMove;
                this._preferSize = document.Body == null ? Size.Empty : document.Body.ScrollRectangle.Size;
            }
            if (this.DeployCompleted != null)
                this.DeployCompleted(this, EventArgs.Empty);
        }

        private void _Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            if (this.ContextMenuShowing != null)
                this.ContextMenuShowing(this, e);
        }

        private void _Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            this._dragStart = e.ClientMousePosition;
            this._dragElement = e.MouseButtonsPressed == MouseButtons.Left ? this.GetHtmlElementByPoint(e.ClientMousePosition) : null;
        }

        private void _Document_MouseMove(object sender, HtmlElementEventArgs e)
        {
            if (this._dragElement == null || e.MouseButtonsPressed != MouseButtons.Left)
                return;
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.ClientMousePosition.X - this._dragStart.X) <= drag.Width / 2 && Math.Abs(e.ClientMousePosition.Y - this._dragStart.Y) <= drag.Height / 2)
                return;
            HtmlElement element = this._dragElement;
            this._dragElement = null;
            if (this.DragAndDropBegin != null)
                this.DragAndDropBegin(this, element);
        }
    }
}
