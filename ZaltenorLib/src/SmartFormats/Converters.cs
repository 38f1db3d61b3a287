/*
 * Format converters that each take an IConvData and return a new one held in memory, with HTML as
 * the hub format. Text and RTF become UTF-8 HTML that starts with a byte-order mark. HTML becomes
 * plain text, PDF, an image or MHT. The PDF and image renderers draw only the page text that
 * Html2Txt extracts. Options come by name from the PropertyStorage in Properties, and RtfToHtml
 * writes its list of image files back there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using MimeKit;
using PdfSharp.Pdf;
using Zaltenor.Toys;

namespace Zaltenor.SmartFormats.Converters
{
    /// <summary>The text a reader sees in an HTML page, block elements on lines of their own.</summary>
    public class Html2Txt
    {
        /// <summary>
        /// Elements placed on lines of their own; br adds one line break, and td and th are
        /// followed by a tab instead.
        /// </summary>
        private static readonly HashSet<string> blocks = new HashSet<string>
        {
            "p", "div", "tr", "li", "ul", "ol", "dl", "dt", "dd", "table", "pre", "blockquote", "hr",
            "h1", "h2", "h3", "h4", "h5", "h6", "address", "center", "section", "article", "header", "footer"
        };

        public string Convert(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            // A null page loads as an empty document and gives an empty string.
            doc.LoadHtml(html ?? string.Empty);
            StringBuilder sb = new StringBuilder();
            Walk(doc.DocumentNode, sb, false);
            // Walk puts a newline before and after each block, so nesting stacks them up. First,
            // spaces and tabs before a line end are dropped, then runs of blank lines shrink to
            // one; e.g. "a \n\n\n\nb" becomes "a\n\nb".
            string text = Regex.Replace(sb.ToString(), "[ \t]+\n", "\n");
            text = Regex.Replace(text, "\n{3,}", "\n\n").Trim('\n', ' ');
            // Walk works only with bare \n; the platform's line break is put in at the very end.
            return text.Replace("\n", Environment.NewLine);
        }

        /// <summary>The text of a browser's document object (its documentElement's outerHTML).</summary>
        public string ExtractTextFromObject(object document)
        {
            if (document == null)
                return string.Empty;
            if (document is string)
                return Convert((string)document);
            // Any other object is read by late binding; it must expose documentElement with a
            // string outerHTML, or InvokeMember throws.
            object root = document.GetType().InvokeMember("documentElement", BindingFlags.GetProperty, null, document, null);
            return Convert((string)root.GetType().InvokeMember("outerHTML", BindingFlags.GetProperty, null, root, null));
        }

        /// <summary>
        /// Depth-first walk that appends text to sb. Once pre turns true it stays true for the
        /// whole subtree, so whitespace there is kept as written.
        /// </summary>
        private static void Walk(HtmlNode node, StringBuilder sb, bool pre)
        {
            foreach (HtmlNode n in node.ChildNodes)
            {
                if (n.NodeType == HtmlNodeType.Text)
                {
                    string t = HtmlEntity.DeEntitize(((HtmlTextNode)n).Text);
                    if (!pre)
                    {
                        // Outside pre, each whitespace run, line breaks included, becomes one
                        // space. A leading space is dropped at the start of the output or of a
                        // line, so indented markup does not indent the text.
                        t = Regex.Replace(t, "\\s+", " ");
                        if (sb.Length == 0 || sb[sb.Length - 1] == '\n')
                            t = t.TrimStart(' ');
                    }
                    // Inside pre only CRLF is turned into \n, so Convert's line handling meets a
                    // single form.
                    sb.Append(t.Replace("\r\n", "\n"));
                }
                else if (n.NodeType == HtmlNodeType.Element)
                {
                    string name = n.Name.ToLowerInvariant();
                    // These subtrees hold no visible text and are skipped whole, children
                    // included.
                    if (name == "script" || name == "style" || name == "head" || name == "title")
                        continue;
                    if (name == "br")
                    {
                        sb.Append('\n');
                        continue;
                    }
                    bool block = blocks.Contains(name);
                    if (block)
                        sb.Append('\n');
                    Walk(n, sb, pre || name == "pre");
                    // Cells end with a tab and no newline, so a row's cells share a line that the
                    // tr block closes. For example, <tr><td>a</td><td>b</td></tr> appends
                    // "\na\tb\t\n", which Convert turns into "a\tb".
                    if (block)
                        sb.Append('\n');
                    else if (name == "td" || name == "th")
                        sb.Append('\t');
                }
            }
        }
    }

    /// <summary>
    /// Base of the converters: it holds the options store, reads options by name and shares the
    /// byte, text and HTML helpers. Dispose has nothing to free.
    /// </summary>
    internal abstract class Converter : IConverter
    {
        private PropertyStorage properties = new PropertyStorage();

        public PropertyStorage Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public abstract IConvData Convert(IConvData data, DateTime deadline);

        public void Dispose()
        {
        }

        protected string Prop(string name)
        {
            // A null store or a null Property both give null, so callers test one null for an
            // unset option.
            Property p = properties == null ? null : properties[name];
            return p == null ? null : p.Value;
        }

        internal static string ReadText(byte[] bytes, Encoding encoding)
        {
            // The encoding is only a fallback: a UTF-8 or UTF-16 mark at the start overrides it
            // and is left out of the returned text.
            using (StreamReader r = new StreamReader(new MemoryStream(bytes), encoding, true))
                return r.ReadToEnd();
        }

        /// <summary>UTF-8 with its mark, which a browser trusts over any charset the page names.</summary>
        internal static IConvData Html(string html)
        {
            // Encoding.UTF8.GetBytes never writes the mark, so the preamble is copied in front by
            // hand.
            byte[] mark = Encoding.UTF8.GetPreamble();
            byte[] text = Encoding.UTF8.GetBytes(html);
            byte[] all = new byte[mark.Length + text.Length];
            mark.CopyTo(all, 0);
            text.CopyTo(all, mark.Length);
            return ConvData.CreateFromBytes(all);
        }

        protected static string PageText(IConvData data)
        {
            // Page text of an HTML input: the bytes are decoded as UTF-8 unless a mark says
            // otherwise, then flattened by Html2Txt. The plain-text, PDF and image outputs all
            // start here.
            return new Html2Txt().Convert(ReadText(ConvData.GetBytes(data), Encoding.UTF8));
        }
    }

    internal class TxtToHtml : Converter
    {
        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            string text = ReadText(ConvData.GetBytes(data), Encoding.UTF8);
            // HTML-encoding keeps <, > and & visible as typed, and pre-wrap keeps spaces and
            // breaks while still wrapping long lines.
            return Html("<html><head><meta charset=\"utf-8\"></head><body><pre style=\"white-space:pre-wrap\">"
                + WebUtility.HtmlEncode(text) + "</pre></body></html>");
        }
    }

    /// <summary>
    /// RTF to HTML through RtfPipe. With ImagesOutPath set, pictures go to ImagesOutPath +
    /// ImagesFileNamePattern + a file name, the page links them by the relative name, and
    /// ExtractedImages lists the files written.
    /// </summary>
    internal class RtfToHtml : Converter
    {
        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            // Without ImagesOutPath no image getter is set and RtfPipe's own settings decide how
            // pictures appear. The pattern is a prefix of each image name and is empty by default.
            string outPath = Prop("ImagesOutPath");
            string pattern = Prop("ImagesFileNamePattern") ?? string.Empty;
            List<string> images = new List<string>();
            RtfPipe.RtfHtmlSettings settings = new RtfPipe.RtfHtmlSettings();
            if (!string.IsNullOrEmpty(outPath))
            {
                settings.ImageUriGetter = picture =>
                {
                    // Each name is numbered by how many images were written before it and takes
                    // the MIME subtype as its extension. For example, pattern "m1_" and a third
                    // picture of type image/png give "m1_image2.png".
                    string name = pattern + "image" + images.Count + "." + picture.MimeType().Substring(picture.MimeType().IndexOf('/') + 1);
                    string file = Path.Combine(outPath, name);
                    // The folder is created for each picture, since outPath or a folder inside the
                    // pattern may not exist yet.
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, picture.Bytes);
                    images.Add(file);
                    // The page links the name relative to outPath, not the full file path.
                    return name;
                };
            }
            // RTF bytes are decoded with Encoding.Default unless they start with a byte-order
            // mark.
            string html = RtfPipe.Rtf.ToHtml(ReadText(ConvData.GetBytes(data), Encoding.Default), settings);
            if (images.Count > 0)
                Properties.SetPropertyValue("ExtractedImages", string.Join(";", images));
            return Html(html);
        }
    }

    internal class HtmlToTxt : Converter
    {
        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            return ConvData.CreateFromBytes(Encoding.UTF8.GetBytes(PageText(data)));
        }
    }

    /// <summary>A renderer: writes the page's text, plainly, into a PDF (PLAN decision 4).</summary>
    internal class HtmlToPdf : Converter
    {
        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            using (PdfDocument doc = PdfText.Render(PageText(data)))
            {
                // Only options that are set overwrite the matching info entries; e.g. Title is
                // stored under /Title.
                foreach (string key in new[] { "Author", "Subject", "Title" })
                {
                    if (Prop(key) != null)
                        doc.Info.Elements.SetString("/" + key, Prop(key));
                }
                // The bytes are taken inside the using block, before the document is disposed.
                return ConvData.CreateFromBytes(PdfText.ToBytes(doc));
            }
        }
    }

    /// <summary>A renderer: writes the page's text, plainly, into an image of the named format.</summary>
    internal class HtmlToImage : Converter
    {
        /// <summary>
        /// Images are always 800 pixels wide, and text wraps at 760 pixels to leave 20-pixel
        /// margins.
        /// </summary>
        private const int Width = 800, Margin = 20;
        private static readonly object drawing = new object();
        private readonly ImageFormat format;

        public HtmlToImage(string format)
        {
            // An unknown name leaves format null here; Supports lets callers test a name first.
            this.format = Format(format);
        }

        internal static bool Supports(string format)
        {
            return Format(format) != null;
        }

        private static ImageFormat Format(string name)
        {
            // The name is matched case-insensitively against ImageFormat's public static
            // properties, so "png" gives ImageFormat.Png.
            PropertyInfo p = typeof(ImageFormat).GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return p == null ? null : (ImageFormat)p.GetValue(null, null);
        }

        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            string text = PageText(data);
            // One drawing at a time: the export converts on parallel threads, and libgdiplus'
            // text drawing is not safe across threads.
            lock (drawing)
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                SizeF size;
                // A 1×1 bitmap supplies a Graphics for measuring the wrapped text before the real
                // bitmap's height is known.
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(probe))
                    size = g.MeasureString(text, font, Width - 2 * Margin);
                // The height follows the text: the measured height rounded up plus both margins.
                // For example, 183.2 pixels of text gives a 224-pixel-high image.
                using (Bitmap bmp = new Bitmap(Width, (int)Math.Ceiling(size.Height) + 2 * Margin))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        g.DrawString(text, font, Brushes.Black, new RectangleF(Margin, Margin, Width - 2 * Margin, size.Height + 1));
                    }
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The Graphics is already disposed here, so all drawing is in the bitmap
                        // before it is encoded.
                        bmp.Save(ms, format);
                        return ConvData.CreateFromBytes(ms.ToArray());
                    }
                }
            }
        }
    }

    /// <summary>
    /// HTML to MHT through MimeKit: the page and the local files its src attributes name, as one
    /// multipart/related message.
    /// </summary>
    internal class HtmlToMht : Converter
    {
        public override IConvData Convert(IConvData data, DateTime deadline)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(ReadText(ConvData.GetBytes(data), Encoding.UTF8));
            // Relative src values resolve against the input file's folder. Data held only in
            // memory has no folder, so they resolve against the current directory.
            string dir = data.FileName == null ? string.Empty : Path.GetDirectoryName(Path.GetFullPath(data.FileName));
            MultipartRelated related = new MultipartRelated();
            foreach (HtmlNode n in doc.DocumentNode.Descendants())
            {
                HtmlAttribute src = n.Attributes["src"];
                // A colon marks a scheme (http:, data:, cid:) or a drive path, and such values
                // stay as written. Only relative paths to files that exist get embedded.
                if (src == null || src.Value.IndexOf(':') >= 0)
                    continue;
                // Escapes are decoded first, so "my%20pic.png" finds "my pic.png"; UrlDecode also
                // turns + into a space.
                string file = Path.Combine(dir, WebUtility.UrlDecode(src.Value));
                if (!File.Exists(file))
                    continue;
                MimePart part = new MimePart(MimeTypes.GetMimeType(file))
                {
                    Content = new MimeContent(new MemoryStream(File.ReadAllBytes(file))),
                    ContentTransferEncoding = ContentEncoding.Base64,
                    ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId()
                };
                related.Add(part);
                // Each match gets a new Content-ID, so a file named twice is embedded twice.
                src.Value = "cid:" + part.ContentId;
            }
            // The root is set after the loop, so its HTML already carries the cid: links.
            related.Root = new TextPart("html") { Text = doc.DocumentNode.OuterHtml };
            MimeMessage message = new MimeMessage { Body = related };
            using (MemoryStream ms = new MemoryStream())
            {
                message.WriteTo(ms);
                return ConvData.CreateFromBytes(ms.ToArray());
            }
        }
    }
}
