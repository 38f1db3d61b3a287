/*
 * Exports each mail as its own XML file and serves as the base for SingleXMLExporter. ProcessItem
 * hands the repository an empty placeholder marked for manual saving, and the real work happens in
 * Commit. Commit opens a writer at the given path, serializes the mail, has the XmlRepository
 * bound in Init store attachments, writes them embedded or as a list, closes the file and then
 * lets the repository zip and clean up. GetProfileSettings reads encoding and the body flag from
 * the profile's format properties; in the shown code only SingleXMLExporter.Init calls it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Zaltenor.Export.Repositories;
using Zaltenor.Mail;
using Zaltenor.Toys;


namespace Zaltenor.Export.Exporters
{
    public class XMLExporter : SimpleExporter
    {
        /// <summary>
        /// Defaults hold until GetProfileSettings runs: body export off and UTF-8 encoding.
        /// </summary>
        protected bool _exportBody = false;
        protected Encoding _encoding = Encoding.UTF8;
        private TextExportData m_item = null;
        private ExportProfile m_profile = null;
        private XmlRepository m_xmlRepository = null;

        public XMLExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat)
        {
            m_profile = profile;
        }

        protected ExportProfile ExportProfile
        {
            get { return m_profile; }
        }

        public override bool Init(IRepository irep)
        {
            // Null when the repository is not an XmlRepository; Commit relies on it for
            // attachments and zipping. XmlRepository.Store calls Init with itself, binding the
            // exporter to that repository.
            m_xmlRepository = irep as XmlRepository;
            return true;
        }

        protected void GetProfileSettings()
        {
            PropertyStorage props = Profile.FormatProperties;
            Property prop = props[XMLSettingsPanel.EncodingName];
            // A missing or empty setting keeps the current encoding.
            if (prop != null && !string.IsNullOrEmpty(prop.Value))
            {
                // An unknown encoding name makes GetEncoding throw; the empty catch keeps the
                // previous encoding, UTF-8 at first.
                try
                {
                    // Only the setting is lowercased, so it matches only if DefaultEncodingValue
                    // is itself lowercase.
                    if (prop.Value.ToLower() == XMLSettingsPanel.DefaultEncodingValue)
                    {
                        _encoding = Encoding.Default;
                    }
                    else
                    {
                        _encoding = Encoding.GetEncoding(prop.Value);
                    }
                }
                catch
                {
                }
            }

            prop = props[XMLSettingsPanel.ExportBodyName];
            if (prop != null && !string.IsNullOrEmpty(prop.Value))
            {
                // TryParse accepts "true" or "false" in any case and sets _exportBody to false for
                // anything else, e.g. "yes" turns body export off.
                bool.TryParse(prop.Value, out _exportBody);
            }
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            // The exporter writes the file itself in Commit, so the repository must not save it.
            m_item = new TextExportData(string.Empty, ".xml");
            m_item.SaveFileManually = true;

            return m_item;
        }

        /// <summary>
        /// Document conformance requires exactly one root element, here the MailItem element.
        /// </summary>
        XmlWriter CreateWriter(string path)
        {
            return XmlWriter.Create(path, new XmlWriterSettings() { Encoding = _encoding, CheckCharacters = true, ConformanceLevel = ConformanceLevel.Document });
        }

        public override void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item)
        {
            // do nothing, commit has all logic
        }

        public override void Commit(string path, MailItem item, List<FileData> storedFiles)
        {
            string failureContext = "starting";
            // ExportException passes through unchanged; any other failure is wrapped with the path
            // and the context string.
            try
            {
                XmlExporterWriterHelper xmlHelper = new XmlExporterWriterHelper(CreateWriter(path));
                xmlHelper.StartMailItem();
                xmlHelper.CreateMailItemXMLDocument(item);
                // ProcessAtts runs first so this mail's attachments are stored before the
                // stored-file list is read.
                m_xmlRepository.ProcessAtts();
                List<FileData> filesRef = m_xmlRepository.GetStoredFilesList();

                if (filesRef != null)
                {
                    if (m_profile.AttachmentPolicy == ExportAttachmentAction.XMLInclude)
                    {
                        xmlHelper.EmbedAttachments(item, filesRef);
                    }
                    else
                    {
                        xmlHelper.WriteAttachmentsXML(filesRef);
                    }
                }
                xmlHelper.EndMailItem();
                // EndDocument flushes and closes the file before ZipFiles, so the archive receives
                // the complete XML.
                xmlHelper.EndDocument();

                m_xmlRepository.ZipFiles();
            }
            catch (ExportException)
            {
                throw;
            }
            catch (Exception e)
            {
                StringBuilder msg = new StringBuilder(Localizer.Folder_ErrorCantCommitFile + path);
                msg.AppendLine();
                msg.AppendFormat("Context: {0}", failureContext);
                msg.AppendLine();
                throw new ExportException(msg.ToString(), e);
            }
        }
    }
}
