/*
 * Appends every item of an export to one mbox file, which Init opens at the repository's store
 * path. Each item gets a From separator line with the sender address and UTC submit time. Its EML
 * text follows, copied line by line through a temporary file, with lines starting with From
 * escaped to >From, and then a blank line. The writer is created on the first item in code page
 * 1252, and a static lock serializes writing across instances. Init must succeed before
 * ProcessItem writes anything; Finish closes the file, deletes the temporary folder and optionally
 * zips the result.
 */
using System;
using System.Text;
using Zaltenor.Mail;
using Zaltenor.Toys;
using System.IO;

namespace Zaltenor.Export.Exporters
{
    class MboxExporter : SimpleExporter
    {
        /// <summary>
        /// Opened by Init on the output path; stream_writer wraps it lazily when the first item is
        /// processed.
        /// </summary>
        private FileStream fstream_to = null;
        private StreamWriter stream_writer = null;

        private string file_name = string.Empty;
        /// <summary>
        /// Temporary folder that the constructor creates for per-item EML files and that
        /// _DestroyOutput deletes.
        /// </summary>
        private string tmpdir = string.Empty;

        /// <summary>
        /// Static, so writes from any MboxExporter instance are serialized and one item's lines are
        /// not interleaved with another's.
        /// </summary>
        private static object processItemLocker = new Object();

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

        /// <summary>
        /// Flushes and closes the writer, which also closes the file stream it wraps, so disposing
        /// fstream_to again is harmless. The temporary folder is then deleted with its contents,
        /// and any failure is ignored.
        /// </summary>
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

            if (!String.IsNullOrEmpty(tmpdir)) {

                try
                {
                    System.IO.Directory.Delete(tmpdir, true);
                }
                catch { }
            }
        }

        public MboxExporter(ExportProfile profile, string dateFormat)
            : base(profile, dateFormat)
        {
            tmpdir = TempFolder.CreateFolder();
        }

        /// <summary>
        /// Initializes mbox exporter.
        /// </summary>
        /// <param name="irep"></param>
        public override bool Init(IRepository irep)
        {
           bool res = true;
           // With all-null arguments, Store returns the path of the single output file; a null
           // path makes Init report failure.
           string storePath = irep.Store(null, null, false, null); //get filename of the file
           if (storePath == null) {
                res = false;
           } else {

                res = BaseExportData.EnsureDestinationDirectory(storePath);
                if (res)
                {
                    // file_name is set only when the file opened, so Finish zips nothing after a
                    // failed Init.
                    _CreateWriter(storePath);
                    file_name = storePath;
                }
           }
           return res;
        }

        public override IExportData ProcessItem(MailItem item, DateTime maxExportTime) {

            Encoding encoding = Encoding.Default;

            lock (processItemLocker)
            {
                // The separator uses the sender's address and the UTC submit time, formatted with
                // the profile's DateFormat.
                string prologue = "From " + item.Header.From.Address + " " + item.Header.SubmitTimeUTC.ToString(DateFormat);

                if (stream_writer == null)
                {
                    _CreateStream(Encoding.GetEncoding(1252));
                }

                // If Init failed, fstream_to is null, no writer exists, and the item is skipped
                // without output.
                if (stream_writer != null)
                {
                    stream_writer.WriteLine(prologue);//head FROM
                    string emlpath = System.IO.Path.Combine(tmpdir, Guid.NewGuid().ToString("N") + ".eml");
                    // The item is serialized to a GUID-named EML file in tmpdir so it can be
                    // reread line by line.
                    item.SaveToEML(emlpath);
                    using (FileStream body = new FileStream(emlpath, FileMode.Open))
                    {
                        // The EML is read and written as code page 1252, which writes no byte-order mark.
                        using (StreamReader sr = new StreamReader(body, Encoding.GetEncoding(1252))) //body
                        {
                            String inputStr;
                            while (!sr.EndOfStream)
                            {
                                inputStr = sr.ReadLine();
                                
                                // A body line starting with From would be read as the start of a
                                // new message, so it is prefixed with >.
                                if (inputStr.StartsWith("From ", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    inputStr = inputStr.Replace("From ", ">From ");
                                }
                                stream_writer.WriteLine(inputStr);
                            }
                        }
                    }
                    try { System.IO.File.Delete(emlpath); }
                    catch { }
                    // The blank line ends the message before the next From separator, and Flush
                    // pushes each item to the file.
                    stream_writer.Write(Environment.NewLine);
                    stream_writer.Flush();
                }
            }

            // The output goes into the shared file, so there is no per-item export data.
            return null;
        }
        
        public override void Finish(IRepository irep)
        {
            _DestroyOutput();
            
            if (Profile.ZipTarget && !string.IsNullOrEmpty(file_name))
            {
                string[] targetFiles = { Path.GetFileName(file_name) };
                exportHelper.ZipTarget(Profile, file_name + ".zip", Path.GetDirectoryName(file_name), targetFiles);
            }
        }
    }
}
