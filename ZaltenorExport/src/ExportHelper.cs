using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Zaltenor.Toys;

namespace Zaltenor.Export
{
    /// <summary>Names in the file system, attachment filters "Name(pattern)" and zip archives.</summary>
    public class ExportHelper
    {
        public enum TargetType { File, Folder }

        private static bool Exists(string path, TargetType type)
        {
            return type == TargetType.File ? File.Exists(path) : Directory.Exists(path);
        }

        /// <summary>
        /// A free name in dir: file itself while it is free (unless alwaysAddSuffix), else with a
        /// number formatted by suffixFormat ("_0000" gives "a_0001.msg"); with altExt, the name
        /// with that extension must be free too.
        /// </summary>
        public string AddSuffixToFilename(string dir, string file, string suffixFormat, string altExt, bool alwaysAddSuffix, TargetType type = TargetType.File)
        {
            string name = Path.GetFileNameWithoutExtension(file), ext = Path.GetExtension(file);
            string candidate = file;
            for (int i = 1; alwaysAddSuffix || Exists(Path.Combine(dir, candidate), type) || (altExt != null && File.Exists(Path.Combine(dir, Path.ChangeExtension(candidate, altExt)))); i++)
            {
                candidate = name + i.ToString(suffixFormat) + ext;
                alwaysAddSuffix = false;
            }
            return candidate;
        }

        /// <summary>
        /// The path with characters a file name may not hold replaced by '_'; unless existing may
        /// be used, a taken name gets a numbered suffix.
        /// </summary>
        public string CheckFileSystemObject(string path, bool useExisting, TargetType type)
        {
            return CheckFileSystemObject(Path.GetDirectoryName(path), Path.GetFileName(path), useExisting, type);
        }

        public string CheckFileSystemObject(string dir, string name, bool useExisting, TargetType type)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            if (!useExisting)
                name = AddSuffixToFilename(dir, name, "_0000", null, false, type);
            return Path.Combine(dir, name);
        }

        public FileData CreateFileInfoFromName(string path, string sourceFileName)
        {
            return new FileData { name = path, size = new FileInfo(path).Length, sourceFileName = sourceFileName };
        }

        /// <summary>"Images(*.jpg;*.png)" gives "Images"; no filter gives "".</summary>
        public string GetAttachmentFilterName(string filter)
        {
            if (String.IsNullOrEmpty(filter))
                return String.Empty;
            int i = filter.IndexOf('(');
            return i < 0 ? filter : filter.Substring(0, i);
        }

        /// <summary>"Images(*.jpg;*.png)" gives "*.jpg;*.png"; no filter takes every file ("*.*").</summary>
        public string GetAttachmentFilterValue(string filter)
        {
            if (String.IsNullOrEmpty(filter))
                return "*.*";
            int i = filter.IndexOf('('), j = filter.LastIndexOf(')');
            return i < 0 || j < i ? filter : filter.Substring(i + 1, j - i - 1);
        }

        public string[] ExtractExtensionFilterAr(string filter)
        {
            List<string> list = new List<string>();
            foreach (string s in filter.Split(';', ','))
                if (s.Trim().Length > 0)
                    list.Add(s.Trim());
            return list.ToArray();
        }

        /// <summary>
        /// Zips the entries (relative to baseDir; "sub\*.*" takes the folder's files) into zipName at
        /// the profile's ZipLevel and ZipPasswd, then deletes what was zipped.
        /// </summary>
        public void ZipTarget(ExportProfile profile, string zipName, string baseDir, string[] entries)
        {
            Zip(zipName, baseDir, entries, profile.ZipProperties.GetPropertyValue("ZipLevel"), profile.ZipProperties.GetPropertyValue("ZipPasswd"), true);
        }

        internal void Zip(string zipName, string baseDir, string[] entries, string level, string password, bool deleteZipped)
        {
            List<string> files = new List<string>(), folders = new List<string>();
            foreach (string e in entries)
            {
                string entry = e.Replace('\\', Path.DirectorySeparatorChar);
                string pattern = Path.GetFileName(entry);
                if (pattern.IndexOf('*') < 0 && pattern.IndexOf('?') < 0)
                {
                    files.Add(Path.Combine(baseDir, entry));
                    continue;
                }
                string dir = Path.Combine(baseDir, Path.GetDirectoryName(entry));
                files.AddRange(Directory.GetFiles(dir, pattern, SearchOption.AllDirectories));
                if (dir.Length > baseDir.Length)
                    folders.Add(dir);
            }
            int index = Array.IndexOf(new[] { "None", "Low", "Medium", "High" }, level);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipName)))
            {
                zip.SetLevel(index < 0 ? 6 : index * 3);
                if (!String.IsNullOrEmpty(password))
                    zip.Password = password;
                foreach (string file in files)
                {
                    string name = Path.GetFullPath(file).Substring(Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar).Length + 1);
                    zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(name)) { DateTime = File.GetLastWriteTime(file) });
                    using (FileStream fs = File.OpenRead(file))
                        fs.CopyTo(zip);
                    zip.CloseEntry();
                }
            }
            if (!deleteZipped)
                return;
            try
            {
                foreach (string file in files)
                    File.Delete(file);
                foreach (string dir in folders)
                    Directory.Delete(dir, true);
            }
            catch (Exception ex)
            {
                throw new ExportItemException(Localizer.Folder_ErrorDeleteFilesAfterZip, ex);
            }
        }
    }
}
