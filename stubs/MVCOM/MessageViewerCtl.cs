// Stand-in for MVCOM, the native mail engine (COM library): its ActiveX mail viewer (behind
// AxMVCOM.AxMessageViewerCtl), here a plain read-only text box that shows the mail's body as text.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MVCOM
{
    /// <summary>
    /// MessageViewerCtlClass shows a mail in a read-only multiline TextBox. Setting MailItem or
    /// TransportHeader rebuilds the text from the mail's plain-text body, with the transport header
    /// put in front while that flag is on. PrintOutEx, ExportEMF and ShowSearchDialog all work on
    /// that text, and setting PlainTextBody changes nothing shown.
    /// </summary>
    public interface IMessageViewerCtl
    {
        object MailItem { get; set; }
        int AdjustedHeight { get; }
        string LocalizationStrings { get; set; }
        bool PopupMenuVisible { get; set; }
        bool PlainTextBody { get; set; }
        bool TransportHeader { get; set; }
        void PrintOut(bool vWithDialog);
        void PrintOutEx(bool vWithDialog, object browser);
        void Clear();
        void ExportEMF(string fileName);
        void ShowSearchDialog();
    }

    public class MessageViewerCtlClass : TextBox, IMessageViewerCtl
    {
        object _mail;
        bool _header;

        public MessageViewerCtlClass()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = true;
        }

        /// <summary>An MVCOM.MailItem; its transport header (when TransportHeader is on) and plain-text body are shown.</summary>
        public object MailItem
        {
            get { return _mail; }
            set { _mail = value; ShowMail(); }
        }

        /// <summary>The height the shown text needs.</summary>
        public int AdjustedHeight
        {
            get { return TextRenderer.MeasureText(Text + " ", Font, new Size(Math.Max(ClientSize.Width, 1), int.MaxValue), TextFormatFlags.WordBreak).Height; }
        }

        public string LocalizationStrings { get; set; }

        public bool PopupMenuVisible
        {
            get { return ShortcutsEnabled; }
            set { ShortcutsEnabled = value; }
        }

        /// <summary>The body is always shown as text.</summary>
        public bool PlainTextBody { get; set; } = true;

        public bool TransportHeader
        {
            get { return _header; }
            set { _header = value; ShowMail(); }
        }

        void ShowMail()
        {
            var mail = _mail as MailItem;
            if (mail == null) { Text = ""; return; }
            string text = mail.GetBody(BodyType.mbtPlainText);
            if (_header)
            {
                var prop = mail.Properties.ItemByTag(PropTags.PidTagTransportMessageHeaders);
                if (prop != null) text = prop.Value + Environment.NewLine + text;
            }
            Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        public new void Clear()
        {
            _mail = null;
            base.Clear();
        }

        public void PrintOut(bool vWithDialog) { PrintOutEx(vWithDialog, null); }

        /// <summary>Prints the shown text, page after page.</summary>
        public void PrintOutEx(bool vWithDialog, object browser)
        {
            using (var doc = new PrintDocument())
            {
                string rest = Text;
                doc.PrintPage += (s, e) =>
                {
                    int chars, lines;
                    e.Graphics.MeasureString(rest, Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
                    e.Graphics.DrawString(rest.Substring(0, chars), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                    rest = rest.Substring(chars);
                    e.HasMorePages = rest.Length > 0;
                };
                if (vWithDialog)
                    using (var dlg = new PrintDialog { Document = doc })
                        if (dlg.ShowDialog(this) != DialogResult.OK) return;
                doc.Print();
            }
        }

        /// <summary>Draws the shown text into an EMF file.</summary>
        public void ExportEMF(string fileName)
        {
            using (var g0 = CreateGraphics())
            {
                IntPtr hdc = g0.GetHdc();
                try
                {
                    using (var emf = new Metafile(fileName, hdc, new Rectangle(0, 0, Math.Max(Width, 1), Math.Max(AdjustedHeight, 1)), MetafileFrameUnit.Pixel))
                    using (var g = Graphics.FromImage(emf))
                        g.DrawString(Text, Font, Brushes.Black, new RectangleF(0, 0, Width, AdjustedHeight));
                }
                finally { g0.ReleaseHdc(hdc); }
            }
        }

        /// <summary>Asks for a text and selects its next occurrence after the caret.</summary>
        public void ShowSearchDialog()
        {
            using (var form = new Form { Text = "Find", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(300, 60) })
            {
                var box = new TextBox { Dock = DockStyle.Top, Text = SelectedText };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.AddRange(new Control[] { box, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK || box.Text.Length == 0) return;
                int at = Text.IndexOf(box.Text, SelectionStart + SelectionLength, StringComparison.CurrentCultureIgnoreCase);
                if (at < 0) at = Text.IndexOf(box.Text, StringComparison.CurrentCultureIgnoreCase);
                if (at >= 0) Select(at, box.Text.Length);
            }
        }
    }
}
