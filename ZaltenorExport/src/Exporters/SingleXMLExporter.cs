/*
 * Writes all exported mails into one XML file. Init asks the repository for the single path by
 * calling Store with two nulls, creates the writer with the profile's encoding and opens the
 * MailItems root. Each Commit then appends one MailItem under a lock, and FinishDocument, called
 * by the repository when the export ends, closes the root and the file. Items still come from
 * XMLExporter.ProcessItem with SaveFileManually set, so the repository does not save them itself.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zaltenor.Mail;
using System.Security.Cryptography;
using Zaltenor.Toys;

using Zaltenor.Export.Repositories;


namespace Zaltenor.Export.Exporters
{
	public class SingleXMLExporter : XMLExporter, IFinishableDocumentExporter
	{
        private TextExportData m_item = null;
        private XmlExporterWriterHelper m_xmlHelper = null;
        private List<FileData> m_storedFiles = null;

		public SingleXMLExporter(ExportProfile profile, string dateFormat) : base(profile, dateFormat)
		{
		}

        public override bool Init(IRepository irep)
        {
            bool result = true;
            string path = irep.Store(null, null);
            if (path == null)
            {
                result = false;
            }
            else
            {
                // When the directory cannot be ensured no writer or helper is created and Init
                // returns false; Commit and FinishDocument need the helper, so they require Init
                // to have returned true.
                result = BaseExportData.EnsureDestinationDirectory(path);
                if(result)
                {
                    // Must run before CreateWriter so the writer uses the profile's encoding
                    // instead of the UTF-8 default.
                    GetProfileSettings();
                    XmlWriter writer = CreateWriter(path);
                    m_xmlHelper = new XmlExporterWriterHelper(writer);
                    m_xmlHelper.StartMailItems();
                }
                m_item = new TextExportData(string.Empty);
            }
            return result;
        }

        public override void Finish(IRepository irep)
        {
        }

        /// <summary>
        /// Closing MailItems before EndDocument keeps the document's single root; EndDocument also
        /// closes the writer, so no Commit may follow.
        /// </summary>
        public void FinishDocument()
        {
            m_xmlHelper.EndMailItems();
            m_xmlHelper.EndDocument();
        }

        public override void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item)
        {
            m_storedFiles = storedFiles;
        }

        public override void Commit(string path, MailItem item, List<FileData> storedFiles)
        {
            // The export tasks share the one writer: each mail is written whole before the next.
            lock (m_xmlHelper)
            {
                m_xmlHelper.StartMailItem();
                m_xmlHelper.CreateMailItemXMLDocument(item);

                if (storedFiles != null)
                {
                    // XMLInclude embeds file contents as Base64 and deletes the stored files; any
                    // other policy only lists name, size and extension.
                    if (this.ExportProfile.AttachmentPolicy == ExportAttachmentAction.XMLInclude)
                    {
                        m_xmlHelper.EmbedAttachments(item, storedFiles);
                    }
                    else
                    {
                        m_xmlHelper.WriteAttachmentsXML(storedFiles);
                    }
                }
                m_xmlHelper.EndMailItem();
            }
        }

        XmlWriter CreateWriter(string path)
        {
           return XmlWriter.Create(path, new XmlWriterSettings() { Encoding = _encoding, CheckCharacters = true, ConformanceLevel = ConformanceLevel.Document });
        }
	}
}
