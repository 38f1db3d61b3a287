using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Zaltenor.Toys
{
    /// <summary>
    /// The program's folders, where Windows keeps them for a program, and the rules for names
    /// that a Windows file system accepts.
    /// </summary>
    public class Folders
    {
        // The characters Windows refuses in a file or folder name (control characters aside).
        private static readonly char[] invalidNameChars = "\\/:*?\"<>|".ToCharArray();

        internal static string ProductPath
        {
            get { return Path.Combine(Application.CompanyName, Application.ProductName); }
        }

        internal static string ProductKey
        {
            get { return @"Software\" + Application.CompanyName + @"\" + Application.ProductName; }
        }

        public static string ApplicationFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The user's data folder (Application Data\company\product); made when missing.</summary>
        public static string DataFolder
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductPath);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The data folder shared by all users, where setup puts its files.</summary>
        public static string CommonDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProductPath); }
        }

        public static bool IsThisDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// The path itself when nothing is there yet; otherwise the first free "name (n).ext",
        /// counting from 1.
        /// </summary>
        public static string GetUniquePathWithIndex(string path)
        {
            string folder = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            string result = path;
            for (int i = 1; File.Exists(result) || Directory.Exists(result); i++)
                result = Path.Combine(folder, name + " (" + i + ")" + ext);
            return result;
        }

        /// <summary>The path with every character the ANSI code page cannot hold made "_".</summary>
        public string GetEncodingSafePath(string path)
        {
            Encoding ansi = Encoding.Default;
            StringBuilder safe = new StringBuilder(path.Length);
            foreach (char c in path)
            {
                string s = c.ToString();
                safe.Append(ansi.GetString(ansi.GetBytes(s)) == s ? c : '_');
            }
            return safe.ToString();
        }

        /// <summary>A name Windows accepts: each refused character becomes "_".</summary>
        public string NormalizeFileName(string name)
        {
            StringBuilder result = new StringBuilder(name.Length);
            foreach (char c in name)
                result.Append(c < ' ' || Array.IndexOf(invalidNameChars, c) >= 0 ? '_' : c);
            return result.ToString();
        }

        /// <summary>Normalizes every folder and file name of the path; the root stays as it is.</summary>
        public string NormalizePath(string path)
        {
            string root = Path.GetPathRoot(path);
            string[] parts = path.Substring(root.Length).Split('\\', '/');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = NormalizeFileName(parts[i]);
            return root + string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }

        /// <summary>
        /// Shortens the file's name, keeping its extension, until the path with reserve more
        /// characters fits in maxLength. One character of the name is always kept.
        /// </summary>
        public string TruncateFileName(string path, int reserve, int maxLength)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            return Cut(path, name, Path.GetExtension(path), reserve, maxLength);
        }

        /// <summary>As TruncateFileName, for the last folder of the path, which has no extension.</summary>
        public string TruncateDirName(string path, int reserve, int maxLength)
        {
            return Cut(path, Path.GetFileName(path), string.Empty, reserve, maxLength);
        }

        private static string Cut(string path, string name, string ext, int reserve, int maxLength)
        {
            int excess = Math.Min(path.Length + reserve - maxLength, name.Length - 1);
            if (excess <= 0)
                return path;
            return Path.Combine(Path.GetDirectoryName(path), name.Substring(0, name.Length - excess) + ext);
        }
    }

    /// <summary>Folders for temporary files, removed by CleanUp.</summary>
    public static class TempFolder
    {
        private static readonly List<string> created = new List<string>();

        public static string CreateFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Application.ProductName, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            lock (created)
                created.Add(path);
            return path;
        }

        /// <summary>Removes every folder CreateFolder made.</summary>
        public static void CleanUp()
        {
            string[] paths;
            lock (created)
                paths = created.ToArray();
            foreach (string path in paths)
                CleanUp(path);
        }

        /// <summary>A file still open elsewhere keeps its folder; the next CleanUp tries again.</summary>
        public static void CleanUp(string path)
        {
            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                lock (created)
                    created.Remove(path);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// Holds a named system lock while it lives, so only one copy of the program at a time reads
    /// or writes the shared settings and layout files.
    /// </summary>
    public sealed class GlobalLocker : IDisposable
    {
        private readonly Mutex mutex = new Mutex(false, "Zaltenor.Toys.GlobalLocker." + Application.ProductName.Replace('\\', '_'));

        public GlobalLocker()
        {
            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // The copy that held the lock has ended; the lock is now this one's.
            }
        }

        public void Dispose()
        {
            mutex.ReleaseMutex();
            mutex.Dispose();
        }
    }
}
