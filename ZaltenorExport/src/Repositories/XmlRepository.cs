/*
 * Repository for the one-file-per-mail XML export, working together with XMLExporter. Store binds
 * the given exporter to this repository, Commit only records the per-mail settings, and the
 * exporter's Commit calls ProcessAtts while its file is open and ZipFiles after closing it.
 * ProcessAtts drops a marker file beside the output while it works, saves the data if the exporter
 * does not, stores attachments and works out the base folder for zipping. ZipFiles makes the
 * gathered paths relative, zips them and cleans up when asked.
 */
using System;
using System.Collections.Generic;
using Zaltenor.Export.Exporters;
using Zaltenor.Mail;
using Zaltenor.Toys;
using DevExpress.XtraEditors;
using System.IO;
using System.Text;

namespace Zaltenor.Export.Repositories
{
    public class XmlRepository : FolderRepository
    {
        /// <summary>
        /// Holds the manager's exporter only when it is a SingleXMLExporter, otherwise null.
        /// </summary>
        XMLExporter m_xmlExporter = null;
        ExportProfile m_profile = null;
        bool m_processAttachment = false;
        List<FileData> m_attachmentFiles;
        DateTime m_maxExportTime;
        int m_exportTimeout = 0;
        bool m_cleanUp = false;
        string m_storageFolderPathForZipping = null;
        List<string> m_filesToZipList = null;

        public XmlRepository(ExportProfile profile, ExportManager exportManager)
            : base(profile, exportManager)
        {
            m_profile = exportManager.profile;
            m_xmlExporter = exportManager.iexp as SingleXMLExporter;
        }

        /// <summary>
        /// Every export task stores through its own clone of this repository: the task's exporter
        /// is pointed at the clone, so its Commit writes the attachments this clone holds.
        /// </summary>
        public override string Store(string place, IExportData data, bool processAttachment = false, IExporter exporter = null)
        {
            if (exporter != null)
                exporter.Init(this);
            return base.Store(place, data, processAttachment, exporter);
        }

        /// <summary>
        /// Static, so one lock is shared by every instance and thread that writes or deletes a
        /// marker file.
        /// </summary>
        static object _obj = new object();//used to ensure no the stupid multiple xmls are not sharing the same file
        /// <summary>
        /// Stores values only; the work is done later by ProcessAtts and ZipFiles, which read
        /// whatever the most recent call left.
        /// </summary>
        public override void Commit(bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime,
            bool cleanUp, int exportTimeout = 0)
        {
            m_processAttachment = processAttachment;
            m_attachmentFiles = attachmentFiles;
            m_maxExportTime = maxExportTime;
            m_exportTimeout = exportTimeout;
            m_cleanUp = cleanUp;
        }

        public void ProcessAtts()
        {
            string failureContext = "stash-writing ";
            // The marker SaveImpl wrote beside the file (truncated the same way, to 242
            // characters); it is removed in the finally block.
            string tempPath = new Folders().TruncateFileName(currentFileName + ".mrk", 0, 242);
            // Each call starts by resetting the zip list and base so values from an earlier mail
            // do not carry over.
            try
            {
                //clear zip stuff
                m_storageFolderPathForZipping = string.Empty;
                m_filesToZipList = null;

                bool isZipProfile = m_profile.ZipTarget;
                // The marker and the file's own zip entry are handled only when attachments are
                // not processed; in that mode the zip list stays null.
                if (!m_processAttachment)
                {
                    lock (_obj)
                    {
                        // Writes the marker only if the target folder already exists; the folder
                        // is not created here.
                        if (Directory.Exists(Path.GetDirectoryName(tempPath)))
                        {
                            File.WriteAllText(tempPath, string.Empty);
                        }
                    }
                    if (isZipProfile)
                    {
                        m_filesToZipList = new List<string>();
                    }
                    // Data without SaveFileManually is saved here and its folder becomes the zip
                    // base; XMLExporter's items take the next branch.
                    if (currentData != null && !currentData.SaveFileManually && !string.IsNullOrEmpty(currentFileName))
                    {
                        failureContext = "original-file-writing ";
                        currentData.Save(currentFileName, m_filesToZipList);
                        m_storageFolderPathForZipping = Path.GetDirectoryName(currentFileName);
                    }
                    else if (m_filesToZipList != null && !string.IsNullOrEmpty(currentFileName))
                    {
                        // The exporter writes this file itself, before it calls ZipFiles.
                        m_filesToZipList.Add(currentFileName);
                        m_storageFolderPathForZipping = Path.GetDirectoryName(currentFileName);
                    }
                }

                if (CurrentItem != null && CurrentAttachmentPlace != null)
                {
                    failureContext = "attachment-writing ";
                    StoreAttachmentsImpl(CurrentAttachmentPlace, CurrentItem, m_filesToZipList, m_processAttachment, m_attachmentFiles, ref m_maxExportTime, m_exportTimeout);

                    // The attachment place is only a fallback zip base, used when the file branch
                    // left it empty; with InSubFolder its parent is used instead.
                    if (string.IsNullOrEmpty(m_storageFolderPathForZipping))
                    {
                        if (m_profile.AttachmentPolicy == ExportAttachmentAction.InSubFolder)
                        {
                            m_storageFolderPathForZipping = Path.GetDirectoryName(CurrentAttachmentPlace);
                        }
                        else
                        {
                            m_storageFolderPathForZipping = CurrentAttachmentPlace;
                        }
                    }
                }
            }
            catch (ExportException)
            {
                // ExportException passes through; others are wrapped with the file name and the
                // stage reached, e.g. "attachment-writing ".
                throw;
            }
            catch (Exception e)
            {
                StringBuilder msg = new StringBuilder(Localizer.Folder_ErrorCantCommitFile + currentFileName);
                msg.AppendLine();
                msg.AppendFormat("Context: {0}", failureContext);
                msg.AppendLine();
                throw new ExportException(msg.ToString(), e);
            }
            finally
            {
                //delete tempFile
                if (File.Exists(tempPath) && !m_processAttachment)
                {
                    // The marker is removed even when an exception was thrown, under the same lock
                    // as its creation.
                    lock (_obj)
                    {
                        File.Delete(tempPath);
                    }
                }
            }
        }

        /// <summary>
        /// Entries under basePath become relative, ignoring case, e.g. base C:\Out turns
        /// C:\Out\x.xml into x.xml; other entries stay as they are.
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
                        if (!string.IsNullOrEmpty(zipFolderPath))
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

        /// <summary>
        /// Called by XMLExporter.Commit after the XML file is closed. Zipping uses the list and
        /// base from the latest ProcessAtts and builds the archive only when the list has entries;
        /// CleanUp follows whenever the last Commit asked for it, zipped or not.
        /// </summary>
        public void ZipFiles()
        {
            if (m_profile.ZipTarget)
            {
                PrepareZipFiles(m_filesToZipList, m_storageFolderPathForZipping);

                if (m_filesToZipList.Count > 0)
                {
                    ZipFiles(m_filesToZipList, m_storageFolderPathForZipping);
                }

            }

            if (m_cleanUp)
            {
                CleanUp();
            }
        }
    }
}
