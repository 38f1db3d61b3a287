using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Zaltenor.SmartFormats.Converters;

namespace Zaltenor.SmartFormats.Loader
{
    /// <summary>Puts a mail's attachments into the mail's PDF, as pages or as embedded files.</summary>
    public class PdfHelper
    {
        /// <summary>
        /// The mail's PDF followed by the attachment's pages (a PDF's own pages, an image on a page of
        /// its size, or the text of an HTML, TXT or RTF file), the first of them labelled with the
        /// attachment's name when label is set; null for an attachment of any other kind.
        /// </summary>
        public IConvData IncludeAttachment(IConvData mail, IConvData attachment, DateTime deadline, bool label)
        {
            string name = ConvData.GetName(attachment);
            string ext = ExtAlias.GetExt(Path.GetExtension(name));
            using (PdfDocument doc = new PdfDocument())
            {
                PdfText.Append(doc, ConvData.GetBytes(mail));
                PdfPage first;
                if (ext == "pdf")
                    first = PdfText.Append(doc, ConvData.GetBytes(attachment));
                else if (ext == "jpeg" || ext == "png" || ext == "bmp" || ext == "gif")
                    first = PdfText.AddImage(doc, ConvData.GetBytes(attachment));
                else
                {
                    IConvData html = attachment;
                    if (ext != "html")
                    {
                        using (IConverter cnv = new Factory().GetConverter(ext, "html"))
                        {
                            if (cnv == null)
                                return null;
                            html = cnv.Convert(attachment, deadline);
                        }
                    }
                    first = PdfText.Append(doc, ConvData.GetBytes(new HtmlToPdf().Convert(html, deadline)));
                }
                if (label && first != null)
                    PdfText.Label(first, name);
                return ConvData.CreateFromBytes(PdfText.ToBytes(doc));
            }
        }

        /// <summary>Embeds the files into the PDF, saves it as fileName and points data at it.</summary>
        public void EmbedAttachmentList(ref IConvData data, List<string> files, string fileName)
        {
            using (PdfDocument doc = PdfReader.Open(new MemoryStream(ConvData.GetBytes(data)), PdfDocumentOpenMode.Modify))
            {
                foreach (string file in files)
                    doc.AddEmbeddedFile(Path.GetFileName(file), new MemoryStream(File.ReadAllBytes(file)));
                doc.Save(fileName);
            }
            data.Dispose();
            data = ConvData.CreateFromFile(fileName, "");
        }
    }
}
