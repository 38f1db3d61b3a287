// Stand-in for MVCOM, the native mail engine (COM library) the program reads mail with: a managed
// engine that hands MSG files to NuGet MsgReader and EML, MHT, MBOX and winmail.dat (TNEF) to MimeKit.
// PST/OST containers: no served package reads them, so the engine fails on them as on a file it cannot open.
// This file: the engine objects (Library, Broker2), the enums and constants of the type library.
using System;
using System.IO;
using System.Text;

namespace MVCOM
{
    /// <summary>Base of the engine's objects (MVCOM.Loader hands objects out through it).</summary>
    public interface IUnknown { }

    public interface Library : IUnknown
    {
        void SetLicenseInfo(string login, string serial);
        string DateFormat { get; set; }
        string TimeFormat { get; set; }
        bool UseMAPIIfPossible { get; set; }
    }

    /// <summary>Keeps the settings it is given; the managed engine has no licence of its own and never uses MAPI.</summary>
    public class LibraryClass : Library
    {
        public string Login, Serial;
        public void SetLicenseInfo(string login, string serial) { Login = login; Serial = serial; }
        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }
        public bool UseMAPIIfPossible { get; set; }
    }

    public interface Broker : IUnknown { }

    public interface Broker2 : IUnknown
    {
        bool IgnoreExtension { get; set; }
        MailContainer ReadContainer(string path);
        int GetResult();
        MailItem ReadHeaderAsItem(string path);
        MailItem ReadItem(string path);
    }

    /// <summary>
    /// Opens mail files. GetResult tells how the last call ended: Constants.ResultOk, ResultFailed,
    /// or ResultAccessDenied (then the call returned null). A file the engine cannot read throws IOException.
    /// </summary>
    public class Broker2Class : Broker2
    {
        int _result;

        /// <summary>True: the content decides the format; false: a known extension does, the content otherwise.</summary>
        public bool IgnoreExtension { get; set; }

        public int GetResult() { return _result; }

        public MailContainer ReadContainer(string path)
        {
            return Open(path, (fmt, data) =>
            {
                if (fmt != FileType.ftMBOX)
                    throw Unreadable(path, fmt == FileType.ftPST ? "PST/OST containers are not supported" : "the file is not a mail container");
                return new MailContainer(path);
            });
        }

        public MailItem ReadHeaderAsItem(string path) { return ReadItem(path); }

        public MailItem ReadItem(string path)
        {
            return Open(path, (fmt, data) =>
            {
                switch (fmt)
                {
                    case FileType.ftPST: throw Unreadable(path, "PST/OST containers are not supported");
                    case FileType.ftMBOX: throw Unreadable(path, "the file is a mail container");
                    default: return MailItem.FromBytes(data(), fmt, path);
                }
            });
        }

        T Open<T>(string path, Func<FileType, Func<byte[]>, T> read) where T : class
        {
            _result = Constants.ResultFailed;
            byte[] head = new byte[8];
            int n;
            try
            {
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    n = fs.Read(head, 0, head.Length);
            }
            catch (UnauthorizedAccessException)
            {
                _result = Constants.ResultAccessDenied;
                return null;
            }
            FileType fmt = DetectFormat(path, head, n);
            T result;
            try
            {
                result = read(fmt, () => File.ReadAllBytes(path));
            }
            catch (IOException) { throw; }
            catch (Exception e)
            {
                throw Unreadable(path, e.Message, e);
            }
            _result = Constants.ResultOk;
            return result;
        }

        FileType DetectFormat(string path, byte[] head, int n)
        {
            if (!IgnoreExtension)
            {
                switch (Path.GetExtension(path).TrimStart('.').ToUpperInvariant())
                {
                    case "PST": case "OST": return FileType.ftPST;
                    case "MSG": return FileType.ftMSG;
                    case "EML": case "MHT": case "MHTML": return FileType.ftEML;
                    case "MBOX": case "MBO": return FileType.ftMBOX;
                    case "DAT": case "TNEF": return FileType.ftTNEF;
                }
            }
            if (n >= 4 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0) return FileType.ftMSG;
            if (n >= 4 && head[0] == 0x78 && head[1] == 0x9F && head[2] == 0x3E && head[3] == 0x22) return FileType.ftTNEF;
            string text = Encoding.ASCII.GetString(head, 0, n);
            if (text.StartsWith("!BDN")) return FileType.ftPST;
            if (text.StartsWith("From ")) return FileType.ftMBOX;
            return FileType.ftEML;
        }

        internal static IOException Unreadable(string path, string why, Exception inner = null)
        {
            return new IOException("Unable to read mail file \"" + path + "\": " + why, inner);
        }
    }

    public static class Constants
    {
        /// <summary>Class id the viewer control (AxMVCOM) is created with.</summary>
        public const string MessageViewerCtlID = "77aa5070-7ff3-429a-80ee-526f1606bc58";
        public const int ResultOk = 0, ResultFailed = 1, ResultAccessDenied = 2;
    }

    /// <summary>
    /// Releases the engine's objects. They are managed now and hold no native reference, so only a
    /// real COM object (a viewer created by the COM runtime) is released.
    /// </summary>
    public static class ComObjects
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }

    /// <summary>MailItem.FileType: 0 PST item, 1 MSG, 2 EML/MHT, 3 TNEF (winmail.dat), 4 MBOX item.</summary>
    public enum FileType { ftPST = 0, ftMSG = 1, ftEML = 2, ftTNEF = 3, ftMBOX = 4 }

    public enum BodyType
    {
        mbtPlainText = 0, bodyTypeText = 0,
        bodyTypeRTF = 1,
        mbtHTML = 2, bodyTypeHTML = 2
    }

    /// <summary>AttachmentItem.Type: 1 a file, 2 embedded in the body (inline), 3 a message, 4 an OLE object.</summary>
    public enum AttachmentType { atData = 1, atEmbedded = 2, atMessage = 3, atOLE = 4 }

    /// <summary>MAPI property tags the engine names (a property's Name is its tag's name here).</summary>
    public enum PropTags
    {
        PR_MESSAGE_CLASS_W = 0x001A001F,
        PR_SUBJECT_W = 0x0037001F,
        PR_CLIENT_SUBMIT_TIME = 0x00390040,
        PR_SENT_REPRESENTING_NAME_W = 0x0042001F,
        PR_SENT_REPRESENTING_ADDRTYPE_W = 0x0064001F,
        PR_SENT_REPRESENTING_EMAIL_ADDRESS_W = 0x0065001F,
        PidTagTransportMessageHeaders = 0x007D001F,
        PR_SENDER_NAME_W = 0x0C1A001F,
        PR_SENDER_ADDRTYPE_W = 0x0C1E001F,
        PR_SENDER_EMAIL_ADDRESS_W = 0x0C1F001F,
        PR_DISPLAY_BCC_W = 0x0E02001F,
        PR_DISPLAY_CC_W = 0x0E03001F,
        PR_DISPLAY_TO_W = 0x0E04001F,
        PR_MESSAGE_DELIVERY_TIME = 0x0E060040,
        PR_MESSAGE_SIZE = 0x0E080003,
        PR_INTERNET_MESSAGE_ID_W = 0x1035001F,
        // The same properties as 8-bit strings; a lookup matches a property by its id, whatever its type.
        PT_SENT_REPRESENTING_NAME = 0x0042001E,
        PT_SENT_REPRESENTING_ADDRTYPE = 0x0064001E,
        PT_SENT_REPRESENTING_EMAIL_ADDRESS = 0x0065001E,
        PT_SENDER_NAME = 0x0C1A001E,
        PT_SENDER_ADDRTYPE = 0x0C1E001E,
        PT_SENDER_EMAIL_ADDRESS = 0x0C1F001E,
        PT_DISPLAY_BCC = 0x0E02001E,
        PT_DISPLAY_CC = 0x0E03001E,
        PT_DISPLAY_TO = 0x0E04001E,
    }
}
