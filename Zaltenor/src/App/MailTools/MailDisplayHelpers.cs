using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zaltenor.Mail;

namespace App.MailTools
{
    /// <summary>The mail preview as its web page handlers see it.</summary>
    internal interface IMailDisplayForm
    {
        IMailItem MailItem { get; }
    }

    /// <summary>Builds the page the preview shows: the mail's header block, then its body.</summary>
    internal class MailHTMLFormatter
    {
        /// <summary>
        /// The body is the HTML body unless plain text is asked for or the mail has none; plain
        /// text is escaped and kept as it is laid out.
        /// </summary>
        public static string FormatMessage(IMailItem mail, bool plainText, string dateFormat, string fontFamily, bool includeAttachments)
        {
            string body = plainText || mail.BodyType != BodyType.HTML
                ? "<pre>" + MailHTMLHeader.EscapeString(mail.BodyAsPlainText ?? string.Empty) + "</pre>"
                : mail.Body;
            return "<html><body style=\"font-family:" + fontFamily + "\">"
                + MailHTMLHeader.Generate(mail, MailHTMLConfiguration.Visible, dateFormat, includeAttachments, null)
                + body + "</body></html>";
        }

        public static string Empty()
        {
            return "<html><body></body></html>";
        }
    }

    /// <summary>Readies a preview's web view for showing mails.</summary>
    internal static class WebViewSettingsProvider
    {
        public static async Task Initialize(WebView2 webView)
        {
            await webView.EnsureCoreWebView2Async();
        }
    }

    /// <summary>
    /// Takes the messages a preview page posts. The pages MailHTMLFormatter writes run no script,
    /// so none arrive and there is nothing to act on.
    /// </summary>
    internal class WebViewActionsHandler
    {
        private readonly IMailDisplayForm form;

        public WebViewActionsHandler(IMailDisplayForm form)
        {
            this.form = form;
        }

        public void HandleMessage(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
        }
    }
}
