/*
 * Writes every item of an export as one line of a single CSV file. Init opens the file at the
 * repository's store path, reads the profile settings, creates the writer with the inherited
 * encoding and writes the header line. For each item, ProcessItem clears the attachment text,
 * SaveAttachmentsInfo may fill it, and Commit appends the CSV line plus that text and a newline.
 * Finish closes the file and optionally zips it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zaltenor.Mail;
using Zaltenor.Toys;
using System.IO;

namespace Zaltenor.Export.Exporters
{

    class SingleCSVExporter : CsvExporter
    {
        /// <summary>
        /// Static, so Commit writes from this instance and its clones are serialized into the
        /// shared file.
        /// </summary>
        private static object processItemLocker = new Object(); 
        private FileStream fstream_to = null;
        private StreamWriter stream_writer = null;

        /// <summary>
        /// storedFilesText carries the attachment info from SaveAttachmentsInfo to the next Commit
        /// of the same instance.
        /// </summary>
        private string file_name = string.Empty, storedFilesText= string.Empty;
            
        private void _CreateWriter(string path)
        {
            fstream_to = File.Create(path); ;
        }

        private void _CreateStream(Encoding encoding)
        {
            if(fstream_to != null)
            {
                stream_writer = new StreamWriter(fstream_to, encoding);
            }
        }

        private void _DestroyOutput()
        {
            if (stream_writer != null)
            {
                stream_writer.Flush();
                stream_writer.Close();
                /* ---------------------------------------------------
                 * Helps remove resources faster. The garbage collector 
                 * would come in a bit later in any case...
                 * --------------------------------------------------- */
                stream_writer.Dispose();
                stream_writer = null;
            }

            if (fstream_to != null)
            {
                fstream_to.Dispose();
                fstream_to = null;
            }
        }

        public SingleCSVExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat) { }

        /// <summary>
        /// MemberwiseClone copies field references, so each clone writes through the same open
        /// stream_writer and file stream while keeping its own storedFilesText.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone() as SingleCSVExporter;
        }
        /// <summary>
        /// Initializes CSV exporter.
        /// </summary>
        /// <param name="irep"></param>
        public override bool Init(IRepository irep)
        {
            bool res = true;
            string storePath = irep.Store(null, null, false, null); //get filename of the file
            if (storePath == null)
            {
                res = false;
            }
            else
            {
               
                  res = BaseExportData.EnsureDestinationDirectory(storePath);
                  if (res)
                  {
                      // GetProfileSettings runs before the writer is created with the inherited
                      // encoding field.
                      GetProfileSettings();
                      _CreateWriter(storePath);
                      _CreateStream(encoding);
                      file_name = storePath;

                      string header = CreateHeaderLine();
                      stream_writer.Write(header);
                  }
            }
            return res;
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime)
        {
            // Clearing the text here keeps an item without attachments from inheriting the
            // previous item's text.
            storedFilesText = String.Empty;
            return null;
        }

        public override void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item)
        {
            storedFilesText = CreateStoredFilesInfo(item, encoding, storedFiles);
        }

        public override void Commit(string path, MailItem item, List<FileData> storedFiles)
        {
            // The line is built outside the lock, and only the write is serialized. Commit needs a
            // successful Init, since stream_writer is otherwise null.
            string str = CreateCsvLine(item, encoding);
            str += storedFilesText + Environment.NewLine;
            lock (processItemLocker)
            {
                stream_writer.Write(str);
            }
        }

        public override void Finish(IRepository irep)
        {
            _DestroyOutput();

            // Zipping happens only when Init opened a file and the profile asks for it; the closed
            // CSV is packed into a .zip beside it.
            if (Profile.ZipTarget && !String.IsNullOrEmpty(file_name))
            {
                string[] targetFiles = { Path.GetFileName(file_name) };
                exportHelper.ZipTarget(Profile, file_name + ".zip", Path.GetDirectoryName(file_name), targetFiles);
            }
        }
    }

}
