using System;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using PdfSharp.Pdf;
using Zaltenor.SmartFormats.Converters;

namespace Zaltenor.SmartFormats.Mergers
{
    /// <summary>Set by an export that is stopped; a merge started after that fails.</summary>
    public static class MergeStatus
    {
        public static volatile bool stopped;
    }

    /// <summary>
    /// Puts the second page after the first: the second's head into the first's head and its
    /// body after the first's body.
    /// </summary>
    internal class HtmlMerger : IMerger
    {
        public IConvData Merge(IConvData first, IConvData second, DateTime deadline)
        {
            if (DateTime.Now > deadline)
                return ConvData.Failed(true);
            if (MergeStatus.stopped || first == null || second == null)
                return ConvData.Failed(false);
            HtmlDocument a = Load(first), b = Load(second);
            HtmlNode headA = a.DocumentNode.SelectSingleNode("//head"), headB = b.DocumentNode.SelectSingleNode("//head");
            HtmlNode bodyA = a.DocumentNode.SelectSingleNode("//body") ?? a.DocumentNode;
            HtmlNode bodyB = b.DocumentNode.SelectSingleNode("//body") ?? b.DocumentNode;
            if (headA != null && headB != null)
                foreach (HtmlNode n in headB.ChildNodes.ToArray()) headA.AppendChild(n);
            foreach (HtmlNode n in bodyB.ChildNodes.ToArray()) bodyA.AppendChild(n);
            return Converter.Html(a.DocumentNode.OuterHtml);
        }

        private static HtmlDocument Load(IConvData data)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(Converter.ReadText(ConvData.GetBytes(data), Encoding.UTF8));
            return doc;
        }
    }

    /// <summary>Appends the pages of PDF files, in the order given, into one PDF.</summary>
    internal class PdfAccumulator : IAccumulator
    {
        private readonly PdfDocument document = new PdfDocument();

        public void AppendFile(string path)
        {
            PdfText.Append(document, File.ReadAllBytes(path));
        }

        public void Save(string path)
        {
            document.Save(path);
        }
    }
}
