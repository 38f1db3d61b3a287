// Stand-in for the DevExpress suite (XtraReports): a report whose detail band prints the bound rich text of each data record on a page of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraReports.UI
{
    public enum PageBreak { None, BeforeBand, AfterBand }
    public enum XRRichTextStreamType { RtfText, PlainText, HtmlText, XmlText }

    public class XRControl : Component
    {
        public string Name { get; set; }
        public SizeF SizeF { get; set; }
    }

    public class XRPageBreak : XRControl
    {
        public PointF LocationF { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class XRBinding
    {
        internal XRBinding(string propertyName, string dataMember) { PropertyName = propertyName; DataMember = dataMember; }
        public string PropertyName { get; private set; }
        public string DataMember { get; private set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        /// <summary>
        /// The dataSource argument is ignored, and the value is read later from each record that
        /// CreateDocument passes in, while DevExpress binds to the given data source.
        /// </summary>
        public void Add(string propertyName, object dataSource, string dataMember) { Add(new XRBinding(propertyName, dataMember)); }
    }

    public class XRRichText : XRControl
    {
        public XRRichText() { Rtf = DocumentIO.TextToRtf(string.Empty); }

        public string Rtf { get; set; }
        public string Text { get { return DocumentIO.RtfToText(Rtf); } set { Rtf = DocumentIO.TextToRtf(value); } }
        public Font Font { get; set; } = new Font("Times New Roman", 9.75f);
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public PointFloat LocationFloat { get; set; }
        public XtraPrinting.TextAlignment TextAlignment { get; set; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        public event PrintEventHandler BeforePrint;

        public void LoadFile(string path, XRRichTextStreamType streamType)
        {
            string content = File.ReadAllText(path);
            // Only RTF is kept as given, XmlText is read as plain text, and HTML keeps just its
            // text, which drops the formatting DevExpress loads.
            if (streamType == XRRichTextStreamType.RtfText)
                Rtf = content;
            else
                Text = DocumentIO.Load(content, streamType == XRRichTextStreamType.HtmlText ? XtraRichEdit.DocumentFormat.Html : XtraRichEdit.DocumentFormat.PlainText).Text;
        }

        /// <summary>Takes the bound value of the record, raises BeforePrint and returns the text to print.</summary>
        internal string Print(object record)
        {
            foreach (XRBinding binding in DataBindings)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(record)[binding.DataMember];
                if (property != null && binding.PropertyName == "Rtf")
                    Rtf = Convert.ToString(property.GetValue(record));
                else if (property != null && binding.PropertyName == "Text")
                    Text = Convert.ToString(property.GetValue(record));
            }
            BeforePrint?.Invoke(this, new PrintEventArgs());
            return Text;
        }
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public PaddingInfo Padding { get; set; }
    }

    public class Band : Component
    {
        public string Name { get; set; }
        public float HeightF { get; set; }
    }

    public class DetailBand : Band
    {
        public List<XRControl> Controls { get; } = new List<XRControl>();
        public PaddingInfo Padding { get; set; }
        public XtraPrinting.TextAlignment TextAlignment { get; set; }
    }

    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class GroupFooterBand : Band { public PageBreak PageBreak { get; set; } }
    public class GroupHeaderBand : Band { public List<GroupField> GroupFields { get; } = new List<GroupField>(); }

    public class GroupField
    {
        public GroupField(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; set; }
    }

    public class Watermark { public string Text { get; set; } = string.Empty; }

    /// <summary>CreateDocument prints every record of the DataSource through the rich text controls of the detail bands, one page per record.</summary>
    public class XtraReport : Component, ISupportInitialize
    {
        private readonly PrintingSystem printingSystem = new PrintingSystem();

        public object DataSource { get; set; }
        public List<Band> Bands { get; } = new List<Band>();
        public List<XRControlStyle> StyleSheet { get; } = new List<XRControlStyle>();
        public string Version { get; set; }
        public Watermark Watermark { get; } = new Watermark();
        public PrintingSystemBase PrintingSystem { get { return printingSystem; } }
        public bool ShowPrintStatusDialog { get; set; } = true;
        public Margins Margins { get { return printingSystem.PageSettings.Margins; } set { printingSystem.PageSettings.Margins = value; } }
        public PaperKind PaperKind { get { return printingSystem.PageSettings.PaperKind; } set { printingSystem.PageSettings.PaperKind = value; } }
        public string PaperName { get { return printingSystem.PageSettings.PaperName; } set { printingSystem.PageSettings.PaperName = value; } }
        public bool Landscape { get { return printingSystem.PageSettings.Landscape; } set { printingSystem.PageSettings.Landscape = value; } }
        /// <summary>
        /// The size is the same for every PaperKind and PaperName, while DevExpress derives the
        /// page size from the chosen paper.
        /// </summary>
        public Size PageSize { get { return Landscape ? new Size(1100, 850) : new Size(850, 1100); } }

        public void CreateDocument()
        {
            List<string[]> pages = new List<string[]>();
            foreach (object record in (DataSource as IEnumerable) ?? new object[0])
            {
                // Only the rich text controls of detail bands print; group and margin bands, page
                // breaks and styles are ignored.
                foreach (DetailBand band in Bands.FindAll(b => b is DetailBand))
                {
                    foreach (XRRichText text in band.Controls.FindAll(c => c is XRRichText))
                        pages.Add(new[] { Watermark.Text.Length > 0 ? Watermark.Text + Environment.NewLine + text.Print(record) : text.Print(record) });
                }
            }
            printingSystem.Rows = pages;
            printingSystem.PagePerRow = true;
        }

        /// <summary>The printer Print sends to; empty means the default printer.</summary>
        public string PrinterName { get; set; }

        public void Print() { printingSystem.Print(false, PrinterName); }
        public void PrintDialog() { printingSystem.Print(true); }
        public void ShowRibbonPreviewDialog() { printingSystem.ShowPreview(); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ReportPrintTool
    {
        public ReportPrintTool(XtraReport report) { Report = report; }
        public XtraReport Report { get; private set; }
    }
}
