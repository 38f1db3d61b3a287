// Stand-in for the DevExpress suite (XtraRichEdit): a paragraph document model that reads HTML and text and writes HTML, text, DOCX and ODT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using MimeKit.Text;
using W = global::DocumentFormat.OpenXml.Wordprocessing;
using Packaging = global::DocumentFormat.OpenXml.Packaging;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc }

    /// <summary>A document server: loads a document into the paragraph model and saves it in another format.</summary>
    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; private set; } = new Document();

        public string Text { get { return Document.Text; } set { Document = DocumentIO.FromText(value); } }
        /// <summary>
        /// The HtmlText getter gives one plain p element per paragraph with no styles, unlike
        /// DevExpress, which exports the formatting as well.
        /// </summary>
        public string HtmlText { get { return DocumentIO.ToHtml(Document); } set { Document = DocumentIO.FromHtml(value); } }

        public void LoadDocument(string fileName, DocumentFormat documentFormat)
        {
            // Only HTML, plain text and RTF load here, and each is reduced to paragraph text;
            // DevExpress keeps the formatting and also reads OpenXml, OpenDocument, Doc and the
            // other formats.
            Document = DocumentIO.Load(File.ReadAllText(fileName), documentFormat);
        }

        public void SaveDocument(string fileName, DocumentFormat documentFormat)
        {
            // Only HTML, plain text, OpenXml and OpenDocument are written here, each as
            // unformatted paragraphs; Rtf, Mht, WordML and Doc throw NotSupportedException,
            // although DevExpress writes them.
            DocumentIO.Save(Document, fileName, documentFormat);
        }

        public void Dispose() { }
    }

    internal static class DocumentIO
    {
        private static readonly HashSet<HtmlTagId> Blocks = new HashSet<HtmlTagId>
        {
            HtmlTagId.P, HtmlTagId.Div, HtmlTagId.Br, HtmlTagId.LI, HtmlTagId.TR, HtmlTagId.Table, HtmlTagId.UL, HtmlTagId.OL, HtmlTagId.BlockQuote,
            HtmlTagId.Pre, HtmlTagId.HR, HtmlTagId.H1, HtmlTagId.H2, HtmlTagId.H3, HtmlTagId.H4, HtmlTagId.H5, HtmlTagId.H6, HtmlTagId.DT, HtmlTagId.DD,
        };
        private static readonly HashSet<HtmlTagId> Hidden = new HashSet<HtmlTagId> { HtmlTagId.Head, HtmlTagId.Script, HtmlTagId.Style, HtmlTagId.Title };

        internal static Document Load(string content, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Html: return FromHtml(content);
                case DocumentFormat.PlainText: return FromText(content);
                case DocumentFormat.Rtf: return FromHtml(RtfPipe.Rtf.ToHtml(content));
                default: throw new NotSupportedException("Unsupported document format: " + format);
            }
        }

        internal static Document FromText(string text)
        {
            Document document = new Document();
            document.Paragraphs_.Clear();
            foreach (string line in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                document.Paragraphs_.Add(new ParagraphData { Text = line });
            return document;
        }

        /// <summary>Block tags end paragraphs; paragraphs inside li or table elements are marked as list or table paragraphs.</summary>
        internal static Document FromHtml(string html)
        {
            Document document = new Document();
            List<ParagraphData> paragraphs = document.Paragraphs_;
            paragraphs.Clear();
            StringBuilder current = new StringBuilder();
            int list = 0, table = 0, hidden = 0, pre = 0;
            Action<bool> flush = force =>
            {
                if (current.Length > 0 || force)
                    paragraphs.Add(new ParagraphData { Text = current.ToString().TrimEnd(' '), InList = list > 0, InTable = table > 0 });
                current.Clear();
            };
            HtmlTokenizer tokenizer = new HtmlTokenizer(new StringReader(html ?? string.Empty)) { DecodeCharacterReferences = true };
            HtmlToken token;
            while (tokenizer.ReadNextToken(out token))
            {
                HtmlTagToken tag = token as HtmlTagToken;
                HtmlDataToken data = token as HtmlDataToken;
                if (tag != null)
                {
                    int step = tag.IsEmptyElement ? 0 : tag.IsEndTag ? -1 : 1;
                    if (Hidden.Contains(tag.Id))
                        hidden = Math.Max(0, hidden + step);
                    if (Blocks.Contains(tag.Id))
                        flush(tag.Id == HtmlTagId.Br);
                    if (tag.Id == HtmlTagId.LI)
                        list = Math.Max(0, list + step);
                    else if (tag.Id == HtmlTagId.Table)
                        table = Math.Max(0, table + step);
                    else if (tag.Id == HtmlTagId.Pre)
                        pre = Math.Max(0, pre + step);
                    else if ((tag.Id == HtmlTagId.TD || tag.Id == HtmlTagId.TH) && !tag.IsEndTag && current.Length > 0)
                        current.Append('\t');
                }
                else if (data != null && hidden == 0 && token.Kind == HtmlTokenKind.Data)
                {
                    if (pre > 0)
                    {
                        string[] lines = data.Data.Replace("\r\n", "\n").Split('\n');
                        for (int i = 0; i < lines.Length; i++)
                        {
                            if (i > 0)
                                flush(true);
                            current.Append(lines[i]);
                        }
                        continue;
                    }
                    string text = Regex.Replace(data.Data, @"\s+", " ");
                    if (current.Length == 0 || current[current.Length - 1] == ' ')
                        text = text.TrimStart(' ');
                    current.Append(text.Replace('\u00a0', ' '));
                }
            }
            flush(false);
            if (paragraphs.Count == 0)
                paragraphs.Add(new ParagraphData());
            return document;
        }

        internal static string ToHtml(Document document)
        {
            StringBuilder html = new StringBuilder("<html><body>");
            foreach (ParagraphData paragraph in document.Paragraphs_)
                html.Append("<p>").Append(System.Net.WebUtility.HtmlEncode(paragraph.Text)).Append("</p>");
            return html.Append("</body></html>").ToString();
        }

        internal static void Save(Document document, string fileName, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Html: File.WriteAllText(fileName, ToHtml(document)); break;
                case DocumentFormat.PlainText: File.WriteAllText(fileName, document.Text); break;
                case DocumentFormat.OpenXml: SaveDocx(document, fileName); break;
                case DocumentFormat.OpenDocument: SaveOdt(document, fileName); break;
                default: throw new NotSupportedException("Unsupported document format: " + format);
            }
        }

        private static void SaveDocx(Document document, string fileName)
        {
            using (Packaging.WordprocessingDocument docx = Packaging.WordprocessingDocument.Create(fileName, global::DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                docx.AddMainDocumentPart().Document = new W.Document(new W.Body(document.Paragraphs_.Select(p =>
                    new W.Paragraph(new W.Run(new W.Text(p.Text) { Space = global::DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })))));
            }
        }

        /// <summary>An OpenDocument text package: the stored mimetype entry first, then the manifest and the paragraphs.</summary>
        private static void SaveOdt(Document document, string fileName)
        {
            const string ns = "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"";
            string content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content " + ns + " office:version=\"1.2\"><office:body><office:text>"
                + string.Concat(document.Paragraphs_.Select(p => "<text:p>" + SecurityElement.Escape(p.Text) + "</text:p>")) + "</office:text></office:body></office:document-content>";
            string manifest = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">"
                + "<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\"/>"
                + "<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>";
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(fileName)) { UseZip64 = UseZip64.Off })
            {
                byte[] mimetype = Encoding.ASCII.GetBytes("application/vnd.oasis.opendocument.text");
                Crc32 crc = new Crc32();
                crc.Update(mimetype);
                zip.PutNextEntry(new ZipEntry("mimetype") { CompressionMethod = CompressionMethod.Stored, Size = mimetype.Length, Crc = crc.Value });
                zip.Write(mimetype, 0, mimetype.Length);
                foreach (KeyValuePair<string, string> entry in new Dictionary<string, string> { { "META-INF/manifest.xml", manifest }, { "content.xml", content } })
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(entry.Value);
                    zip.PutNextEntry(new ZipEntry(entry.Key));
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>Plain text as RTF: one paragraph per line, characters beyond ASCII as \u escapes.</summary>
        internal static string TextToRtf(string text)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Courier New;}}\f0 ");
            foreach (char c in (text ?? string.Empty).Replace("\r\n", "\n"))
            {
                if (c == '\n') rtf.Append(@"\par ");
                else if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\t') rtf.Append(@"\tab ");
                else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.Append('}').ToString();
        }

        internal static string RtfToText(string rtf)
        {
            return string.IsNullOrEmpty(rtf) ? string.Empty : Load(rtf, DocumentFormat.Rtf).Text;
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    internal class ParagraphData
    {
        public string Text = string.Empty;
        public bool InList, InTable;
    }

    /// <summary>Paragraphs of text; a position is a character offset, each paragraph ending in one separator character.</summary>
    public class Document
    {
        internal readonly List<ParagraphData> Paragraphs_ = new List<ParagraphData> { new ParagraphData() };

        internal string Text { get { return string.Join(Environment.NewLine, Paragraphs_.Select(p => p.Text)); } }

        public IEnumerable<Paragraph> Paragraphs { get { return Paragraphs_.Select(p => new Paragraph(this, p)).ToList(); } }
        public DocumentRange Range { get { return new DocumentRange(0, Paragraphs_.Sum(p => p.Text.Length + 1) - 1); } }
        public TableCollection Tables { get { return new TableCollection(this); } }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int offset = position.ToInt();
            int index = Locate(ref offset);
            ParagraphData paragraph = Paragraphs_[index];
            string[] lines = (paragraph.Text.Insert(offset, text ?? string.Empty)).Replace("\r\n", "\n").Split('\n');
            paragraph.Text = lines[0];
            for (int i = 1; i < lines.Length; i++)
                Paragraphs_.Insert(index + i, new ParagraphData { Text = lines[i], InList = paragraph.InList, InTable = paragraph.InTable });
            return new DocumentRange(position.ToInt(), position.ToInt() + (text ?? string.Empty).Length);
        }

        public DocumentRange AppendText(string text)
        {
            return InsertText(Range.End, text);
        }

        internal int StartOf(ParagraphData paragraph)
        {
            int start = 0;
            foreach (ParagraphData p in Paragraphs_)
            {
                if (p == paragraph)
                    return start;
                start += p.Text.Length + 1;
            }
            throw new InvalidOperationException("The paragraph is no longer in the document.");
        }

        /// <summary>Turns a document offset into a paragraph index and an offset inside that paragraph.</summary>
        internal int Locate(ref int offset)
        {
            for (int i = 0; i < Paragraphs_.Count; i++)
            {
                if (offset <= Paragraphs_[i].Text.Length)
                    return i;
                offset -= Paragraphs_[i].Text.Length + 1;
            }
            throw new ArgumentOutOfRangeException("position");
        }
    }

    public class DocumentPosition
    {
        private readonly int offset;
        internal DocumentPosition(int offset) { this.offset = offset; }
        public int ToInt() { return offset; }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int end) { Start = new DocumentPosition(start); End = new DocumentPosition(end); }
        public DocumentPosition Start { get; private set; }
        public DocumentPosition End { get; private set; }
        public int Length { get { return End.ToInt() - Start.ToInt(); } }
    }

    public class Paragraph
    {
        private readonly Document document;
        private readonly ParagraphData data;

        internal Paragraph(Document document, ParagraphData data) { this.document = document; this.data = data; }

        public bool IsInList { get { return data.InList; } }
        public DocumentRange Range { get { int start = document.StartOf(data); return new DocumentRange(start, start + data.Text.Length); } }
    }

    public class TableCell { }

    public class TableCollection
    {
        private readonly Document document;
        internal TableCollection(Document document) { this.document = document; }

        /// <summary>The cell holding the position, or null outside tables.</summary>
        public TableCell GetTableCell(DocumentPosition position)
        {
            int offset = position.ToInt();
            // Each call returns a new, empty TableCell rather than the real cell with its row,
            // column and properties, as DevExpress would.
            return document.Paragraphs_[document.Locate(ref offset)].InTable ? new TableCell() : null;
        }
    }
}
