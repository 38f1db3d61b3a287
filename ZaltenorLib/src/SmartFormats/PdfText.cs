using System;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Zaltenor.SmartFormats
{
    /// <summary>The PDF work that PDFsharp does for the converters, the accumulator and PdfHelper.</summary>
    internal static class PdfText
    {
        private const double Margin = 40;

        static PdfText()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new OneFontResolver();
        }

        /// <summary>The text on A4 pages, line by line, wrapped at spaces.</summary>
        internal static PdfDocument Render(string text)
        {
            PdfDocument doc = new PdfDocument();
            XFont font = new XFont("Text", 10);
            double lineHeight = font.GetHeight();
            XGraphics gfx = null;
            double y = 0;
            foreach (string para in text.Replace("\r\n", "\n").Replace("\t", "    ").Split('\n'))
            {
                string rest = para;
                do
                {
                    if (gfx == null || y + lineHeight > gfx.PageSize.Height - Margin)
                    {
                        if (gfx != null)
                            gfx.Dispose();
                        gfx = XGraphics.FromPdfPage(doc.AddPage());
                        y = Margin;
                    }
                    int n = Fit(gfx, font, rest, gfx.PageSize.Width - 2 * Margin);
                    gfx.DrawString(rest.Substring(0, n), font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    rest = rest.Substring(n).TrimStart(' ');
                    y += lineHeight;
                }
                while (rest.Length > 0);
            }
            gfx.Dispose();
            return doc;
        }

        /// <summary>How much of s fits on a line: up to the last space that fits, else as many characters as fit.</summary>
        private static int Fit(XGraphics gfx, XFont font, string s, double width)
        {
            if (gfx.MeasureString(s, font).Width <= width)
                return s.Length;
            int lo = 1, hi = s.Length - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (gfx.MeasureString(s.Substring(0, mid), font).Width <= width)
                    lo = mid;
                else
                    hi = mid - 1;
            }
            int space = s.LastIndexOf(' ', lo);
            return space > 0 ? space : lo;
        }

        /// <summary>Adds the pages of a PDF to target; gives the first page added, null when it had none.</summary>
        internal static PdfPage Append(PdfDocument target, byte[] pdf)
        {
            PdfPage first = null;
            using (PdfDocument source = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
            {
                foreach (PdfPage page in source.Pages)
                {
                    PdfPage added = target.AddPage(page);
                    first = first ?? added;
                }
            }
            return first;
        }

        /// <summary>A page the size of the image, showing it.</summary>
        internal static PdfPage AddImage(PdfDocument target, byte[] image)
        {
            using (XImage img = XImage.FromStream(new MemoryStream(image)))
            {
                PdfPage page = target.AddPage();
                page.Width = XUnit.FromPoint(img.PointWidth);
                page.Height = XUnit.FromPoint(img.PointHeight);
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    gfx.DrawImage(img, 0, 0, img.PointWidth, img.PointHeight);
                return page;
            }
        }

        internal static void Label(PdfPage page, string text)
        {
            using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                gfx.DrawString(text, new XFont("Text", 8), XBrushes.Black, 4, 4, XStringFormats.TopLeft);
        }

        internal static byte[] ToBytes(PdfDocument doc)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                doc.Save(ms, false);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Every family is drawn with one TrueType face that the machine has (PDFsharp finds no
        /// fonts of its own under Mono): Arial in the Windows fonts folder, else DejaVu Sans,
        /// else the first TrueType file under /usr/share/fonts.
        /// </summary>
        private class OneFontResolver : IFontResolver
        {
            private static readonly Lazy<byte[]> font = new Lazy<byte[]>(() => File.ReadAllBytes(FindFont()));

            private static string FindFont()
            {
                string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
                string[] known = { string.IsNullOrEmpty(windows) ? null : Path.Combine(windows, "arial.ttf"), "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf" };
                string found = known.FirstOrDefault(f => f != null && File.Exists(f));
                if (found == null && Directory.Exists("/usr/share/fonts"))
                    found = Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault();
                if (found == null)
                    throw new FileNotFoundException("No TrueType font found for PDF output");
                return found;
            }

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("OneFace", isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return font.Value;
            }
        }
    }
}
