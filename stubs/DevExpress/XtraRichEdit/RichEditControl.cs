// Stand-in for the DevExpress suite (XtraRichEdit): a RichTextBox that loads documents and raises the rich editor's events.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentLayoutUnit { Document, Inch, Millimeter, Point, Pixel }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public class Hyperlink
    {
        internal Hyperlink(string uri) { NavigateUri = uri; }
        public string NavigateUri { get; private set; }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        internal HyperlinkClickEventArgs(Hyperlink hyperlink) { Hyperlink = hyperlink; }
        public Hyperlink Hyperlink { get; private set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class VisibilityOptions<T> { public T Visibility { get; set; } }

    public class RichEditControlOptions
    {
        public class FieldOptions { public bool UseCurrentCultureDateTimeFormat { get; set; } = true; }
        public class MailMergeOptions { public bool KeepLastParagraph { get; set; } }
        public class SaveOptions { public DocumentFormat CurrentFormat { get; set; } }
        public class CopyPasteOptions { public bool MaintainDocumentSectionSettings { get; set; } = true; }

        public FieldOptions Fields { get; } = new FieldOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
        public SaveOptions DocumentSaveOptions { get; } = new SaveOptions();
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();
        /// <summary>
        /// Stored only: DevExpress shows or hides the ruler by this setting, but nothing here reads
        /// it.
        /// </summary>
        public VisibilityOptions<RichEditRulerVisibility> HorizontalRuler { get; } = new VisibilityOptions<RichEditRulerVisibility>();
        public VisibilityOptions<RichEditRulerVisibility> VerticalRuler { get; } = new VisibilityOptions<RichEditRulerVisibility>();
        public VisibilityOptions<RichEditScrollbarVisibility> HorizontalScrollbar { get; } = new VisibilityOptions<RichEditScrollbarVisibility>();
        public VisibilityOptions<RichEditScrollbarVisibility> VerticalScrollbar { get; } = new VisibilityOptions<RichEditScrollbarVisibility>();
    }

    public class RichEditView
    {
        private readonly RichEditControl owner;
        internal RichEditView(RichEditControl owner) { this.owner = owner; }
        /// <summary>
        /// Stored only and never painted, unlike DevExpress, where it sets the view's background
        /// color.
        /// </summary>
        public Color BackColor { get; set; }

        public float ZoomFactor
        {
            get { return owner.ZoomFactor; }
            set { owner.ZoomFactor = value; }
        }
    }

    public class RichEditViewRepository
    {
        internal RichEditViewRepository(RichEditControl owner) { SimpleView = new RichEditView(owner); DraftView = new RichEditView(owner); }
        public RichEditView SimpleView { get; private set; }
        public RichEditView DraftView { get; private set; }
    }

    public class RichEditControl : RichTextBox
    {
        private BorderStyles borderStyle;

        public RichEditControl()
        {
            Views = new RichEditViewRepository(this);
            LinkClicked += (s, e) => HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(new Hyperlink(e.LinkText)));
        }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditViewRepository Views { get; private set; }
        /// <summary>
        /// Stored only: the RichTextBox looks the same in every view type, whereas DevExpress
        /// switches to the chosen view.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public bool EnableToolTips { get; set; }
        public IDXMenuManager MenuManager { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>An empty value leaves an empty document.</summary>
        public string RtfText
        {
            get { return Rtf; }
            set { if (string.IsNullOrEmpty(value)) Text = string.Empty; else Rtf = value; }
        }

        public event EventHandler DocumentLoaded;
        public event HyperlinkClickEventHandler HyperlinkClick;

        public void LoadDocument(string fileName, DocumentFormat documentFormat)
        {
            // Formats other than RTF keep only the plain text that DocumentIO.Load returns, so
            // their formatting is lost; DevExpress loads them with their formatting.
            if (documentFormat == DocumentFormat.Rtf)
                Rtf = File.ReadAllText(fileName);
            else
                Text = DocumentIO.Load(File.ReadAllText(fileName), documentFormat).Text;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}

// The callers import these two namespaces but use none of their types; an internal type makes each namespace exist.
namespace DevExpress.XtraRichEdit.Commands { internal static class Namespace { } }
namespace DevExpress.XtraRichEdit.Forms { internal static class Namespace { } }
