/*
 * Repository for exports that collect every mail into one document file. PreStore always returns
 * the shared singleFile, Store records it as the current file for each item, and an exporter's
 * Init gets the path by calling Store with two nulls. Commit stores each mail's attachments and
 * gathers their paths for zipping across the whole export. Finish asks the exporter to close the
 * document, saves the data if the exporter does not write it itself, makes the gathered paths
 * relative to the zip base and zips them when the profile asks for it.
 */
using System;
using System.Collections.Generic;
using Zaltenor.Export.Exporters;
using Zaltenor.Mail;
using Zaltenor.Toys;
using DevExpress.XtraEditors;
using System.IO;

namespace Zaltenor.Export.Repositories
{
    public class SingleDataDocumentRepository : FolderRepository
    {
        /// <summary>
        /// Null when the manager's exporter does not implement IFinishableDocumentExporter; Finish
        /// calls it without a check, so it needs one.
        /// </summary>
        IFinishableDocumentExporter m_XMLExporterForSingle;
        ExportProfile m_profileForSingle;
        bool m_processAttachment = false;
        List<FileData> m_attachmentFiles;
        DateTime m_maxExportTimeForSingle;
        int m_exportTimeoutForSingle = 0;
        /// <summary>
        /// Created once and never reset here, so attachment paths accumulate over all mails of the
        /// export.
        /// </summary>
        List<string> m_filesToZipList = null;
        /// <summary>
        /// Set by the first Commit that has an item and attachment place, then kept for the rest of
        /// the export.
        /// </summary>
        string m_basePathForZipping = null;

        public SingleDataDocumentRepository(ExportProfile profile, ExportManager exportManager)
            : base(profile, exportManager)
        {
            m_profileForSingle = exportManager.profile;
            m_XMLExporterForSingle = exportManager.iexp as IFinishableDocumentExporter;
            m_filesToZipList = new List<string>();
        }

        protected bool ProcessAttachment
        {
            get { return m_processAttachment; }
        }

        protected List<string> FilesToZip
        {
            get
            {
                return m_filesToZipList;
            }
        }

        /// <summary>
        /// Ignores place: every item of the export goes to the single file.
        /// </summary>
        public override string PreStore(string place)
        {
            return singleFile;
        }

        public override void Commit(bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime, bool cleanUp, int exportTimeout=0)
        {
            // Each call overwrites these; Finish reads m_processAttachment, so the flag from the
            // final Commit decides which branch sets the zip base.
            m_processAttachment = processAttachment;
            m_attachmentFiles = attachmentFiles;
            m_maxExportTimeForSingle = maxExportTime;
            m_exportTimeoutForSingle = exportTimeout;

            if (CurrentItem != null && CurrentAttachmentPlace != null)
            {
                StoreAttachmentsImpl(CurrentAttachmentPlace, CurrentItem, m_filesToZipList, m_processAttachment, m_attachmentFiles, ref m_maxExportTimeForSingle, m_exportTimeoutForSingle);

                if (string.IsNullOrEmpty(m_basePathForZipping))
                {
                    // With InSubFolder the base is the parent of the attachment place, e.g.
                    // C:\Out\Att gives C:\Out; otherwise it is the attachment place itself.
                    if (m_profileForSingle.AttachmentPolicy == ExportAttachmentAction.InSubFolder)
                    {
                        m_basePathForZipping = Path.GetDirectoryName(CurrentAttachmentPlace);
                    }
                    else
                    {
                        m_basePathForZipping = CurrentAttachmentPlace;
                    }
                }
            }
        }

        public override void Finish()
        {
            string parentPathForZipping = null;

            // The document is closed first, so the file is complete before anything is saved or
            // zipped.
            m_XMLExporterForSingle.FinishDocument();

            // Skipped for data with SaveFileManually set, such as XMLExporter's items; the second
            // branch runs only when attachments were processed and some Commit set a base.
            if (!m_processAttachment && currentData != null && !currentData.SaveFileManually && !string.IsNullOrEmpty(currentFileName))
            {
                // When attachments are processed, this save is skipped and parentPathForZipping
                // is taken from the attachment base path.
                currentData.Save(currentFileName, m_filesToZipList);
                parentPathForZipping = Path.GetDirectoryName(currentFileName);
                PrepareZipFiles(m_filesToZipList, parentPathForZipping);
            }
            else if (m_processAttachment && !string.IsNullOrEmpty(m_basePathForZipping))
            {
                parentPathForZipping = m_basePathForZipping;
                PrepareZipFiles(m_filesToZipList, parentPathForZipping);
            }

            // Zips the gathered paths, relative wherever PrepareZipFiles could shorten them.
            if (m_profileForSingle.ZipTarget && m_filesToZipList != null)
            {
                ZipFiles(m_filesToZipList, parentPathForZipping);
            }
        }

        /// <summary>
        /// Rewrites entries under basePath as relative paths, ignoring case: with base C:\Out,
        /// C:\Out\Att\a.pdf becomes Att\a.pdf; entries elsewhere stay absolute. The list is changed
        /// in place.
        /// </summary>
        protected override  void PrepareZipFiles(List<string> filesToZip, string basePath)
        {
            if (filesToZip != null)
            {
                for (int i = 0; i < filesToZip.Count; i++)
                {
                    string zipFolderPath = string.Empty;

                    if (filesToZip[i].StartsWith(basePath + "\\", StringComparison.InvariantCultureIgnoreCase))
                    {
                        zipFolderPath = filesToZip[i].Substring(basePath.Length + 1, filesToZip[i].Length - basePath.Length - 1);
                        if(!string.IsNullOrEmpty(zipFolderPath))
                        {
                            filesToZip[i] = zipFolderPath;
                        }
                        else
                        {
                            filesToZip[i] = Path.GetFileName(filesToZip[i]);
                        }
                    }
                }
            }
        }

        public override string Store(string place, IExportData data, bool processAttachment=false, IExporter exporter = null)
        {
            currentData = data;
            currentFileName = singleFile;

            // Two nulls is how SingleXMLExporter.Init asks for the output path; otherwise the
            // place is returned unchanged.
            if (place == null && data == null)
                return singleFile;
            else
                return place;
        }
    }
}
