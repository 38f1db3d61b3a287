// Stand-in for the DevExpress suite (XtraPrinting): a printing system that holds a document of text rows, prints it through a PrintDocument and exports it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Drawing;
using Packaging = global::DocumentFormat.OpenXml.Packaging;
using S = global::DocumentFormat.OpenXml.Spreadsheet;

namespace DevExpress.Drawing
{
    public class DXImageFormat
    {
        internal ImageFormat Format;
        public static explicit operator DXImageFormat(ImageFormat format) { return new DXImageFormat { Format = format }; }
    }
}

namespace DevExpress.XtraPrinting
{
    public interface IPrintable { }
    public enum CommandVisibility { None, Menu, Toolbar, All }
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum PrintingSystemCommand { None, ExportCsv, ExportFile, ExportGraphic, ExportHtm, ExportMht, ExportRtf, ExportTxt, ExportXls, ExportXlsx, ExportXps, FillBackground, Parameters, Print, PrintDirect, Save, SendCsv, SendGraphic, SendMht, SendRtf, SendTxt, SendXls, SendXlsx, SendXps, Zoom100Percent }

    public class MarginsChangeEventArgs : EventArgs { }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) : this() { Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }
    }

    public class PrintDialogRunner { public static PrintDialogRunner Instance { get; set; } = new SystemPrintDialogRunner(); }
    public class SystemPrintDialogRunner : PrintDialogRunner { }

    public class PrintingDocument { public string Name { get; set; } }

    public class XtraPageSettings
    {
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public string PaperName { get; set; } = string.Empty;
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
    }

    /// <summary>Holds the built document: text rows, each row a page of its own when PagePerRow is set.</summary>
    public class PrintingSystemBase : Component
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> visibility = new Dictionary<PrintingSystemCommand, CommandVisibility>();
        internal List<string[]> Rows = new List<string[]>();
        internal bool PagePerRow;

        public PrintingDocument Document { get; } = new PrintingDocument();
        public Margins PageMargins { get { return PageSettings.Margins; } }
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
        public bool ShowPrintStatusDialog { get; set; } = true;

        /// <summary>
        /// Visibility is only stored here and nothing reads it back, while DevExpress shows or
        /// hides the command in its preview bars and menus.
        /// </summary>
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility value) { visibility[command] = value; }
        public void SetCommandVisibility(PrintingSystemCommand[] commands, CommandVisibility value) { foreach (PrintingSystemCommand c in commands) visibility[c] = value; }

        /// <summary>Print commands print the document; the other commands act on a preview, which this system has none of.</summary>
        public void ExecCommand(PrintingSystemCommand command, object[] args)
        {
            // Print and PrintDirect both print straight away without a dialog, and every other
            // command does nothing here; in DevExpress, Print opens the print dialog and the other
            // commands carry out their exports and view actions.
            if (command == PrintingSystemCommand.Print || command == PrintingSystemCommand.PrintDirect)
                Print(false);
        }

        internal PrintDocument CreatePrintDocument()
        {
            // Only orientation and margins reach the printed pages; PaperKind and PaperName are
            // not applied, unlike DevExpress, where the page settings choose the paper.
            TextPrintDocument document = new TextPrintDocument(Rows, PagePerRow) { DocumentName = Document.Name ?? string.Empty };
            document.DefaultPageSettings.Landscape = PageSettings.Landscape;
            document.DefaultPageSettings.Margins = PageSettings.Margins;
            return document;
        }

        internal void Print(bool showDialog, string printerName = null)
        {
            using (PrintDocument document = CreatePrintDocument())
            {
                if (!string.IsNullOrEmpty(printerName))
                    document.PrinterSettings.PrinterName = printerName;
                TextPrintDocument.Print(document, showDialog);
            }
        }

        internal void ShowPreview()
        {
            using (PrintDocument document = CreatePrintDocument())
                TextPrintDocument.ShowPreview(document);
        }
    }

    public class PrintingSystem : PrintingSystemBase
    {
        private string Text { get { return string.Join(Environment.NewLine, Rows.Select(r => string.Join("\t", r))); } }

        private string Html
        {
            get
            {
                StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(Document.Name)).Append("</title></head><body><table>");
                foreach (string[] row in Rows)
                    html.Append("<tr>").Append(string.Concat(row.Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>"))).Append("</tr>");
                return html.Append("</table></body></html>").ToString();
            }
        }

        public void ExportToText(string filePath) { File.WriteAllText(filePath, Text); }
        public void ExportToHtml(string filePath) { File.WriteAllText(filePath, Html); }
        public void ExportToRtf(string filePath) { File.WriteAllText(filePath, XtraRichEdit.DocumentIO.TextToRtf(Text)); }

        public void ExportToCsv(string filePath)
        {
            File.WriteAllLines(filePath, Rows.Select(r => string.Join(",", r.Select(c => c.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + c.Replace("\"", "\"\"") + "\"" : c))));
        }

        public void ExportToMht(string filePath)
        {
            MimeKit.MimeMessage message = new MimeKit.MimeMessage { Subject = Document.Name ?? string.Empty };
            message.Body = new MimeKit.TextPart("html") { Text = Html };
            message.WriteTo(filePath);
        }

        public void ExportToXlsx(string filePath)
        {
            using (Packaging.SpreadsheetDocument document = Packaging.SpreadsheetDocument.Create(filePath, global::DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                Packaging.WorkbookPart workbook = document.AddWorkbookPart();
                workbook.Workbook = new S.Workbook();
                Packaging.WorksheetPart sheet = workbook.AddNewPart<Packaging.WorksheetPart>();
                sheet.Worksheet = new S.Worksheet(new S.SheetData(Rows.Select(r => new S.Row(r.Select(c => new S.Cell { DataType = S.CellValues.InlineString, InlineString = new S.InlineString(new S.Text(c)) })))));
                workbook.Workbook.AppendChild(new S.Sheets(new S.Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Sheet1" }));
            }
        }

        /// <summary>The binary Excel format has no writer here.</summary>
        public void ExportToXls(string filePath) { throw new NotSupportedException("XLS export is not supported."); }

        /// <summary>No PDF writer is available to this printing system.</summary>
        public void ExportToPdf(string filePath) { throw new NotSupportedException("PDF export is not supported."); }

        /// <summary>
        /// The rows are drawn as one block of monospaced text on a single image sized to that text,
        /// whereas DevExpress renders the document's pages.
        /// </summary>
        public void ExportToImage(string filePath, DXImageFormat format)
        {
            string[] lines = Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            using (Font font = new Font(FontFamily.GenericMonospace, 10f))
            {
                Size size = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, font);
                using (Bitmap bitmap = new Bitmap(size.Width + 20, size.Height + 20))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                        TextRenderer.DrawText(graphics, Text, font, new Point(10, 10), Color.Black);
                    }
                    bitmap.Save(filePath, format.Format);
                }
            }
        }
    }

    /// <summary>Builds the printing system's document from its component: a grid's rows, or a control's text.</summary>
    public class PrintableComponentLink : Component
    {
        private readonly PrintingSystem printingSystem;

        public PrintableComponentLink(PrintingSystem printingSystem) { this.printingSystem = printingSystem; }

        public IPrintable Component { get; set; }

        public void CreateDocument()
        {
            // Only a grid's rows or a control's Text are read here, while DevExpress builds the
            // document through the IPrintable interface that the component implements.
            XtraGrid.GridControl grid = Component as XtraGrid.GridControl;
            printingSystem.Rows = grid != null ? grid.GetPrintRows()
                : ((Component as Control)?.Text ?? string.Empty).Replace("\r\n", "\n").Split('\n').Select(l => new[] { l }).ToList();
        }
    }

    /// <summary>Prints text rows line by line with tab-separated cells, starting a new page when full or, if asked, after every row.</summary>
    internal class TextPrintDocument : PrintDocument
    {
        private readonly List<string> lines = new List<string>();
        private readonly List<bool> breaks = new List<bool>();
        private int next;

        public TextPrintDocument(List<string[]> rows, bool pagePerRow = false)
        {
            foreach (string[] row in rows)
            {
                string[] rowLines = string.Join("\t", row).Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < rowLines.Length; i++)
                {
                    lines.Add(rowLines[i]);
                    breaks.Add(pagePerRow && i == rowLines.Length - 1);
                }
            }
        }

        internal static void Print(PrintDocument document, bool showDialog)
        {
            if (!showDialog)
            {
                document.Print();
                return;
            }
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                    document.Print();
            }
        }

        internal static void ShowPreview(PrintDocument document)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
                dialog.ShowDialog(Form.ActiveForm);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            next = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                float y = e.MarginBounds.Top, height = font.GetHeight(e.Graphics);
                StringFormat format = new StringFormat();
                format.SetTabStops(0, new[] { 120f });
                while (next < lines.Count && y + height <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[next], font, Brushes.Black, e.MarginBounds.Left, y, format);
                    y += height;
                    if (breaks[next++])
                        break;
                }
            }
            e.HasMorePages = next < lines.Count;
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    public class PrintControl
    {
        private readonly PrintingSystemBase printingSystem;
        internal PrintControl(PrintingSystemBase printingSystem) { this.printingSystem = printingSystem; }
        public void ExecCommand(PrintingSystemCommand command, object[] args) { printingSystem?.ExecCommand(command, args); }
    }

    public class PrintPreviewFormEx : Form
    {
        public PrintingSystemBase PrintingSystem { get; internal set; }
        public PrintControl PrintControl { get; internal set; }
    }
}
