/*
 * Holds the shared vocabulary of the export code. Enums carry Mask attributes that pair each
 * output format with the attachment actions it allows. Plain records carry exported files and
 * per-mail results. Two exception kinds tell a single failed mail apart from a failed export.
 * Interfaces let an exporter turn a mail into data, a repository store it and a grouping manager
 * name where it goes; GroupingManager in this document implements the last of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Zaltenor.Export
{
    /// <summary>
    /// Output formats by the names profiles store; each [Mask] holds the attachment actions the
    /// format allows (the bits of ExportAttachmentAction's masks).
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// A format's mask is the OR of the action masks it allows. 7 is 1|2|4: DoNotExport,
        /// InSubFolder and InSameFolder. PDF's 31 adds ConvertInclude (8) and Embed (16). XML's 135
        /// is 128+7, which adds XMLInclude. MBOX's 1 leaves only DoNotExport, and WithoutBody's 6
        /// drops DoNotExport.
        /// </summary>
        [Description("Source Format"), Mask(7)] SourceFormat,
        [Description("Only Attachments"), Mask(6)] WithoutBody,
        [Description("HTML"), Mask(7)] HTML,
        [Description("PDF"), Mask(31)] PDF,
        [Description("TXT"), Mask(7)] TXT,
        [Description("CSV"), Mask(7)] CSV,
        [Description("MHT"), Mask(7)] MHT,
        [Description("JPG"), Mask(7)] JPG,
        [Description("PNG"), Mask(7)] PNG,
        [Description("BMP"), Mask(7)] BMP,
        [Description("GIF"), Mask(7)] GIF,
        [Description("TIFF"), Mask(7)] TIFF,
        [Description("EML"), Mask(7)] EML,
        [Description("MBOX"), Mask(1)] MBOX,
        [Description("DOCX"), Mask(7)] DOCX,
        [Description("ODT"), Mask(7)] ODT,
        [Description("XML"), Mask(135)] XML
    }

    public enum ExportAttachmentAction
    {
        /// <summary>
        /// Each action's mask is a distinct power of two, so the masks combine into the format
        /// masks above without overlapping.
        /// </summary>
        [Description("Do not export"), Mask(1)] DoNotExport,
        [Description("In subfolder"), Mask(2)] InSubFolder,
        [Description("In same folder"), Mask(4)] InSameFolder,
        [Description("Convert and include"), Mask(8)] ConvertInclude,
        [Description("Embed"), Mask(16)] Embed,
        [Description("In subfolder with link"), Mask(32)] InSubFolderLink,
        [Description("In same folder with link"), Mask(64)] InSameFolderLink,
        [Description("Include into XML"), Mask(128)] XMLInclude
    }

    /// <summary>
    /// These member names are the strings ExportHelper.Zip looks up. A name's position times three
    /// is the zip level, so Medium gives 6 and High gives 9, and text matching no name gives 6.
    /// </summary>
    public enum ZipCompressLevel { None, Low, Medium, High }

    /// <summary>Set when an export is stopped (ExportManager.StopExport), cleared when one starts.</summary>
    public static class ExportStatus
    {
        /// <summary>
        /// volatile makes each read see the latest write from another thread without taking a lock.
        /// </summary>
        public static volatile bool stopped;
    }

    public class ExportName
    {
        public string PickString { get; set; }
    }

    public class FileData
    {
        /// <summary>
        /// ExportHelper.CreateFileInfoFromName fills name with the path it is given, size with that
        /// file's length in bytes, and sourceFileName as passed.
        /// </summary>
        public string name;
        public long size;
        public string sourceFileName;
    }

    /// <summary>One message failed; the export goes on with the next (Prompt: ask the user first).</summary>
    public class ExportItemException : Exception
    {
        /// <summary>
        /// Prompt is true unless the message-and-flag constructor is called with false. The
        /// inner-exception form, which ExportHelper.Zip throws when deleting zipped files fails,
        /// also prompts.
        /// </summary>
        public ExportItemException(string message) : this(message, true) { }
        public ExportItemException(string message, bool prompt) : base(message) { Prompt = prompt; }
        public ExportItemException(string message, Exception inner) : base(message, inner) { Prompt = true; }
        public bool Prompt { get; private set; }
    }

    public class ExportException : Exception
    {
        public ExportException(string message, Exception inner) : base(message, inner) { }
    }

    public interface IExportData : IDisposable
    {
        MailItem Item { get; set; }
        string FileExtension { get; }
        bool SaveFileManually { get; }
        void Save(string path);
        void Save(string path, List<string> outSavedFiles);
    }

    public interface IExporter : ICloneable
    {
        bool SaveAttachments { get; }
        bool Init(IRepository irep);
        /// <summary>
        /// attachmentFiles is passed by ref, so an implementation may replace the list as well as
        /// add to it.
        /// </summary>
        IExportData ProcessItem(MailItem item, DateTime maxExportTime, bool processAttachment, ref List<FileData> attachmentFiles);
        void SaveAttachmentsInfo(List<FileData> storedFiles, MailItem item);
        void Commit(string path, MailItem item, List<FileData> storedFiles);
        void Finish(IRepository irep);
    }

    public interface IRepository : ICloneable
    {
        string OutputDir { get; set; }
        bool Init();
        string PreStore(string place);
        string Store(string place, IExportData data, bool processAttachment = false, IExporter exporter = null);
        void StoreAttachments(string place, IExportData data, bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime);
        void Commit(bool processAttachment, List<FileData> attachmentFiles, ref DateTime maxExportTime, bool cleanUp, int exportTimeout = 0);
        List<FileData> GetStoredFilesList();
        void Revert();
        void Finish();
    }

    public interface IGroupingManager
    {
        /// <summary>
        /// GroupingManager returns the mail's path without an extension here. Its Next raises the
        /// counter that the Increment tag reads.
        /// </summary>
        string GetPlaceForItem(MailItem item);
        void Next();
        string GetPlaceForAttachments(string group);
    }

    /// <summary>The mails of one export in their order, each with the file its single-file part went to.</summary>
    public class AccumulatorFilesInfo
    {
        /// <summary>
        /// The list is created here, so a new instance holds an empty list, never null.
        /// </summary>
        public LinkedList<AccumulatorTempFileInfo> filesList = new LinkedList<AccumulatorTempFileInfo>();
    }

    public class AccumulatorTempFileInfo
    {
        public MailItem mailItem;
        public string fileName;
    }
}

namespace Zaltenor.Export.Exporters
{
    /// <summary>Names of the XML format properties.</summary>
    public static class XMLSettingsPanel
    {
        public const string EncodingName = "Encoding";
        public const string DefaultEncodingValue = "ansi";
        public const string ExportBodyName = "ExportBody";
    }
}
