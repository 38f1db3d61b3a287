/*
 * Holds a location inside a mail container file (file path, folder within it, and whether to walk
 * subfolders) and converts it to and from one string of the form file::folder|T or |F. The
 * constructors all go through Assign, which turns an empty folder into the root folder. MakeString
 * and Parse are the two halves of that string format, while CombinePath and GetLastFolder work on
 * backslash-separated folder paths.
 */
using System;

namespace Zaltenor.Toys
{
    public class MailContainerPath
    {
        public string FilePath;
        public string Folder;
        public bool Recursively;

        public MailContainerPath()
        {
            Assign(string.Empty, string.Empty, false);
        }

        public MailContainerPath(string file)
        {
            Assign(file, "\\", false);
        }

        public MailContainerPath(string file, string folder)
        {
            Assign(file, folder, false);
        }
        
        public MailContainerPath(string file, string folder, bool recursively)
        {
            Assign(file, folder, recursively);
        }

        public void Assign(string file, string folder, bool recursively)
        {
            FilePath = file;
            Folder = string.IsNullOrEmpty(folder) ? "\\" : folder;
            Recursively = recursively;
        }

        public override string ToString()
        {
            return MakeString(FilePath, Folder, Recursively);
        }

        public static string MakeString(string file, string folder, bool recursively)
        {
            string path = file;
            // Example: file a.pst, folder \Inbox, recursive gives a.pst::\Inbox|T; an empty folder
            // is written as ::\.
            if (string.IsNullOrEmpty(folder)) path += "::\\";
            else path += "::" + folder;

            path += "|" + (recursively ? "T" : "F");
            return path;
        }

        public static MailContainerPath Parse(string path)
        {
            int pos1 = path.IndexOf("::");
            // No separator, or one at the very start that would leave an empty file path, returns
            // null.
            if (pos1 <= 0) return null;

            MailContainerPath info = new MailContainerPath();
            info.FilePath = path.Substring(0, pos1);

            int pos2 = path.IndexOf("|", pos1);
            // The flag counts only when a character follows the bar; for a.pst::\Inbox|T the
            // folder is \Inbox and Recursively is true.
            if (pos2 > 0 && pos2 < path.Length - 1)
            {
                pos1 += 2;
                info.Recursively = (path[pos2 + 1] == 'T');
                info.Folder = path.Substring(pos1, pos2 - pos1);
            }
            else
            {
                // Without a usable flag, Recursively stays false and Folder takes the rest of the
                // string from the separator on.
                info.Folder = path.Substring(pos1);
            }

            return info;
        }

        public static bool TryParse(string path, out MailContainerPath out_path)
        {
            out_path = Parse(path);
            return (null != out_path);
        }

        public static string CombinePath(string path1, string path2)
        {
            string path = path1;
            // Exactly one backslash joins the parts: a\ with \b, and a with b, both give a\b.
            if (path.EndsWith("\\"))
            {
                if (path2.StartsWith("\\"))
                {
                    path += path2.Substring(1);
                }
                else
                {
                    path += path2;
                }
            }
            else
            {
                if (path2.StartsWith("\\"))
                {
                    path += path2;
                }
                else
                {
                    path = path + "\\" + path2;
                }
            }

            return path;
        }

        public static string GetLastFolder(string path)
        {
            string folder;
            // For \Inbox\Sub this returns Sub; a path without backslashes comes back whole, and a
            // trailing backslash gives an empty string.
            int folderPos = path.LastIndexOf('\\');
            if (folderPos >= 0)
            {
                folder = path.Substring(folderPos + 1);
            }
            else
            {
                folder = path;
            }

            return folder;
        }
    }
}
