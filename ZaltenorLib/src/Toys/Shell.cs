/*
 * Wraps a few Windows shell services: starting a file through its file association or the Open
 * With dialog, getting the icon the shell shows for a path or a file type, and reading and writing
 * .lnk shortcut files byte by byte. Each public icon method reaches one private query that turns a
 * path that does not exist into a lookup by file type and copies the returned handle before
 * releasing it. ShortcutInfo carries the three shortcut fields into a ShortcutFile.
 * ShortcutFile.Open parses an existing link, while Create followed by Save writes a new one to the
 * same path.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zaltenor.Toys
{
    /// <summary>Starts files through the shell, as a double click in Explorer does.</summary>
    public static class ShellExecute
    {
        // The types Windows runs rather than opens (its PATHEXT list and the other program types).
        private static readonly string[] execExtensions =
        {
            ".exe", ".com", ".bat", ".cmd", ".pif", ".scr", ".msi", ".msc", ".vbs", ".vbe", ".js", ".jse", ".wsf", ".wsh"
        };

        /// <summary>
        /// Only the extension is compared, lowercased, so "Setup.EXE" matches, while "setup" (no
        /// extension), "a.exe.txt" and a null name do not.
        /// </summary>
        public static bool IsExecFileName(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            return Array.IndexOf(execExtensions, ext) >= 0;
        }

        /// <summary>Throws Win32Exception (1155 when no program is associated) when the shell cannot open it.</summary>
        public static void Open(string fileName, string arguments = null)
        {
            // With UseShellExecute the file need not be a program, because a document opens in the
            // program associated with its type. A null argument string is sent as an empty one.
            Process.Start(new ProcessStartInfo(fileName, arguments ?? string.Empty) { UseShellExecute = true });
        }

        /// <summary>Shows the system's "Open with" dialog for the file.</summary>
        public static void OpenWith(string fileName)
        {
            // The file name is appended as it stands, without quotes, after the entry point name.
            Process.Start("rundll32.exe", "shell32.dll,OpenAs_RunDLL " + fileName);
        }
    }

    public enum ShellIconIndex
    {
        SIID_FOLDEROPEN,
        syFavorites
    }

    /// <summary>
    /// Icons the shell shows for a file, a file type (".ext") or a folder. Where the shell is not
    /// at hand (Mono) the system's application icon stands in.
    /// </summary>
    public static class ExtractIcons
    {
        /// <summary>
        /// Flag values for SHGetFileInfo. The large-icon flag is zero, so choosing large only means
        /// leaving out the small-icon bit.
        /// </summary>
        private const uint SHGFI_ICON = 0x100, SHGFI_LARGEICON = 0x0, SHGFI_SMALLICON = 0x1, SHGFI_OPENICON = 0x2, SHGFI_USEFILEATTRIBUTES = 0x10;
        /// <summary>
        /// These attributes only matter when SHGFI_USEFILEATTRIBUTES is set, because otherwise the
        /// shell reads the real item.
        /// </summary>
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;

        /// <summary>
        /// A sequential Unicode layout with fixed 260- and 80-character buffers, so Marshal.SizeOf
        /// gives the size that SHGetFileInfo expects in cbFileInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Never returns null: when the query fails, it returns a clone of the application icon, so
        /// the caller can dispose the result without touching the shared system icon.
        /// </summary>
        public static Icon GetAssociated(string path, bool large, bool open)
        {
            return Query(path, large, open) ?? (Icon)SystemIcons.Application.Clone();
        }

        /// <summary>
        /// The temp folder serves as any folder to get the small open-folder icon. Every other enum
        /// value asks for the Favorites folder's small closed icon.
        /// </summary>
        public static Icon GetShellIcon(ShellIconIndex index)
        {
            return index == ShellIconIndex.SIID_FOLDEROPEN
                ? GetAssociated(Path.GetTempPath(), false, true)
                : GetAssociated(Environment.GetFolderPath(Environment.SpecialFolder.Favorites), false, false);
        }

        /// <summary>Writes the type's small icon as PNG, or the fallback image when the shell has none.</summary>
        public static void Save(string ext, string pngPath, Bitmap fallback)
        {
            // Calls Query directly instead of GetAssociated, so a type without a shell icon gives
            // the fallback bitmap rather than the application icon. Either way a new bitmap is
            // saved and then disposed.
            Icon icon = Query(ext, false, false);
            using (Bitmap image = icon == null ? new Bitmap(fallback) : icon.ToBitmap())
                image.Save(pngPath, ImageFormat.Png);
        }

        private static Icon Query(string path, bool large, bool open)
        {
            // For example, large false and open true give 0x100 | 0x1 | 0x2 = 0x103.
            uint flags = SHGFI_ICON | (large ? SHGFI_LARGEICON : SHGFI_SMALLICON) | (open ? SHGFI_OPENICON : 0);
            uint attributes = 0;
            // A type or a path that is not there is asked by its attributes, as a file of that type.
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                // With this flag the shell does not read the disk and answers as if the file
                // existed with these attributes. As a result, ".pdf" and a deleted "a.pdf" both
                // get the icon of their type.
                flags |= SHGFI_USEFILEATTRIBUTES;
                attributes = FILE_ATTRIBUTE_NORMAL;
            }
            else if (Directory.Exists(path))
                attributes = FILE_ATTRIBUTE_DIRECTORY;
            SHFILEINFO info = new SHFILEINFO();
            try
            {
                // A zero return or a zero handle means no icon. The catches cover runtimes where
                // shell32 cannot be loaded or lacks the entry point, and in both cases the callers
                // fall back.
                if (SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf(info), flags) == IntPtr.Zero || info.hIcon == IntPtr.Zero)
                    return null;
            }
            catch (DllNotFoundException)
            {
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                return null;
            }
            // Icon.FromHandle does not own the handle, so the icon is cloned into one that owns
            // its own copy before the shell's handle is destroyed. The returned icon would
            // otherwise point at a freed handle.
            Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
    }

    /// <summary>What a shortcut points at, to be written into a ShortcutFile.</summary>
    public class ShortcutInfo
    {
        public string TargetPath { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Copies nulls too, so an unset property clears the file's value. Nothing reaches the disk
        /// until the file's Save is called.
        /// </summary>
        public void CopyTo(ShortcutFile file)
        {
            file.TargetPath = TargetPath;
            file.Arguments = Arguments;
            file.WorkingDirectory = WorkingDirectory;
        }
    }

    /// <summary>
    /// A Windows shortcut (.lnk, the Shell Link format): target, arguments and working folder.
    /// It reads the target from the link's LinkInfo (local or network path) or relative path, and
    /// writes the target as a LinkInfo local path.
    /// </summary>
    public class ShortcutFile
    {
        /// <summary>
        /// The Shell Link class identifier, stored at offset 4 of every .lnk header. Open rejects a
        /// file that carries a different one.
        /// </summary>
        private static readonly Guid linkClsid = new Guid("00021401-0000-0000-C000-000000000046");
        /// <summary>
        /// LinkFlags bits, read from offset 0x14 of the header. The string sections that these bits
        /// announce follow in the file in this bit order.
        /// </summary>
        private const int HasIdList = 0x1, HasLinkInfo = 0x2, HasName = 0x4, HasRelativePath = 0x8, HasWorkingDir = 0x10, HasArguments = 0x20, IsUnicode = 0x80;

        /// <summary>
        /// The file that Save writes. Open also resolves a relative target against this file's
        /// folder.
        /// </summary>
        private readonly string path;

        private ShortcutFile(string path)
        {
            this.path = path;
        }

        public string TargetPath { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        /// <summary>A new, empty shortcut; Save writes it.</summary>
        public static ShortcutFile Create(string path)
        {
            return new ShortcutFile(path);
        }

        public static ShortcutFile Open(string path)
        {
            ShortcutFile link = new ShortcutFile(path);
            byte[] data = File.ReadAllBytes(path);
            // The header size field must be 0x4C and the identifier must match. A shorter or
            // foreign file throws InvalidDataException, with the path as its message.
            if (data.Length < 0x4C || BitConverter.ToInt32(data, 0) != 0x4C || new Guid(Slice(data, 4, 16)) != linkClsid)
                throw new InvalidDataException(path);
            int flags = BitConverter.ToInt32(data, 0x14);
            int pos = 0x4C;
            // The ID list is a 2-byte size followed by that many bytes, so it is skipped whole.
            // For example, a size of 0x20 moves pos from 0x4C to 0x6E.
            if ((flags & HasIdList) != 0)
                pos += 2 + BitConverter.ToUInt16(data, pos);
            if ((flags & HasLinkInfo) != 0)
            {
                link.TargetPath = ReadLinkInfo(data, pos);
                // LinkInfo starts with its own total size, so adding that size lands on the next
                // section.
                pos += BitConverter.ToInt32(data, pos);
            }
            bool unicode = (flags & IsUnicode) != 0;
            string relative = null;
            // The array order must match the section order in the file, since each section is
            // found only by stepping past the one before it.
            foreach (int item in new[] { HasName, HasRelativePath, HasWorkingDir, HasArguments })
            {
                if ((flags & item) == 0)
                    continue;
                // Counts are in characters, not bytes. A Unicode count of 5 covers 10 bytes, and
                // with the 2-byte count itself pos advances by 12.
                int count = BitConverter.ToUInt16(data, pos);
                int size = unicode ? count * 2 : count;
                string text = unicode ? System.Text.Encoding.Unicode.GetString(data, pos + 2, size) : System.Text.Encoding.Default.GetString(data, pos + 2, size);
                pos += 2 + size;
                if (item == HasRelativePath)
                    relative = text;
                else if (item == HasWorkingDir)
                    link.WorkingDirectory = text;
                else if (item == HasArguments)
                    link.Arguments = text;
            }
            // The relative path is used only when LinkInfo gave no target. It is resolved against
            // the folder that holds the .lnk, so "..\bin\app.exe" beside a link in X\Links becomes
            // X\bin\app.exe.
            if (string.IsNullOrEmpty(link.TargetPath) && !string.IsNullOrEmpty(relative))
                link.TargetPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), relative));
            return link;
        }

        public void Save()
        {
            // Always writes a LinkInfo and Unicode strings. The working folder and argument bits
            // are set only for non-empty values, which matches WriteString writing nothing for
            // empty ones.
            int flags = HasLinkInfo | IsUnicode
                        | (string.IsNullOrEmpty(WorkingDirectory) ? 0 : HasWorkingDir)
                        | (string.IsNullOrEmpty(Arguments) ? 0 : HasArguments);
            // File.Create replaces an existing file at the path.
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(0x4C);
                w.Write(linkClsid.ToByteArray());
                w.Write(flags);
                // File attributes: 0x10 (directory) when the target is an existing folder,
                // otherwise 0x80 (normal).
                w.Write(Directory.Exists(TargetPath) ? 0x10 : 0x80);
                // Zeroed creation, access and write times (three 8-byte values), then the file
                // size and the icon index (4 bytes each).
                w.Write(new byte[3 * 8 + 4 + 4]);
                w.Write(1); // SW_SHOWNORMAL
                // A zero hot key and three reserved fields close the header at 0x4C bytes.
                w.Write(new byte[2 + 2 + 4 + 4]);

                // LinkInfo: header with Unicode offsets, an empty VolumeID, the path in ANSI and in
                // Unicode, and empty path suffixes.
                byte[] ansi = System.Text.Encoding.Default.GetBytes((TargetPath ?? string.Empty) + "\0");
                byte[] wide = System.Text.Encoding.Unicode.GetBytes((TargetPath ?? string.Empty) + "\0");
                const int header = 0x24, volume = 0x11;
                // For a 6-character target, ansi is 7 bytes and wide is 14. That gives ansiAt
                // 0x35, suffixAt 0x3C, wideAt 0x3D and wideSuffixAt 0x4B, so the LinkInfo size is
                // 0x4D.
                int ansiAt = header + volume, suffixAt = ansiAt + ansi.Length, wideAt = suffixAt + 1, wideSuffixAt = wideAt + wide.Length;
                w.Write(wideSuffixAt + 2);
                w.Write(header);
                w.Write(1); // VolumeIDAndLocalBasePath
                // The VolumeID sits right after the 0x24-byte header.
                w.Write(header);
                w.Write(ansiAt);
                w.Write(0);
                w.Write(suffixAt);
                w.Write(wideAt);
                w.Write(wideSuffixAt);
                // The VolumeID holds its size 0x11, the drive type, a zero serial number and a
                // label offset of 0x10. That offset points at the single zero byte written next,
                // an empty label.
                w.Write(volume);
                w.Write(3); // DRIVE_FIXED
                w.Write(0);
                w.Write(0x10);
                w.Write((byte)0);
                w.Write(ansi);
                w.Write((byte)0);
                w.Write(wide);
                w.Write((short)0);

                // Only these two strings are written, in the order Open reads them, which matches
                // the flags set above.
                WriteString(w, WorkingDirectory);
                WriteString(w, Arguments);
                w.Write(0); // TerminalBlock
            }
        }

        /// <summary>
        /// Writes a 2-byte character count and then UTF-16 text without a terminator, the form Open
        /// reads back. The cast keeps only the low 16 bits of the length.
        /// </summary>
        private static void WriteString(BinaryWriter w, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            w.Write((ushort)text.Length);
            w.Write(System.Text.Encoding.Unicode.GetBytes(text));
        }

        /// <summary>
        /// All offsets are relative to the start of LinkInfo. A local path (flag 1) uses the
        /// Unicode base path and suffix when the header is at least 0x24 bytes and gives one;
        /// otherwise it uses the ANSI base path plus the ANSI suffix. A network path (flag 2) joins
        /// share and suffix with a backslash. Anything else gives null.
        /// </summary>
        private static string ReadLinkInfo(byte[] data, int at)
        {
            int header = BitConverter.ToInt32(data, at + 4);
            int flags = BitConverter.ToInt32(data, at + 8);
            string suffix = ReadAnsi(data, at + BitConverter.ToInt32(data, at + 0x18));
            if ((flags & 1) != 0)
            {
                if (header >= 0x24 && BitConverter.ToInt32(data, at + 0x1C) != 0)
                    return ReadWide(data, at + BitConverter.ToInt32(data, at + 0x1C)) + ReadWide(data, at + BitConverter.ToInt32(data, at + 0x20));
                return ReadAnsi(data, at + BitConverter.ToInt32(data, at + 0x10)) + suffix;
            }
            if ((flags & 2) != 0)
            {
                // The net name offset is at byte 8 of the network link structure, and it is
                // relative to that structure.
                int network = at + BitConverter.ToInt32(data, at + 0x14);
                string share = ReadAnsi(data, network + BitConverter.ToInt32(data, network + 8));
                return string.IsNullOrEmpty(suffix) ? share : share + "\\" + suffix;
            }
            return null;
        }

        private static string ReadAnsi(byte[] data, int at)
        {
            // Reads up to the next zero byte. If there is none, IndexOf gives -1 and GetString
            // throws.
            int end = Array.IndexOf(data, (byte)0, at);
            return System.Text.Encoding.Default.GetString(data, at, end - at);
        }

        private static string ReadWide(byte[] data, int at)
        {
            int end = at;
            // Steps two bytes at a time to the 16-bit zero terminator, so it stays on character
            // boundaries. If no terminator exists, it runs off the array and throws.
            while (data[end] != 0 || data[end + 1] != 0)
                end += 2;
            return System.Text.Encoding.Unicode.GetString(data, at, end - at);
        }

        /// <summary>
        /// Copies exactly count bytes, so the Guid constructor gets the 16 it needs.
        /// </summary>
        private static byte[] Slice(byte[] data, int at, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(data, at, part, 0, count);
            return part;
        }
    }
}
