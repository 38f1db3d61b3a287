/*
 * Holds the results an exporter produces for one mail item and writes them to a destination path.
 * Each IExportData subclass keeps its content in a different form: a text buffer, the source mail
 * file, converter output, a file already on disk, or an HTML page with resource files. Each
 * exposes a FileExtension and Save overloads, and the two-argument Save also records every written
 * path for a later zip step. BaseExportData supplies the shared destination check and a disposal
 * flag. HtmlExporterHelper separately loads MHT files in a WinForms WebBrowser, either to extract
 * plain text or to save them as HTML.
 */
using Zaltenor.Mail;
using Zaltenor.SmartFormats;
using Zaltenor.Toys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace Zaltenor.Export.Exporters
{
    public class HtmlExporterHelper
    {
        /// <summary>
        /// Navigation completes asynchronously, so the method spins on Context.Yield until the
        /// DocumentCompleted handler sets the flag, then hands the loaded DOM to Html2Txt. A
        /// WebBrowser control can only be created on an STA thread.
        /// </summary>
        public string MHT2TXT(string file)
        {
            string text = string.Empty;

            WebBrowser wb = new WebBrowser();

            bool isComplete = false;

            wb.DocumentCompleted += (sender, e) =>
            {
                var u = e.Url.ToString();
                isComplete = true;
            };

            wb.ScriptErrorsSuppressed = true;

            wb.Navigate(file);

            while (!isComplete)
                Context.Yield();

            var document = wb.Document.DomDocument;
            SmartFormats.Converters.Html2Txt conv = new SmartFormats.Converters.Html2Txt();
            text = conv.ExtractTextFromObject(document);
            wb.Dispose();
            return text;
        }
        /// <summary>
        /// Uses the same load loop as MHT2TXT, then saves the browser's DOM through its COM
        /// IPersistFile. Passing false means the saved file does not become the document's current
        /// file.
        /// </summary>
        public void MHT2HTML(string from, string to)
        {
            WebBrowser wb = new WebBrowser();

            bool isComplete = false;

            wb.DocumentCompleted += (sender, e) =>
            {
                var u = e.Url.ToString();
                isComplete = true;
            };

            wb.ScriptErrorsSuppressed = true;

            wb.Navigate(from);

            while (!isComplete)
                Context.Yield();

            var document = wb.Document.DomDocument;
            System.Runtime.InteropServices.ComTypes.IPersistFile p = (System.Runtime.InteropServices.ComTypes.IPersistFile)document;
            p.Save(to, false);
            wb.Dispose();
        }
    }

    abstract class BaseExportData : IExportData, IDisposable
    {
        /// <summary>
        /// A shared static lock makes concurrent exports check and create destination folders one
        /// at a time.
        /// </summary>
        private static object lockerEnsureDestinationDirectory = new object();
        /// <summary>
        /// Returns false only when the target file exists and opening it throws an IOException
        /// whose error code is 32 or 33. Any other IOException, a missing file, or a directory at
        /// that path gives true.
        /// </summary>
        internal static bool EnsureDestinationDirectory(string filepath)
        {
            lock (lockerEnsureDestinationDirectory)
            {
                bool b = true;
                SimpleExporterHelper h = new SimpleExporterHelper();
                h.assertLongPath(filepath);
                string dir = Path.GetDirectoryName(filepath);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                if (File.Exists(filepath))
                {
                    FileAttributes attr = File.GetAttributes(filepath);
                    if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        try
                        {
                            FileStream fs;
                            using (fs = File.Open(filepath, FileMode.Open)) { }
                        }
                        catch (IOException iex)
                        {
                            // Masking with (1 << 16) - 1, i.e. 0xFFFF, keeps the low 16 bits of
                            // the HRESULT, where a Win32 error code is carried.
                            int hr = System.Runtime.InteropServices.Marshal.GetHRForException(iex) & ((1 << 16) - 1);
                            bool care = (hr != 32) && (hr != 33);
                            b = care;
                        }
                    }
                }
                return b;
            }
        }

        private MailItem item = null;
        private bool disposed = false;

        public IConvData data { get; set; }

        public virtual MailItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public virtual string FileExtension
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Does nothing here; subclasses that hold content override it.
        /// </summary>
        public virtual void Save(string path)
        {
        }
        /// <summary>
        /// Checks the path length, writes through the one-argument Save, then records path for
        /// callers that collect written files. A null list skips the recording.
        /// </summary>
        public virtual void Save(string path, List<string> outSavedFiles)
        {
            SimpleExporterHelper h = new SimpleExporterHelper();
            h.assertLongPath(path);
            Save(path);
            if (outSavedFiles != null)
            {
                outSavedFiles.Add(path);
            }


        }

        ~BaseExportData() { Dispose(false); }
        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The base reports false and ignores writes; TextExportData replaces this with a stored
        /// value.
        /// </summary>
        public virtual bool SaveFileManually
        {
            set
            {
            }
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Item is not disposed here: it belongs to the export run (ExportRecursive), which may
        /// retry it.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }
    }

    class TextExportData : BaseExportData
    {
        private string text;
        private string ext = ".txt";
        private Encoding enc = Encoding.UTF8;

        public TextExportData(string text)
        {
            this.text = text;
        }

        public TextExportData(string text, string ext)
        {
            this.text = text;
            this.ext = ext;

        }

        public TextExportData(string text, string ext, Encoding enc)
        {
            this.text = text;
            this.ext = ext;
            this.enc = enc;
        }

        /// <summary>
        /// This is a stored flag; CsvExporter sets it so the file is written only when Commit calls
        /// Save.
        /// </summary>
        public override bool SaveFileManually { get; set; }

        /// <summary>
        /// Plain concatenation; CsvExporter uses it to extend its single row with attachment cells.
        /// </summary>
        public virtual void Append(string text)
        {
            this.text += text;
        }

        public override string FileExtension
        {
            get { return ext; }
        }

        /// <summary>
        /// File.Create overwrites any existing file. StreamWriter writes the encoding's preamble,
        /// so output in the default UTF-8 starts with a BOM.
        /// </summary>
        public override void Save(string path)
        {
            BaseExportData.EnsureDestinationDirectory(path);
            using (FileStream fs = File.Create(path))
            using (StreamWriter sw = new StreamWriter(fs, enc))
            {
                sw.Write(text);
                sw.Flush();
                sw.Close();
            }
        }
    }

    class SimpleExportData : BaseExportData
    {
        public SimpleExportData(MailItem item)
        {
            Item = item;
        }

        public override string FileExtension
        {
            // The extension comes from the item's source path, e.g. "msg.eml" gives ".eml".
            get { return Path.GetExtension(Item.Header.SourcePath); }
        }

        /// <summary>
        /// Creates the folder directly and copies the source mail with MailItem.CopyTo, without the
        /// EnsureDestinationDirectory check.
        /// </summary>
        public override void Save(string path)
        {
            SimpleExporterHelper h = new SimpleExporterHelper();
            h.assertLongPath(path);
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            Item.CopyTo(path);
        }
    }

    class AttachmentsExportData : SimpleExportData
    {
        public AttachmentsExportData(MailItem item)
            : base(item)
        {
        }

        /// <summary>
        /// This empty override writes no message file and records no path through the two-argument
        /// Save. The inherited one-argument Save still copies the file.
        /// </summary>
        public override void Save(string path, List<string> outSavedFiles)
        {
        }
    }

    class ConvDataExportData : BaseExportData
    {
        private string ext = ".dat";

        /// <summary>
        /// Takes ownership of the converter result: Dispose, which the finalizer also calls,
        /// disposes it too.
        /// </summary>
        public ConvDataExportData(IConvData data, string ext)
        {
            this.data = data;
            this.ext = ext;
        }

        ~ConvDataExportData() { Dispose(); }

        public override string FileExtension
        {
            get { return ext; }
        }

        public override void Save(string path)
        {
            BaseExportData.EnsureDestinationDirectory(path);
            // Writing is left to the converter result's own Save.
            data.Save(path);
        }

        public override void Dispose()
        {
            base.Dispose();
            this.data.Dispose();
        }
    }

    class FileHolderExportData : BaseExportData
    {
        private string file;
        private bool disposed = false;

        public FileHolderExportData(string filepath)
            : this(filepath, true)
        {
        }

        /// <summary>
        /// With moveToNewLocation, the file is moved into a new temp folder under the same name,
        /// and move errors are traced through Tracer rather than rethrown. Without it, the path is
        /// held as given.
        /// </summary>
        public FileHolderExportData(string filepath, bool moveToNewLocation)
        {
            if (moveToNewLocation)
            {
                string new_file = "";
                try
                {
                    string dir = TempFolder.CreateFolder();
                    new_file = Path.Combine(dir, Path.GetFileName(filepath));
                    File.Move(filepath, new_file);
                    this.file = new_file;

                }
                catch (Exception ex)
                {
                    string log_txt = string.Format("FileHolderExportData. filepath={0}, new_file={1}, Exception:{2}", filepath, new_file, ex.Message);
                    Tracer.TraceException(ex, log_txt);
                }

            }
            else
            {
                this.file = filepath;
            }
        }

        ~FileHolderExportData() { Dispose(); }

        public override string FileExtension
        {
            get { return Path.GetExtension(file); }
        }

        public override void Save(string path)
        {
            BaseExportData.EnsureDestinationDirectory(path);
            // Copies with overwrite, so the same holder can be saved to several destinations and
            // the held file stays in place.
            File.Copy(file, path, true);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }

    class HtmlExportData : BaseExportData
    {
        /// <summary>
        /// doc is the page's name relative to base_dir. files lists the resources added through
        /// AddFile, each either relative to base_dir or rooted.
        /// </summary>
        private string doc;
        private string base_dir;
        private List<string> files = new List<string>();
        private bool disposed = false;
        private bool clearOnExit;

        public HtmlExportData(string base_dir, bool clearOnExit=false)
        {
            this.base_dir = base_dir;
            this.clearOnExit = clearOnExit;
        }

        ~HtmlExportData() { Dispose(); }

        public string BaseDir
        {
            get { return base_dir; }
        }

        public string Document
        {
            get { return doc; }
            set { doc = value; }
        }

        public string SourceFileName { get; set; }

        public override string FileExtension
        {
            get { return ".html"; }
        }

        public override void Save(string path)
        {
            this.Save(path, null);
        }

        /// <summary>
        /// Copies the page to path, then copies each resource into the destination folder; a
        /// resource under BaseDir keeps only its immediate parent folder name. E.g. with BaseDir
        /// C:\t, "img\a.png" lands in &lt;dest&gt;\img\a.png and "x\y\a.png" in
        /// &lt;dest&gt;\y\a.png. Both "a.png" and a file outside BaseDir land beside the page.
        /// </summary>
        public override void Save(string path, List<string> outSavedFiles)
        {
            BaseExportData.EnsureDestinationDirectory(path);

            string source = Path.Combine(BaseDir, Document);
            File.Copy(source, path, true);
            if (outSavedFiles != null)
            {
                outSavedFiles.Add(path);
            }

            string base_dir = Path.GetDirectoryName(path);
            foreach (string file in files)
            {
                string tmp_file = Path.IsPathRooted(file) ? file : Path.Combine(this.BaseDir, file);
                string tmp_path = string.Empty;
                if (tmp_file.StartsWith(this.BaseDir + "\\", StringComparison.InvariantCultureIgnoreCase))
                {
                    tmp_path = tmp_file.Substring(this.BaseDir.Length + 1, tmp_file.Length - this.BaseDir.Length - 1);
                    tmp_path = Path.GetDirectoryName(tmp_path);
                    tmp_path = Path.GetFileName(tmp_path);
                    if (!string.IsNullOrEmpty(tmp_path))
                    {
                        source = Path.Combine(base_dir, tmp_path);
                        if (!Directory.Exists(source))
                        {
                            Directory.CreateDirectory(source);
                        }
                        source = Path.Combine(source, Path.GetFileName(file));
                    }
                    else
                    {
                        source = Path.Combine(base_dir, Path.GetFileName(file));
                    }
                }
                else
                {
                    source = Path.Combine(base_dir, Path.GetFileName(file));
                }
                File.Copy(tmp_file, source, true);
                if (outSavedFiles != null)
                {
                    // Two resources that map to the same target path are listed only once.
                    if (!outSavedFiles.Contains(source))
                    {
                        outSavedFiles.Add(source);
                    }
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            if (!disposed)
            {
                try
                {
                    disposed = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Recursively deletes the whole working folder, including the page and every resource
        /// under it, so Save can no longer be used afterwards.
        /// </summary>
        public void DeleteTempData()
        {
            if (Directory.Exists(BaseDir))
                Directory.Delete(BaseDir, true);
        }

        public void AddFile(string tmp_path)
        {
            files.Add(tmp_path);
        }
    }
}
