/*
 * Walks a mail file and reports each message through events instead of returning a list.
 * MailItemsFromFile picks the path: container formats (PST, OST, MBOX, or any file when noExtMbox
 * is set) are opened with a MailReader and walked depth-first by AllMailsFromContainer, and any
 * other file is read as one message. Subscribers see OnMailFileReadBegin with the expected count,
 * then one OnMailRead per message, then OnMailFileReadFinished. A handler can stop the walk by
 * setting Cancel on the event arguments. Folder records the folder tree built during the walk with
 * per-folder counts, and MailReadEventArgs carries each message with its folder and running index.
 */
using System;
using System.Text;
using Zaltenor.Toys;
using log4net;
using System.Collections.Generic;

namespace Zaltenor.Mail.Details
{
    public class MailManagerEx :MailManager
    {

        public delegate void MailReadEventHandler(object sender, MailReadEventArgs margs);

        public delegate void MailFileReadFinishedEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Raised once per message, with the handler running outside MailReader.SyncObj; setting
        /// Cancel on the arguments stops the whole walk.
        /// </summary>
        public event MailReadEventHandler OnMailRead;

        public event MailFileReadFinishedEventHandler OnMailFileReadFinished;

        /// <summary>
        /// Receives the sender and the number of messages expected: reader.Count for containers, 1
        /// for a single message file.
        /// </summary>
        public event Action<object, long> OnMailFileReadBegin;


        private static readonly ILog Log = LogManager.GetLogger(typeof (MailManagerEx));

        /// <summary>
        /// Passed to MailReader.ReaderForPathEx; it holds the same string the constructor hands to
        /// the base class, which keeps its own private copy.
        /// </summary>
        private string dateFormat = "MM/dd/yyyy hh:mm:ss tt";

        public MailManagerEx() : base("MM/dd/yyyy hh:mm:ss tt")
        {
            
        }



        /// <summary>
        /// Loads the mail items from the specified file, a modified version of GetMailItemsFromFile that reports every read mail through an event
        /// </summary>
        /// <param name="noExtMbox">the file has no ext as PST or OST however it is a MBOX</param>
        public bool MailItemsFromFile(string fileName, ref string errMessage, ref List<Folder> folders, bool noExtMbox)
        {
            // Returns false when the reader can't be created (errMessage is then left to
            // ReaderForPathEx), when a single file's header can't be loaded, or when a handler
            // cancels. Exceptions thrown while reading propagate after the reader is closed. The
            // two early returns skip OnMailFileReadFinished, while a cancel still raises it.
            var success = true;
            long totalMailsToFound = 0;
            var format = Helper.GetFileTypeByExtension(fileName);
            if (format == MailFileFormat.PST || format == MailFileFormat.OST || format == MailFileFormat.MBOX || noExtMbox)
            {
                MailReader reader = null;
                try
                {
                    success = MailReader.ReaderForPathEx(fileName, false /* not read-only */, dateFormat, out reader, ref errMessage);
                    if (!success)
                    {
                        return success;
                    }
                    var mcp = new MailContainerPath(fileName, "\\", true);
                    reader.Open(mcp);
                    // Count is taken after Open and is only reported to OnMailFileReadBegin; the
                    // walk does not check against it.
                    totalMailsToFound = reader.Count;

                    if (OnMailFileReadBegin != null)
                    {
                        OnMailFileReadBegin(this, totalMailsToFound);
                    }
                    var currentMailIndex = 0;
                    var cancel = false;//will be set to true by OnMailRead and it will cancel the process

                    // The top-level call passes a null parent, so messages in the root folder
                    // arrive with a null MailFolder and add to no ItemCount, and folders directly
                    // below the root get a null Parent.
                    AllMailsFromContainer(reader, true /*recursive*/, ref currentMailIndex, ref folders,  null, ref cancel);
                    success = !cancel;//cancel is to true then success is to false and this means that and error has occurred
                }
                finally
                {
                    // Close runs whether the walk ends normally, by cancel or by an exception.
                    if (reader != null)
                        reader.Close();
                }
            }
            else
            {
                totalMailsToFound = 1;//single message in the file
                if (OnMailFileReadBegin != null)
                {
                    OnMailFileReadBegin(this, totalMailsToFound);
                }
                //load the item:
                var mailHeader = LoadMailHeader(fileName);
                if (mailHeader == null)
                {
                    errMessage = "Error loading mail header.";
                    success = false;
                    return success;
                }
                // The handler receives index 0 and no folder, and its Cancel flag has no effect on
                // a single message, so success stays true.
                var item = LoadMailUnsafe(mailHeader);
                if (OnMailRead != null)
                {
                    var ea = new MailReadEventArgs(item, mailHeader, 0, null);
                    OnMailRead(this, ea);
                }
                
            }
            if (OnMailFileReadFinished != null)
            {
                OnMailFileReadFinished(this, new EventArgs());
            }
            return success;
        }

        /// <summary>
        /// Depth-first walk: with recursive set, it first reads the current folder's own messages
        /// through a non-recursive call, then visits each subfolder and builds a Folder for it
        /// whose SubFolders list the nested call fills. currentMailIndex runs across the whole
        /// file, so the root's messages get the lowest indexes and each subfolder's messages follow
        /// in GetFolders order. cancel is shared by reference, so a stop deep in the tree unwinds
        /// every level.
        /// </summary>
        void AllMailsFromContainer(MailReader reader, bool recursive, ref int currentMailIndex,ref List<Folder> pFolders, Folder parent, ref bool cancel) 
        {
            if (recursive)
            {
                var currentDir = string.Empty;
                currentDir = reader.CurrentFolder;
                // The same parent is passed, so these messages belong to the folder whose node the
                // caller already created.
                AllMailsFromContainer(reader, false, ref currentMailIndex, ref pFolders, parent, ref cancel);
                if (cancel)
                    return;
                var Subfolders = new string[0];
                if (reader.HasSubfolders())
                {
                    Subfolders = reader.GetFolders();
                }
                foreach (var subfolder in Subfolders)
                {
                    reader.ChangeFolder(subfolder);
                    //this will be populated by below recursive call with set of sub folders 
                    var l = new List<Folder>();
                    // Parent is the caller's folder, so this chain is what Folder.Path and the
                    // ItemCount updates walk upward.
                    var sfolder = new Folder()
                    {
                        Name = subfolder, SubFolders = l, Parent = parent
                    };
                    //after exiting from this recursive call the subofolers tree will be populated and alos we have a reference
                    //to this tree which is assigned to the variable sfolder defined above      
                    AllMailsFromContainer(reader, recursive, ref currentMailIndex, ref l, sfolder, ref cancel);
                    if (cancel)
                        return;

                    // The list is created lazily, and the node is added only after its subtree
                    // finished without a cancel, so a cancelled walk leaves the folder being read
                    // out of the list.
                    if (pFolders == null)
                        pFolders = new List<Folder>();

                    pFolders.Add(sfolder);
                    // Returns the reader to this level's folder before the next subfolder is
                    // entered.
                    reader.ChangeFolder(currentDir);
                }
            }
            else
            {
                MailHeader mh = null;
                // Reset and the header reads hold the shared MailReader.SyncObj so they don't
                // interleave with other code locking it; the event handler below runs outside the
                // lock.
                lock (MailReader.SyncObj)
                {
                    reader.Reset();
                    mh = reader.ReadNextHeader();
                }
                while (mh != null)
                {
                    MailItem item = null;
                    lock (MailReader.SyncObj)
                    {
                        Log.DebugFormat("Header entry id is: {0}", mh.EntryId);
                        item = reader.ReadItem(mh.EntryId);
                    }
                    if (OnMailRead != null)
                    {
                        var margs = new MailReadEventArgs(item, mh, currentMailIndex, parent);

                        //notice any error through this event. Note that when cancel is true the entire func exits
                        OnMailRead(this, margs);

                        // On cancel this message is not counted in ItemCount and the index is not
                        // advanced.
                        if (margs.Cancel)
                        {
                            cancel = true;
                            return;
                        }
                    }

                    // Each message adds one to its folder and to every ancestor, so ItemCount
                    // covers the subtree: a folder A with 2 messages and a child B with 3 ends
                    // with A at 5 and B at 3.
                    if (parent != null)
                    {
                        parent.ItemCount += 1;
                        //update all its parents
                        var p = parent.Parent;
                        while (p != null)
                        {
                            p.ItemCount += 1;
                            p = p.Parent;
                        }
                    }

                    currentMailIndex = currentMailIndex + 1;
                    // The item is disposed once handlers return, so a handler must copy anything
                    // it needs from MailItem before returning.
                    item.Dispose();
                    lock (MailReader.SyncObj)
                    {
                        mh = reader.ReadNextHeader();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Node of the folder tree built by AllMailsFromContainer, linked down through SubFolders and
    /// up through Parent.
    /// </summary>
    public class Folder
    {
        public string Name { get; set; }

        public List<Folder> SubFolders { get; set; }

        public Folder Parent { get; set; }

        //the number of items in this folder and in its subfolders
        public int ItemCount { get; set; }

        public string Path
        {
            get { return getFolderPath(); }
        }

        /// <summary>
        /// Builds the path by prepending a backslash plus each name, from this node up to the node
        /// with no Parent: B under A gives \A\B.
        /// </summary>
        private string getFolderPath()
        {
            var path = new System.Text.StringBuilder();
            path.Insert(0, string.Format("\\{0}", this.Name));
            var pfolder = this;
            while (pfolder.Parent != null)
            {
                pfolder = pfolder.Parent;
                path.Insert(0, string.Format("\\{0}", pfolder.Name));
            }
            return path.ToString();
        }
    }

    /// <summary>
    /// Arguments of one OnMailRead call; Cancel starts false and a handler sets it to stop the
    /// walk.
    /// </summary>
    public class MailReadEventArgs : EventArgs
    {
        public bool Cancel { get; set; }

        public Folder MailFolder { get; set; }

        public  MailItem MailItem { get; set; }

        public MailHeader Header { get; set; }

        /// <summary>
        /// Zero-based running position across the whole file, not within the folder.
        /// </summary>
        public long CurrentMailIndex { get; set; }

        public MailReadEventArgs(MailItem mailItem, MailHeader header, long currentMailIndex, Folder mailFolder)
        {
            MailFolder = mailFolder;
            MailItem = mailItem;
            Header = header;
            CurrentMailIndex = currentMailIndex;
        }
    }
}
