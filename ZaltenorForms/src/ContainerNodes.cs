namespace Zaltenor.Forms
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using DevExpress.XtraTreeList.Nodes;
    using Zaltenor.Mail;
    using Zaltenor.Toys;

    /// <summary>
    /// Builds tree nodes for mail containers (PST, OST, MBOX files) and the folders inside them.
    /// </summary>
    internal static class ContainerNodes
    {
        /// <summary>
        /// A file path gives that file; a folder gives the containers inside it, sorted by name
        /// across the three types. Paths shorter than two characters or starting with ':' are
        /// not scanned, and an unreadable folder gives nothing.
        /// </summary>
        internal static List<PstFileItem> List(string path)
        {
            List<string> files = new List<string>();
            if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.Directory) != FileAttributes.Directory)
            {
                files.Add(path);
            }
            else if (path.Length >= 2 && path[0] != ':')
            {
                try
                {
                    files.AddRange(Directory.GetFiles(path, "*" + Mail.Helper.PstExtension));
                    files.AddRange(Directory.GetFiles(path, "*" + Mail.Helper.OstExtension));
                    files.AddRange(Directory.GetFiles(path, "*" + Mail.Helper.MboxExtension));
                    files.Sort();
                }
                catch
                {
                }
            }
            List<PstFileItem> result = new List<PstFileItem>();
            foreach (string file in files)
            {
                if (Mail.Helper.IsMailContainer(file))
                    result.Add(new PstFileItem(file));
            }
            return result;
        }

        internal static void AppendFiles(TreeControl ctrl, TreeListNode parent, IEnumerable<PstFileItem> items)
        {
            foreach (PstFileItem item in items)
            {
                TreeListNode node = ctrl.AppendTreeNode(parent, item);
                ctrl.AssignNodeIcons(node, ExtractIcons.GetAssociated(item.Path, false, false), ExtractIcons.GetAssociated(item.Path, false, true));
            }
        }

        /// <summary>
        /// Appends one node per folder directly below folderPath in the container, skipping
        /// folders already under parent, so preparing a node twice adds nothing. Folders show the
        /// container's images; a folder without subfolders gets no expand handle.
        /// </summary>
        internal static void AppendFolders(TreeControl ctrl, TreeListNode parent, string filePath, string folderPath)
        {
            lock (MailReader.SyncObj)
            {
                MailReader reader = MailReader.ReaderForPath(filePath, true, Toys.Context.DateFormat);
                if (reader == null)
                    return;
                string current = reader.CurrentFolder;
                reader.ChangeFolder(folderPath);
                foreach (string folder in reader.GetFolders())
                {
                    string path = MailContainerPath.CombinePath(folderPath, folder);
                    bool present = false;
                    foreach (TreeListNode node in parent.Nodes)
                    {
                        PstFolderItem existing = TreeControl.GetNodeItem(node) as PstFolderItem;
                        if (existing != null && existing.FolderPath == path)
                            present = true;
                    }
                    if (present)
                        continue;
                    TreeListNode child = ctrl.AppendTreeNode(parent, new PstFolderItem(filePath, path), parent.ImageIndex, parent.SelectedImageIndex);
                    reader.ChangeFolder(path);
                    if (reader.GetFolders().Length < 1)
                        child.Nodes.Clear();
                    reader.ChangeFolder(folderPath);
                }
                reader.ChangeFolder(current);
            }
        }
    }
}
