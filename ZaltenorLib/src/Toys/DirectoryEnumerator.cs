using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltenor.Toys
{
    /// <summary>Walks one folder, handing each file and each subfolder to its handler.</summary>
    public static class DirHelper
    {
        /// <summary>What the walk knows of an entry; the reserved field is the caller's to use.</summary>
        public struct WIN32_FIND_DATAW
        {
            /// <summary>The short 8.3 name; empty where the file system keeps none.</summary>
            public string cAlternateFileName;
            public int dwReserved0;
        }

        /// <summary>A false result ends the walk.</summary>
        public delegate bool FileHandler(string path, WIN32_FIND_DATAW data);

        /// <summary>A false result ends the walk; to go deeper the handler scans the folder itself.</summary>
        public delegate bool DirHandler(string path, WIN32_FIND_DATAW data);

        /// <summary>A folder that cannot be read is passed over, as the system's folder search does.</summary>
        public static void ScanDir(string path, FileHandler fileHandler, DirHandler dirHandler)
        {
            try
            {
                foreach (FileSystemInfo entry in new DirectoryInfo(path).EnumerateFileSystemInfos())
                {
                    WIN32_FIND_DATAW data = new WIN32_FIND_DATAW { cAlternateFileName = string.Empty };
                    bool go = (entry.Attributes & FileAttributes.Directory) != 0
                        ? dirHandler(entry.FullName, data)
                        : fileHandler(entry.FullName, data);
                    if (!go)
                        return;
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    public class DirectoryEnumerateEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Lists the files under RootFolder (and its subfolders when FoldersWithSubfolders is set).
    /// EnumetareStep is raised for each file found and can stop the walk; a folder that cannot be
    /// read raises ExceptionHappened and the walk goes on.
    /// </summary>
    public class DirectoryEnumerator
    {
        private List<string> files = new List<string>();

        public event EventHandler<DirectoryEnumerateEventArgs> EnumetareStep;
        public event EventHandler<ExceptionEventArgs> ExceptionHappened;

        public string RootFolder { get; set; }

        public bool FoldersWithSubfolders { get; set; }

        /// <summary>The files found by the last Enumerate, as far as it went.</summary>
        public IEnumerable<string> Files
        {
            get { return files; }
        }

        public void Enumerate()
        {
            files = new List<string>();
            Scan(RootFolder);
        }

        private bool Scan(string folder)
        {
            string[] found, folders;
            try
            {
                found = Directory.GetFiles(folder);
                folders = FoldersWithSubfolders ? Directory.GetDirectories(folder) : new string[0];
            }
            catch (Exception ex)
            {
                if (ExceptionHappened != null)
                    ExceptionHappened(this, new ExceptionEventArgs(ex));
                return true;
            }
            foreach (string file in found)
            {
                files.Add(file);
                DirectoryEnumerateEventArgs step = new DirectoryEnumerateEventArgs();
                if (EnumetareStep != null)
                    EnumetareStep(this, step);
                if (step.Cancel)
                    return false;
            }
            foreach (string sub in folders)
                if (!Scan(sub))
                    return false;
            return true;
        }
    }
}
