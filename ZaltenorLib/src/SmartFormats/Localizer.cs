/*
 * Holds the English display texts for the conversion and export settings, each as a Caption_ field
 * with a matching Desc_ field, except Desc_ISO_19005_1, which stands alone. They are static
 * fields, not constants, so a new value reaches only code that reads the field after the
 * assignment; a text already copied out keeps the old value.
 */
namespace Zaltenor.SmartFormats
{
    /// <summary>
    /// Captions and descriptions of the conversion and export settings; public fields so a
    /// language pack can overwrite them.
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// Every field holds its English default until something assigns a new string to it.
        /// </summary>
        public static string Caption_Title = "Title";
        public static string Desc_Title = "Title of the document";
        public static string Caption_Quality = "Quality";
        public static string Desc_Quality = "Image quality";
        public static string Caption_Scale = "Scale";
        public static string Desc_Scale = "Scale of the image";
        public static string Caption_LockAspectRatio = "Lock aspect ratio";
        public static string Desc_LockAspectRatio = "Keep the ratio of width to height";
        public static string Caption_Height = "Height";
        public static string Desc_Height = "Height of the image";
        public static string Caption_Width = "Width";
        public static string Desc_Width = "Width of the image";
        public static string Caption_PageSize = "Page size";
        public static string Desc_PageSize = "Size of the page";
        /// <summary>
        /// Caption_Pagesize and Caption_PageSize are separate fields, because C# names are
        /// case-sensitive. Assigning one leaves the other's text unchanged, so a language pack must
        /// set both.
        /// </summary>
        public static string Caption_Pagesize = "Page size";
        public static string Desc_Pagesize = "Size of the page";
        public static string Caption_CustomPageWidth = "Custom page width";
        public static string Desc_CustomPageWidth = "Width of a custom page";
        public static string Caption_CustomPageHeight = "Custom page height";
        public static string Desc_CustomPageHeight = "Height of a custom page";
        /// <summary>
        /// Custom page size has its own pair for the whole size, besides the width and height pairs
        /// above.
        /// </summary>
        public static string Caption_CustomPagesize = "Custom page size";
        public static string Desc_CustomPagesize = "Use a custom page size";
        public static string Caption_Orientation = "Orientation";
        public static string Desc_Orientation = "Page orientation";
        public static string Caption_RootFolder = "Root folder";
        public static string Desc_RootFolder = "Folder the files are exported to";
        public static string Caption_OnExistingFile = "On existing file";
        public static string Desc_OnExistingFile = "What to do when the file already exists";
        public static string Caption_StopOnError = "Stop on error";
        public static string Desc_StopOnError = "Stop the export at the first error";
        public static string Caption_CopyFailedTo = "Copy failed to";
        public static string Desc_CopyFailedTo = "Folder that failed messages are copied to";
        public static string Caption_ZipFile = "Zip file";
        public static string Desc_ZipFile = "Zip file to export to";
        public static string Caption_ZipLevel = "Zip level";
        public static string Desc_ZipLevel = "Compression level";
        public static string Caption_ZipPasswd = "Zip password";
        public static string Desc_ZipPasswd = "Password of the zip file";
        public static string Caption_FileNaming = "File naming";
        public static string Desc_FileNaming = "How the exported files are named";
        public static string Caption_InvalidNameHandler = "Invalid name handler";
        public static string Desc_InvalidNameHandler = "What to do with characters not allowed in file names";
        /// <summary>
        /// The fill string pair goes with the invalid name handler above, since the fill string is
        /// the text that stands in for characters a file name cannot hold.
        /// </summary>
        public static string Caption_FillString = "Fill string";
        public static string Desc_FillString = "Text that replaces characters not allowed in file names";
        public static string Caption_SingleFile = "Single file";
        public static string Desc_SingleFile = "Export all messages into one file";
        public static string Caption_ImagesOutPath = "Images output path";
        public static string Desc_ImagesOutPath = "Folder the images are written to";
        public static string Caption_SinglePage = "Single page";
        public static string Desc_SinglePage = "Put the whole message on one page";
        public static string Caption_ImagesFileNamePattern = "Images file name pattern";
        public static string Desc_ImagesFileNamePattern = "Pattern of the image file names";
        public static string Caption_ExtractedImages = "Extracted images";
        public static string Desc_ExtractedImages = "Images extracted from the document";
        /// <summary>
        /// ISO 19005-1 is the PDF/A-1 standard for archival PDF files. This description has no
        /// Caption_ field to go with it.
        /// </summary>
        public static string Desc_ISO_19005_1 = "PDF/A-1 (ISO 19005-1), for long-term archiving";
    }
}
