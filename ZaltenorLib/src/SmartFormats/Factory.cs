using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Zaltenor.SmartFormats.Converters;
using Zaltenor.SmartFormats.Mergers;
using Zaltenor.Toys;

namespace Zaltenor.SmartFormats
{
    public interface IConverter : IDisposable
    {
        PropertyStorage Properties { get; set; }
        IConvData Convert(IConvData data, DateTime deadline);
    }

    public interface IMerger
    {
        IConvData Merge(IConvData first, IConvData second, DateTime deadline);
    }

    /// <summary>Collects files one after another into one document.</summary>
    public interface IAccumulator
    {
        void AppendFile(string path);
        void Save(string path);
    }

    /// <summary>Gives each format one name: lower case, no dot, aliases folded.</summary>
    public static class ExtAlias
    {
        private static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
        {
            { "htm", "html" }, { "text", "txt" }, { "mbox", "mbx" }, { "jpg", "jpeg" }, { "tif", "tiff" }
        };

        public static string GetExt(string ext)
        {
            string e = (ext ?? string.Empty).TrimStart('.').ToLowerInvariant();
            string alias;
            return aliases.TryGetValue(e, out alias) ? alias : e;
        }
    }

    public class Factory
    {
        /// <summary>
        /// No key is made for the library and nothing tells how one would be checked, so no key
        /// activates it (AppContext.InitSmartFormats stops on the refusal).
        /// </summary>
        public static bool Activate(string key)
        {
            return false;
        }

        // The proxy is for a renderer that fetches what a page links to; the renderer here only
        // writes the page's text and fetches nothing.
        public static string PdfProxyHost { private get; set; }
        public static int PdfProxyPort { private get; set; }
        public static string PdfProxyUser { private get; set; }
        public static string PdfProxyPassword { private get; set; }

        /// <summary>An accumulator for the format of ext (".pdf"), or null when there is none.</summary>
        public static IAccumulator GetAccumulator(string ext, object options)
        {
            return ExtAlias.GetExt(ext) == "pdf" ? new PdfAccumulator() : null;
        }

        /// <summary>A converter between the two formats, or null when there is none.</summary>
        public IConverter GetConverter(string from, string to)
        {
            from = ExtAlias.GetExt(from);
            to = ExtAlias.GetExt(to);
            if (from == "txt" && to == "html") return new TxtToHtml();
            if (from == "rtf" && to == "html") return new RtfToHtml();
            if (from != "html") return null;
            if (to == "txt") return new HtmlToTxt();
            if (to == "pdf") return new HtmlToPdf();
            if (to == "mht") return new HtmlToMht();
            return HtmlToImage.Supports(to) ? new HtmlToImage(to) : null;
        }

        public IMerger GetMerger(string format)
        {
            return ExtAlias.GetExt(format) == "html" ? new HtmlMerger() : null;
        }

        /// <summary>Converts text between two formats; text that no converter takes is given back as it is.</summary>
        public string ConvertString(string text, string from, string to)
        {
            using (IConverter cnv = GetConverter(from, to))
            {
                if (cnv == null)
                    return text;
                using (IConvData result = cnv.Convert(ConvData.CreateFromBytes(Encoding.UTF8.GetBytes(text)), DateTime.MaxValue))
                    return Converter.ReadText(ConvData.GetBytes(result), Encoding.UTF8);
            }
        }
    }
}
