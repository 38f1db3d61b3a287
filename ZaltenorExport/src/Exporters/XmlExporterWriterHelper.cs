/*
 * Thin wrapper over one XmlWriter that writes the export's XML structure in pieces. Callers set
 * the order: optionally StartMailItems, then for each mail StartMailItem,
 * CreateMailItemXMLDocument, an attachment block and EndMailItem, then EndMailItems if it was
 * opened, and finally EndDocument, which closes the writer. Each End method just closes the
 * innermost open element, so calls out of order give wrongly nested output.
 */
using System.Collections.Generic;
using System.Xml;
using Zaltenor.Mail;
using System.IO;
using System.Xml.Serialization;

namespace Zaltenor.Export.Exporters {
    public class XmlExporterWriterHelper {
        XmlWriter writer = null;
        public XmlExporterWriterHelper(XmlWriter xmlWriter) { writer = xmlWriter; }
        public void StartMailItems() { writer.WriteStartElement("MailItems"); }
        public void EndMailItems() { writer.WriteEndElement(); }
        public void StartMailItem() { writer.WriteStartElement("MailItem"); }
        public void EndMailItem() { writer.WriteEndElement(); }
        /// <summary>
        /// Serializes the DTO as a Message element inside the open element; the empty prefix and
        /// namespace pair stops XmlSerializer from adding xsi and xsd namespace declarations.
        /// </summary>
        public void CreateMailItemXMLDocument(MailItem item) {
            MailItemDTO mailItemDTO = MailItemDTO.FromMailItem(item);

            XmlSerializer serializer = new XmlSerializer(typeof(MailItemDTO));
            XmlSerializerNamespaces onmitExtraNamespaces = new XmlSerializerNamespaces();
            onmitExtraNamespaces.Add("", "");
            
            serializer.Serialize(writer, mailItemDTO, onmitExtraNamespaces);
        }

        /// <summary>
        /// Lists each file's name, size and extension (Path.GetExtension, e.g. "a.pdf" gives
        /// ".pdf"); an empty list still writes an empty Attachments element. The final Flush pushes
        /// the block to the file.
        /// </summary>
        public void WriteAttachmentsXML(List<FileData> storedFiles) {
            writer.WriteStartElement("Attachments");
            for (int i = 0; i < storedFiles.Count; i++) {
                writer.WriteStartElement("Attachment");
                writer.WriteStartElement("FileName");
                writer.WriteValue(storedFiles[i].name);
                writer.WriteEndElement();

                writer.WriteStartElement("FileSize");
                writer.WriteValue(storedFiles[i].size);
                writer.WriteEndElement();

                writer.WriteStartElement("Extension");
                writer.WriteValue(Path.GetExtension(storedFiles[i].name));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();//Atatchments
            writer.Flush();
        }

        /// <summary>
        /// Unlike the list form, writes no FileName, only the size, the extension and the file's
        /// bytes as Base64.
        /// </summary>
        public void EmbedAttachments(MailItem item, List<FileData> storedFiles) {

            writer.WriteStartElement("Attachments");

            for (int i = 0; i < storedFiles.Count; i++) {

                writer.WriteStartElement("Attachment");

                writer.WriteStartElement("FileSize");
                writer.WriteValue(storedFiles[i].size);
                writer.WriteEndElement();

                writer.WriteStartElement("Extension");
                writer.WriteValue(Path.GetExtension(storedFiles[i].name));
                writer.WriteEndElement();

                //write the base64 of the embeded content

                writer.WriteStartElement("Base64Content");

                using (FileStream fs = new FileStream(storedFiles[i].name, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    // Streams in 100000-byte chunks: a 250000-byte file is read as 100000, 100000
                    // and 50000 bytes, then Read returns 0 and the loop ends.
                    int buffSize = 100000;
                    byte[] buffer = new byte[buffSize];
                    int iRead;
                    while ((iRead = fs.Read(buffer, 0, buffSize)) > 0)
                        writer.WriteBase64(buffer, 0, iRead);
                    fs.Flush();
                    fs.Close();
                }

                // The stored file is deleted once embedded, so its path cannot be read again after
                // this call.
                FileInfo fi = new FileInfo(storedFiles[i].name);
                if (fi.Exists)
                    fi.Delete();

                writer.WriteEndElement();//Base64Content

                writer.WriteEndElement();//Atatchment

            }

            writer.WriteEndElement();//Atatchments
            writer.Flush();
        }


        /// <summary>
        /// WriteEndDocument closes every element still open; nulling writer makes a second call do
        /// nothing, while any other method called afterwards has no writer to use.
        /// </summary>
        public void EndDocument() {
            if (writer != null) {
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                writer = null;
            }
        }
    }
}
