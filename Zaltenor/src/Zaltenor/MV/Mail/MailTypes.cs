using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.MailTools;
using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.Toys;

namespace Zaltenor.MV.Mail
{
    /// <summary>
    /// A single-message file (or one message a reader returned) read through the mail engine.
    /// </summary>
    public class MessageMailItem : MailItem
    {
        public MessageMailItem(MailHeader header)
            : base(MailReaderManager.Instance.ReadMessage(header.SourcePath, header.EntryId))
        {
        }

        public MessageMailItem(MVCOM.MailItem message, string path)
            : base(message)
        {
            Header.SourcePath = path;
        }
    }

    /// <summary>
    /// Header collection that the old viewer ran through AppContext.MailManager.
    /// </summary>
    public static class MailManagerReplacementHelper
    {
        public static long CollectHeaders(IEnumerable<string> paths, ICollection<MailHeader> to)
        {
            return new MailManager(Context.DateFormat).CollectHeaders(paths, to);
        }

        public static long CollectHeaders(IEnumerable<MailLink> links, ICollection<MailHeader> to)
        {
            return new MailManager(Context.DateFormat).CollectHeaders(links, to);
        }
    }

    /// <summary>
    /// Shows one mail in a window of its own, in the viewer's mail view as the preview pane shows it.
    /// </summary>
    public static class MailFormInNewWindowEx
    {
        public static void DisplayEmail(IMailItem mail, Form owner)
        {
            BaseForm form = new BaseForm();
            form.CloseByEscape = true;
            form.Text = mail.Header.Subject;
            form.Size = new Size(800, 600);
            form.StartPosition = FormStartPosition.CenterParent;
            MailDisplayForm view = new MailDisplayForm();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.FormClosed += (s, e) => mail.Dispose();
            form.Show(owner);
            view.WebView2.CoreWebView2InitializationCompleted += (s, e) => view.ShowMailItem(mail);
            view.InitializeAsync();
        }
    }

    /// <summary>
    /// Opens mail containers the user handed over from Windows (command line, another instance).
    /// </summary>
    public interface IOpenFileFromWindowsHandler
    {
        void HandleOpeningFilesFromWindows(ICollection<string> files);
    }

    public enum ListMode
    {
        Folder,
        Welcome,
        SearchResults
    }
}
