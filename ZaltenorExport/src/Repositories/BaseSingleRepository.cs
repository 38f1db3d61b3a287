/*
 * Collects every mail of an export into one file. Store gives each mail a fresh temporary file and
 * records it against the mail's entry in the shared AccumulatorFilesInfo. Finish merges the
 * recorded files that exist, in list order. Derived classes choose the extension in SetExtension,
 * which the constructor calls. Merging goes through the accumulator for that extension, or through
 * the Word document merge when there is none.
 */
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Zaltenor.SmartFormats;
using Zaltenor.Toys;

namespace Zaltenor.Export.Repositories
{
    /// <summary>
    /// One document for all mails: each mail is exported to a file of its own (with its
    /// attachments handled there), and Finish puts these together, in the mails' order, into
    /// the single file.
    /// </summary>
    public class BaseSingleRepository : FolderRepository
    {
        /// <summary>
        /// This lock is static, so every instance on any thread serializes its claims on the shared
        /// file list.
        /// </summary>
        private static readonly object locker = new object();
        private readonly AccumulatorFilesInfo accumFilesInfo;
        protected string extension;

        public BaseSingleRepository(ExportProfile profile, ExportManager exportManager, AccumulatorFilesInfo accumFilesInfo)
            : base(profile, exportManager)
        {
            this.accumFilesInfo = accumFilesInfo;
            SetExtension();
        }

        protected virtual void SetExtension()
        {
        }

        public override string Store(string place, IExportData data, bool processAttachment = false, IExporter exporter = null)
        {
            if (data == null)
                return base.Store(place, data, processAttachment, exporter);
            currentData = data;
            currentFileName = Path.Combine(TempFolder.CreateFolder(), "mail." + extension);
            lock (locker)
            {
                foreach (AccumulatorTempFileInfo info in accumFilesInfo.filesList)
                {
                    // Only an entry for this mail that has no file yet is claimed, so a mail
                    // listed twice gets its two files in turn.
                    if (info.fileName == null && info.mailItem.Equals(data.Item))
                    {
                        info.fileName = currentFileName;
                        break;
                    }
                }
            }
            return currentFileName;
        }

        public override void Finish()
        {
            List<string> files = new List<string>();
            foreach (AccumulatorTempFileInfo info in accumFilesInfo.filesList)
                if (info.fileName != null && File.Exists(info.fileName))
                    files.Add(info.fileName);
            // When no file was written, Finish creates no single file at all.
            if (files.Count == 0)
                return;
            IAccumulator accumulator = Factory.GetAccumulator("." + extension, null);
            if (accumulator != null)
            {
                foreach (string file in files)
                    accumulator.AppendFile(file);
                accumulator.Save(singleFile);
            }
            else
            {
                MergeDocx(files, singleFile);
            }
            // Each file sits alone in its own temporary folder, so the whole folder is removed
            // once merged.
            foreach (string file in files)
                Directory.Delete(Path.GetDirectoryName(file), true);
        }

        /// <summary>The body of each later document follows the first's, each on a new page.</summary>
        private static void MergeDocx(List<string> files, string target)
        {
            File.Copy(files[0], target, true);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(target, true))
            {
                Body body = doc.MainDocumentPart.Document.Body;
                // New content goes before the body's section properties, which keep the first
                // document's page setup; when there are none, content is appended.
                SectionProperties last = body.GetFirstChild<SectionProperties>();
                System.Action<DocumentFormat.OpenXml.OpenXmlElement> add = e => { if (last == null) body.Append(e); else body.InsertBefore(e, last); };
                for (int i = 1; i < files.Count; i++)
                {
                    add(new Paragraph(new Run(new Break { Type = BreakValues.Page })));
                    using (WordprocessingDocument next = WordprocessingDocument.Open(files[i], false))
                    {
                        // Section properties of later documents are dropped. Elements are cloned
                        // because they belong to the other document's tree.
                        foreach (DocumentFormat.OpenXml.OpenXmlElement e in next.MainDocumentPart.Document.Body.ChildElements)
                            if (!(e is SectionProperties))
                                add(e.CloneNode(true));
                    }
                }
            }
        }
    }
}
