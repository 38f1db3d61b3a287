using System;
using System.Collections.Generic;
using System.IO;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{ /// <summary>
    /// A set of functions used 
    /// for calculation of message 
    /// and container types
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Message file extension for pst/ost mail storage
        /// </summary>
        public static string PstExtension = "PST";
        /// <summary>
        /// Message file extension for ost
        /// </summary>
        public static string OstExtension = "OST";
        /// <summary>
        /// Message file extension for message file
        /// </summary>
        public static string MsgExtension = "MSG";
        /// <summary>
        /// Message file extension for eml mail storage
        /// </summary>
        public static string EmlExtension = "EML";
        /// <summary>
        /// Message file extension for mbox mail storage
        /// </summary>
        public static string MboxExtension = "MBOX";

        /// <summary>
        /// Message file extension for mbo mail storage
        /// </summary>
        public static string MboExtension = "MBO";
        /// <summary>
        /// Message file extension for dat mail storage
        /// </summary>
        public static string DatExtension = "DAT";
        /// <summary>
        /// Message file extension for tnef mail storage
        /// </summary>
        public static string TnefExtension = "TNEF";
        /// <summary>
        /// Filename for dat mail storage from outlook
        /// </summary>
        public static string WINMAIL_DAT = "winmail.dat";

        public static string MhtExtension = "MHT";
        public static string MhtmlExtension = "MHTML";

        /// <summary>
        ///     PST file filter value
        /// </summary>
        public static string PstFileFilter = "Pst file (*.pst;*.ost)|*.pst;*.ost";
        /// <summary>
        ///     MSG file filter value
        /// </summary>
        public static string MsgFileFilter = "Msg file (*.msg)|*.msg";
        /// <summary>
        ///     EML file filter value
        /// </summary>
        public static string EmlFileFilter = "Eml file (*.eml)|*.eml";
        /// <summary>
        ///     MBox file filter value
        /// </summary>
        public static string MboxFileFilter = "Mbox file (*.mbox)|*.mbox";

        /// <summary>
        ///     Appended to a container file's path to name all of its mails: the root folder and
        ///     its subfolders.
        /// </summary>
        public static string DefaultMailPath = "::\\|T";

        /// <summary>
        ///     Run profile (settings folder name) of the windowed program.
        /// </summary>
        public static string GUIProfileName = "GUI";

        /// <summary>
        ///     Loads the mail a header names.
        /// </summary>
        public static IMailItem GetMailFromHeader(this MailHeader header)
        {
            return new MailManager().LoadMail(header);
        }

        /// <summary>
        ///     The mails the headers name; each is loaded when the collection is enumerated.
        /// </summary>
        public static ICollection<IMailItem> GetMailCollectionFromHeaders(IEnumerable<MailHeader> headers)
        {
            MailCollection mails = new MailCollection();
            mails.AddRange(headers);
            return mails;
        }
        
        /// <summary>
        ///     Returns extracted file type by specified path.
        /// </summary>
        public static MailFileFormat GetFileTypeByExtension(string path)
        {
            // A container path names an item inside a mail file; only the outer file's extension
            // decides the type.
            MailContainerPath cont;
            if (MailContainerPath.TryParse(path, out cont))
                path = cont.FilePath;


            // The extension is compared without its dot and in upper case, so "a.Pst" and "a.PST"
            // both give "PST"; a path with no extension gives an empty string and ends as Unknown.
            string ext = Path.GetExtension(path)
                .TrimStart(new char[] { '.' }).ToUpper();

            MailFileFormat type = MailFileFormat.Unknown;

            // OST shares the PST format, MBO shares MBOX, and MHT or MHTML are read as EML; the
            // finer subtype is kept apart by _ExtractSubFormat.
            if (PstExtension == ext ||
                OstExtension == ext)
                type = MailFileFormat.PST;
            else if (MsgExtension == ext)
                type = MailFileFormat.MSG;
            else if (MboxExtension == ext ||
                     MboExtension == ext)
                type = MailFileFormat.MBOX;
            else if (EmlExtension == ext ||
                     MhtExtension == ext ||
                     MhtmlExtension == ext)
                type = MailFileFormat.EML;
            else if (DatExtension == ext)
            {
                // .dat file may be winmail container, let us 
                // check it with strict name check

                ext = Path.GetFileName(path).ToLower();

                // Only a file named exactly winmail.dat, in any case, counts as TNEF; any other
                // .dat stays Unknown.
                if (WINMAIL_DAT == ext)
                    type = MailFileFormat.TNEF;
            }

            return type;
        }
        /// <summary>
        ///     Check is file contains mail extension declared in framework class (file could be missing)
        /// </summary>
        public static bool IsMailFile(string filepath)
        {
            return IsMailFile(filepath, false);
        }

        /// <summary>
        /// Check is the file or one of items at container path type of mail. 
        /// </summary>
        /// <param name="filepath">File path or container path.</param>
        /// <param name="check_file">Check is file exists in file system.</param>
        /// <returns>True if type of file is mail. Uses <see cref="GetFileTypeByExtension"/> to check file type.</returns>
        public static bool IsMailFile(string filepath, bool check_file)
        {
            // Without the file check this is a pure name test, so a path that does not exist can
            // still count as mail.
            if (!check_file)
                return MailFileFormat.Unknown != Helper.GetFileTypeByExtension(filepath);

            // get path of file in case of conatiner path

            string fpath;
            // File.GetAttributes throws when the file is missing, so the checked form expects an
            // existing path.
            MailContainerPath cont_path;
            if (MailContainerPath.TryParse(filepath, out cont_path))
                fpath = cont_path.FilePath;
            else
                fpath = filepath;

            // ahtung - CPU time
            FileAttributes attr = File.GetAttributes(fpath);
            // A folder named like "x.pst" would otherwise pass the extension test.
            if (FileAttributes.Directory == (attr & FileAttributes.Directory))
                return false;

            return MailFileFormat.Unknown != Helper.GetFileTypeByExtension(fpath);
        }

        /// <summary>
        ///     Checks is path of file leads to something like mail storage
        /// </summary>
        public static bool IsMailContainer(string path)
        {
            // The type is worked out twice here; each call parses the path again.
            return (GetFileTypeByExtension(path) == MailFileFormat.PST) ||
                   (GetFileTypeByExtension(path) == MailFileFormat.MBOX);
        }

        /// <summary>
        ///     Checks is format is self mail site
        /// </summary>
        public static bool IsMailContainer(this MailFileFormat format)
        {
            return (format == MailFileFormat.PST) ||
                   (format == MailFileFormat.MBOX);
        }

        /// <summary>
        ///     Returns extracted file type by specified path.
        ///     If type is not resolved returns EML by default.
        /// </summary>
        public static MailFileFormat GetFileType(string path)
        {
            // Anything unrecognised falls back to EML, so callers of this method never see
            // Unknown.
            MailFileFormat type = Helper.GetFileTypeByExtension(path);
            if (type == MailFileFormat.Unknown)
                type = MailFileFormat.EML;
            return type;
        }

        /// <summary>
        ///     Returns filter for open dialog
        /// </summary>
        /// <param name="format">File type</param>
        public static string GetFileFilterByFormat(MailFileFormat format)
        {
            // Only the four formats with a dialog filter are mapped; TNEF and the rest give null,
            // which callers must handle.
            switch (format)
            {
                case MailFileFormat.PST: return PstFileFilter;
                case MailFileFormat.MSG: return MsgFileFilter;
                case MailFileFormat.EML: return EmlFileFilter;
                case MailFileFormat.MBOX: return MboxFileFilter;
                default: return null;
            }
        }

        /// <summary>
        /// 		Returns extension of file type
        /// </summary>
        /// <param name="format">Format of file</param>
        /// <returns>file extension.</returns>
        public static string GetFileExtByFormat(MailFileFormat format)
        {
            // PST maps to "PST" even for OST files, and formats not listed give null.
            switch (format)
            {
                case MailFileFormat.PST: return PstExtension;
                case MailFileFormat.MSG: return MsgExtension;
                case MailFileFormat.EML: return EmlExtension;
                case MailFileFormat.MBOX: return MboxExtension;
                default: return null;
            }
        }

        /// <summary>
        /// PST items cannot be saved as a PST, so they are offered as single MSG files; every other
        /// format is kept.
        /// </summary>
        public static MailFileFormat GetFormatForSaving(MailFileFormat format)
        {
            //mambo-jambo to make pst understandable for user
            if (format == MailFileFormat.PST)
                return MailFileFormat.MSG;
            return format;
        }

        /// <summary>
        ///     Collects message filename accordingly to their body representation type
        /// </summary>
        public static string PrepareMailFilename(MailLink link)
        {
            // PST messages are saved as MSG and MBOX messages as EML; any other source keeps its
            // own file name.
            string filename = "";

            if (link.SourceFormat == MailFileFormat.PST)
            {
                // A header carries a subject, so its file name comes from the subject; a bare link
                // has only the source path and entry id.
                if (link is MailHeader)
                {
                    MailHeader header = link as MailHeader;

                    // A null subject throws here, so headers from PST or MBOX are expected to
                    // carry one; an empty subject gives a name of just ".MSG".
                    filename = header.Subject;
                    // Subjects are cut to 50 characters, so a 120 character subject gives a 50
                    // character stem plus ".MSG".
                    if (filename.Length > 50)
                        filename = filename.Substring(0, 50);

                    // Characters that Windows forbids in file names become '_', so "Re: plan?"
                    // gives "Re_ plan_.MSG".
                    List<char> invalids = new List<char>(Path.GetInvalidFileNameChars());
                    filename = ReplaceSymbols(filename, invalids.ToArray(), '_');

                    filename = filename + "." + MsgExtension;
                }
                else
                {
                    // Example: source "C:\mail\box.pst" with entry id "00AB" gives "box_00AB.MSG".
                    filename = Path.GetFileNameWithoutExtension(link.SourcePath);
                    filename = filename + "_" + link.EntryId;
                    filename = filename + "." + MsgExtension;
                }
            }
            else
            if (link.SourceFormat == MailFileFormat.MBOX)
            {
                if (link is MailHeader)
                {
                    MailHeader header = link as MailHeader;

                    filename = header.Subject;
                    if (filename.Length > 50)
                        filename = filename.Substring(0, 50);

                    List<char> invalids = new List<char>(Path.GetInvalidFileNameChars());
                    filename = ReplaceSymbols(filename, invalids.ToArray(), '_');

                    // Same rule as the PST branch but with the EML extension.
                    filename = filename + "." + EmlExtension;
                }
                else
                {
                    filename = Path.GetFileNameWithoutExtension(link.SourcePath);
                    filename = filename + "_" + link.EntryId;
                    filename = filename + "." + EmlExtension;
                }
            }
            else
                filename = Path.GetFileName(link.SourcePath);

            return filename;
        }

        /// <summary>
        /// Returns the text unchanged.
        /// </summary>
        public static string WrapString(string text)
        {
            return text;
        }

        /// <summary>
        /// Replaces every occurrence of any invalid character with charToReplace; a new string is
        /// built only when something changed, otherwise the same instance comes back.
        /// </summary>
        public static string ReplaceSymbols(string source, char[] invalidChars, char charToReplace)
        {
            char[] chars = source.ToCharArray();
            int index = 0;
            bool isChanged = false;

            // The search restarts one past the last hit, so every occurrence is replaced and the
            // loop always ends.
            while ((index = source.IndexOfAny(invalidChars, index)) != -1)
            {
                chars[index] = charToReplace;
                index++;
                isChanged = true;
            }

            if (isChanged)
                source = new string(chars);

            return source;
        }

        /// <summary>
        /// Returns true if the header of the message points to MHT file.
        /// </summary>
        public static bool IsMHT(MailItem mailItem)
        {
            return IsMHT(mailItem.Header);
        }

        /// <summary>
        /// Returns true if file path is MHT file.
        /// </summary>
        public static bool IsMHT(MailHeader header)
        {
            // A null header is treated as "not MHT" rather than an error.
            if (header == null)
                return false;

            return IsMHT(header.SourceFormat, header.SourcePath);
        }
        /// <summary>
        /// Tries to recognize MHT file type. Sometimes MHT files are saved with MHTML extension.
        /// </summary>
        public static bool IsMHT(MailFileFormat sourceFormat, string sourcePath)
        {
            MailFileFormat subfmt = _ExtractSubFormat(sourceFormat, sourcePath);
            // Only EML sources can be MHT; an .mht path reported with another format still gives
            // false.
            if (sourceFormat == MailFileFormat.EML)
                if (subfmt == MailFileFormat.MHT || subfmt == MailFileFormat.MHTML)
                    return true;
            return false;
        }

        /// <summary>
        /// Returns the finer type hidden behind a main format: OST for PST, MHT or MHTML for EML;
        /// format itself is not used.
        /// </summary>
        private static MailFileFormat _ExtractSubFormat(MailFileFormat format, string fname)
        {
            MailFileFormat subformat = MailFileFormat.Unknown;
            string ext = Path.GetExtension(fname).TrimStart(new char[] { '.' }).ToUpper();
            if (OstExtension == ext)
                subformat = MailFileFormat.OST;
            else if (MhtExtension == ext)
                subformat = MailFileFormat.MHT;
            else if (MhtmlExtension == ext)
                subformat = MailFileFormat.MHTML;
            return subformat;
        }
    }
}
