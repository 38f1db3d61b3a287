/*
 * Loads messages and message headers from mail files, using MailReader for container formats and
 * an MVCOM Broker2 for files that hold a single message. GetMailItemsFromFile reads whole files
 * into lists, and the LoadMail overloads read single messages. CollectHeaders gathers headers for
 * many paths or links, funnels into _CollectHeaders and reports through the ProgressStep and
 * ProgressException events. Reader calls are guarded in places by the static MailReader.SyncObj,
 * and the _busy flag lets CollectHeaders run only one collection at a time. InitMVCOM configures a
 * process-wide library object and may run only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Zaltenor.Toys;
using MVCOM;
using Zaltenor.Mail.Classes;



namespace Zaltenor.Mail
{
    public class MailManager : IMailManager, IAppModule
    {
        /// <summary>
        /// Set for the duration of a CollectHeaders call; a second call while it is set throws
        /// WarningException instead of waiting.
        /// </summary>
        private bool _busy;
        /// <summary>
        /// Created by InitMVCOM; its existence marks that initialization already happened.
        /// </summary>
        private static MVCOM.Library _mvcom_library;

        /// <summary>
        /// Backing delegate of ProgressStep, invoked directly; the cancel checks in the collection
        /// loops only happen when it has subscribers.
        /// </summary>
        private EventHandler<ProgressStatusEventArgs> ProgessEvent;

        /// <summary>
        /// Backing delegate of ProgressException; when it is empty, container errors during
        /// collection are rethrown and single file errors are dropped.
        /// </summary>
        private EventHandler<ProgressExceptionEventArgs> ProgressExceptionEvent;


        /// <summary>
        /// Passed to every MailReader and to header extraction, so dates in headers are parsed with
        /// one format.
        /// </summary>
        private string dateFormat = "MM/dd/yyyy hh:mm:ss tt";

        public MailManager(string dateFormat = "MM/dd/yyyy hh:mm:ss tt")
        {
            this.dateFormat = dateFormat;
        }

        public static void InitMVCOM(string login, string serial, string dateFormat, string timeFormat)
        {
            // A second call throws CriticalException, so initialization must happen once per
            // process before any reading.
            if (_mvcom_library != null)
                throw new CriticalException("Oops! MVCOM library object exists.");

            _mvcom_library = new MVCOM.LibraryClass();
            _mvcom_library.SetLicenseInfo(login, serial);
            _mvcom_library.DateFormat = dateFormat;
            _mvcom_library.TimeFormat = timeFormat;
            _mvcom_library.UseMAPIIfPossible = false;
            
        }

        /// <summary>
        /// Depth-first: reads the current folder's messages, then each subfolder, and returns the
        /// reader to this folder after each one. A message that fails to read is written to the
        /// console and skipped, so the list can be shorter than the container. The method returns
        /// true in every case.
        /// </summary>
        private bool GetAllMailsFromContainer(MailReader reader, ref List<MailItem> mailItems, bool recursive)
        {
            if (recursive)
            {
                string currentDir = string.Empty;
                        lock (MailReader.SyncObj)
                        {
                            currentDir = reader.CurrentFolder;
                        }
                
                GetAllMailsFromContainer(reader, ref mailItems, false);

                var Subfolders = new string[0];
                        lock(MailReader.SyncObj)
                        {
                            if (reader.HasSubfolders())
                            {
                                Subfolders = reader.GetFolders();
                            }
                        }
                
                foreach (var subfolder in Subfolders)
                {
                            lock(MailReader.SyncObj)
                            {
                                reader.ChangeFolder(subfolder);
                            }
                    
                    GetAllMailsFromContainer(reader, ref mailItems, recursive);

                           lock (MailReader.SyncObj)
                            {
                                reader.ChangeFolder(currentDir);
                            }
                }
            }
            else
            {
                MailHeader mh = null;

                        lock(MailReader.SyncObj)
                        {
                            reader.Reset();
                            mh = reader.ReadNextHeader();
                        }
                
                while (mh != null)
                {
                    MailItem item = null;
                    try
                    {
                        item = reader.ReadItem(mh.EntryId);
                        mailItems.Add(item);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                            lock(MailReader.SyncObj)
                            {
                                mh = reader.ReadNextHeader();
                            }
                }
            }

            return true;
        }
        /// <summary>
        /// Fills mailItemList with every message of a container, or with the one message of a
        /// single file. Any exception yields false along with whatever was added so far. A file
        /// that yields no items also gives false, even when it was read without error.
        /// </summary>
        public bool GetMailItemsFromFile(string fileName, out List<MailItem> mailItemList)
        {
            mailItemList = new List<MailItem>();

            try
            {

                MailFileFormat format = Helper.GetFileTypeByExtension(fileName);
                if (format == MailFileFormat.PST || format == MailFileFormat.OST || format == MailFileFormat.MBOX)
                {
                    MailReader reader= null;
             
                    try
                        {
                            reader = MailReader.ReaderForPath(fileName, false /* not read-only */, dateFormat);
                            // A null reader means the path could not be opened; the list stays
                            // empty and the result is false.
                            if (reader == null)
                                return false;

                            MailContainerPath mcp = new MailContainerPath(fileName, "\\", true);

                            reader.Open(mcp);

                            long totalMailsToFound = reader.Count;

                            GetAllMailsFromContainer(reader, ref mailItemList, true);

                    }
                    finally
                    {
                        // The reader is closed even when the walk throws; the outer catch then
                        // turns the exception into false.
                        if (reader!= null)
                            reader.Close();
                    }
                }
                else
                {
                    //load the item:
                    MailHeader mailHeader = LoadMailHeader(fileName);
                    // A missing header ends the call with false and an empty list.
                    if (mailHeader == null) return false;

                    MailItem item = LoadMailUnsafe(mailHeader);

                    mailItemList.Add(item);
                }

                
             
            }
            catch (Exception)
            {
                return false;
            }

            return mailItemList.Count > 0;
        }



        public event EventHandler<ProgressStatusEventArgs> ProgressStep
        {
            add { ProgessEvent = (EventHandler<ProgressStatusEventArgs>) Delegate.Combine(ProgessEvent, value); }
            remove { ProgessEvent = (EventHandler<ProgressStatusEventArgs>) Delegate.Remove(ProgessEvent, value); }
        }

        public event EventHandler<ProgressExceptionEventArgs> ProgressException
        {
            add
            {
                ProgressExceptionEvent =
                    (EventHandler<ProgressExceptionEventArgs>) Delegate.Combine(ProgressExceptionEvent, value);
            }
            remove
            {
                ProgressExceptionEvent =
                    (EventHandler<ProgressExceptionEventArgs>) Delegate.Remove(ProgressExceptionEvent, value);
            }
        }

        /// <summary>
        /// Context.Yield runs before the load; otherwise the call is the same as LoadMailUnsafe.
        /// </summary>
        public MailItem LoadMail(MailLink link)
        {
            Context.Yield();
            return LoadMailUnsafe(link);
        }

        public MailItem LoadMail(string sourcePath, string entryId, MailFileFormat sourceFormat)
        {
            Context.Yield();
            return LoadMailUnsafe(sourcePath, entryId, sourceFormat);
        }


        /// <summary>
        /// A null link returns null instead of throwing.
        /// </summary>
        public MailItem LoadMailUnsafe(MailLink link)
        {
            MailItem item = null;

            if (link != null)
                item = LoadMailUnsafe(link.SourcePath, link.EntryId, link.SourceFormat);

            return item;
        }

        /// <summary>
        /// PST and MBOX sources are looked up by entryId in a container reader. Every other format
        /// is read as a whole single message file, and entryId is ignored. An empty or null path
        /// throws CriticalException.
        /// </summary>
        public MailItem LoadMailUnsafe(string sourcePath, string entryId, MailFileFormat sourceFormat)
        {
            MailItem item = null;

            if (string.IsNullOrEmpty(sourcePath))
                throw new CriticalException("info.SourcePath is empty!");

            if (MailFileFormat.PST == sourceFormat || MailFileFormat.MBOX == sourceFormat)
            {
                item = _LoadMailUnsafePst(sourcePath, entryId);
            }
            else
            {
                item = _LoadMailUnsafeSingle(sourcePath);
            }

            return item;
        }

        /// <summary>
        /// Copies the paths into a CollectList and collects their headers into to, returning the
        /// step count from _CollectHeaders. _busy is cleared in finally, so a thrown exception does
        /// not block later calls.
        /// </summary>
        public long CollectHeaders(IEnumerable<string> paths, ICollection<MailHeader> to)
        {
            long ret = 0L;
            if (_busy)
                throw new WarningException(Localizer.MailManager_WarningBusy);
            _busy = true;
            try
            {
                CollectList clist = new CollectList();
                foreach (string path in paths)
                    clist.Add(path);

                ret = _CollectHeaders(clist, to);
            }
            finally
            {
                _busy = false;
            }
            return ret;
        }

        /// <summary>
        /// Same guard and flow as the path overload, with MailLink entries added to the CollectList
        /// instead.
        /// </summary>
        public long CollectHeaders(IEnumerable<MailLink> links, ICollection<MailHeader> to)
        {
            long ret = 0L;

            if (_busy)
                throw new WarningException(Localizer.MailManager_WarningBusy);

            _busy = true;

            try
            {
                CollectList clist = new CollectList();
                foreach (MailLink link in links)
                    clist.Add(link);

                ret = _CollectHeaders(clist, to);
            }
            finally
            {
                _busy = false;
            }

            return ret;
        }

        public IMailEnumerator EnumerateMails(MailLink[] array)
        {
            return new MailEnumerator(array, this);
        }

        public long SearchMails(string[] paths, string regex, SearchOptions options, ICollection<MailHeader> to)
        {
            long ret = 0;
            return ret;
        }

        /// <summary>
        /// Reads each listed entry in full and adds its Header to to, advancing status.Step by one
        /// per entry. The progress event is raised per entry, and its Canceled flag stops the loop;
        /// with no subscriber, every entry is read. Returns true when cancelled.
        /// </summary>
        internal bool _CollectHeaders(MailReader reader, string[] entries, ICollection<MailHeader> to,
            ProgressStatus status, ProgressStatusEventArgs args)
        {
            bool cancel = false;
            foreach (string entry in entries)
            {
                MailItem item = reader.ReadItem(entry);
                to.Add(item.Header);
                status.Step++;
                if (ProgessEvent != null)
                {
                    if (status.Total <= status.Step)
                        status.Total = status.Total;

                    status.CopyTo(args.Status);
                    ProgessEvent(this, args);

                    if (args.Canceled)
                    {
                        cancel = true;
                        break;
                    }
                }
            }
            return cancel;
        }

        /// <summary>
        /// Reads only the reader's current folder: Reset moves to the first header, and
        /// ReadNextHeader returns null after the last. Headers are added without loading message
        /// bodies; progress and cancel work as in the entry-list overload.
        /// </summary>
        internal bool _CollectHeaders(MailReader reader, ICollection<MailHeader> to, ProgressStatus status, ProgressStatusEventArgs args)
        {
            bool cancel = false;
            reader.Reset();
            while (true)
            {
                MailHeader next = reader.ReadNextHeader();
                if (next == null)
                    break;

                to.Add(next);
                status.Step++;

                if (ProgessEvent != null)
                {
                    if (status.Total <= status.Step)
                        status.Total = status.Total;

                    status.CopyTo(args.Status);

                    ProgessEvent(this, args);

                    if (args.Canceled)
                    {
                        cancel = true;
                        break;
                    }
                }
            }
            return cancel;
        }

        /// <summary>
        /// Sums CountDir over the current folder and every subfolder below it, restoring the folder
        /// after each visit: a root with 4 messages, a child with 2 and a grandchild with 1 gives
        /// 7. This sum becomes status.Total before the recursive collection, so the progress total
        /// matches the headers read.
        /// </summary>
        long _RecursiveCountHeaders(MailReader reader)
        {
            string dir = reader.CurrentFolder;
            long ret = reader.CountDir;
            if (reader.HasSubfolders())
            {
                string[] subdirs = reader.GetFolders();
                foreach (string nextDir in subdirs)
                {
                    reader.ChangeFolder(nextDir);
                    ret += _RecursiveCountHeaders(reader);
                    reader.ChangeFolder(dir);
                }
            }
            return ret;
        }

        /// <summary>
        /// Collects the current folder, then each subfolder depth-first. The reader is moved back
        /// to this folder before a cancel is reported, and a true result stops every level above.
        /// </summary>
        bool _RecursiveCollectHeaders(MailReader reader, ICollection<MailHeader> to, ProgressStatus status,
            ProgressStatusEventArgs eventArgs)
        {
            string dir = reader.CurrentFolder;
            bool cancel = _CollectHeaders(reader, to, status, eventArgs);
            if (cancel)
                return true;

            if (reader.HasSubfolders())
            {
                string[] subdirs = reader.GetFolders();
                foreach (string nextDir in subdirs)
                {
                    reader.ChangeFolder(nextDir);
                    cancel = _RecursiveCollectHeaders(reader, to, status, eventArgs);
                    reader.ChangeFolder(dir);
                    if (cancel)
                        return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Runs the collection over every entry of clist and returns status.Step, which each added
        /// header raises by one. A first progress event, with the prepare caption and Total equal
        /// to the number of entries, goes out before any reading; later events use the progress
        /// caption. A cancel from any event stops the loop before the next entry.
        /// </summary>
        internal long _CollectHeaders(CollectList clist, ICollection<MailHeader> to)
        {
            ProgressStatus status = new ProgressStatus();
            ProgressStatusEventArgs e = new ProgressStatusEventArgs();

            status.Text = Localizer.MailManager_PrepareCaption;
            status.Total = clist.Count;

            if (ProgessEvent != null)
            {
                e.Assign(status);
                ProgessEvent(this, e);
            }

            status.Text = Localizer.MailManager_ProgressCaption;

            bool cancel = false;
            foreach (CollectPath cpath in clist)
            {
                if (cancel)
                    break;

                // A new MailContainerPath stands in whenever Parse returns null, so mcpath is
                // never null below and isContainer alone picks the branch.
                bool isContainer = Helper.IsMailContainer(cpath.Path);
                // A bare container file (a link's SourcePath) stands for its root folder.
                MailContainerPath mcpath = MailContainerPath.Parse(cpath.Path) ?? new MailContainerPath(cpath.Path);
                if (isContainer && mcpath != null)
                {
                    // This check sits before the try, so its exception leaves the method;
                    // CollectHeaders still clears _busy.
                    if (!Context.ConsoleMode)
                        throw new InvalidOperationException("Invalid app flow");

                    MailReader reader = null;
                    try
                    {
                        reader = MailReader.ReaderForPath(cpath.Path, true /* read-only */, dateFormat);
                        if (reader != null)
                        {
                            // Recursive paths replace Total with the full tree count. Other paths
                            // use the opened folder's CountDir and read either all its headers or
                            // only cpath.Entries. Total is replaced for each container, while Step
                            // keeps counting across the whole list.
                            if (mcpath != null && mcpath.Recursively)
                            {
                                reader.Open(cpath.Path);
                                status.Total = _RecursiveCountHeaders(reader);
                                cancel = _RecursiveCollectHeaders(reader, to, status, e);
                            }
                            else
                            {
                                reader.Open(cpath.Path);
                                status.Total = reader.CountDir;
                                if (!cpath.LoadAll)
                                    cancel = _CollectHeaders(reader, cpath.Entries, to, status, e);
                                else
                                    cancel = _CollectHeaders(reader, to, status, e);
                            }
                        }
                    }
                    catch (CancelException)
                    {
                        // A CancelException closes the reader and moves on to the next entry
                        // without setting cancel; nulling reader keeps finally from closing it
                        // again.
                        if (reader != null)
                            reader.Close();
                        reader = null;
                    }
                    catch (Exception ex)
                    {
                        if (reader != null)
                            reader.Close();
                        reader = null;

                        // Without a ProgressException subscriber the error is rethrown; otherwise
                        // the handler's Canceled flag decides whether the remaining entries are
                        // read.
                        if (ProgressExceptionEvent == null)
                            throw;

                        ProgressExceptionEventArgs exArgs = new ProgressExceptionEventArgs(cpath.Path, ex);
                        ProgressExceptionEvent(this, exArgs);
                        cancel = exArgs.Canceled;
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                    }
                }
                else
                {
                    try
                    {
                        // A path that is not a container is read as a single message header; a
                        // file that does not exist is skipped without an event or a step.
                        if (File.Exists(cpath.Path))
                        {
                            MVCOM.Broker2 br2 = new MVCOM.Broker2Class();
                            MVCOM.MailItem item = br2.ReadHeaderAsItem(cpath.Path);
                            MailHeader mh = MailReader._ExtractHeader(item, dateFormat);
                            to.Add(mh);
                            status.Step++;
                            if (ProgessEvent != null)
                            {
                                status.CopyTo(e.Status);
                                ProgessEvent(this, e);
                                cancel = e.Canceled;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors here go to ProgressException when it has subscribers and are
                        // dropped otherwise, unlike the container branch, which rethrows.
                        if (ProgressExceptionEvent != null)
                        {
                            ProgressExceptionEventArgs exArgs = new ProgressExceptionEventArgs(cpath.Path, ex);
                            ProgressExceptionEvent(this, exArgs);
                            cancel = exArgs.Canceled;
                        }
                    }
                }
            }

            return status.Step;
        }
        /// <summary>
        /// PST and MBOX links are loaded and saved through a MailItem, which is disposed
        /// afterwards. Any other format copies the source file, and File.Copy throws if path
        /// already exists.
        /// </summary>
        public void SaveMail(MailLink link, string path)
        {
            if (link.SourceFormat == MailFileFormat.PST || link.SourceFormat == MailFileFormat.MBOX)
            {
                using (MailItem item = LoadMailUnsafe(link))
                {
                    item.Save(path);
                }
            }
            else
            {
                File.Copy(link.SourcePath, path);
            }
        }

        /// <summary>
        /// Init, Run and Done satisfy IAppModule and do no work.
        /// </summary>
        public void Init()
        {
        }

        public void Run()
        {
        }

        public void Done()
        {
        }

        /// <summary>
        /// Reads only the header of a single message file through a new Broker2 and converts it
        /// with dateFormat; the MailHeader is built before the COM item is released.
        /// </summary>
        public MailHeader LoadMailHeader(string path)
        {
            Broker2 br2 = new Broker2Class();

            MVCOM.MailItem item = br2.ReadHeaderAsItem(path);

            MailHeader mh = MailReader._ExtractHeader(item, dateFormat);

            ComObjects.ReleaseComObject(item);

            return mh;
        }

        /// <summary>
        /// A null COM item gives a null result. An IOException becomes an ErrorException carrying
        /// the localized message and the path, and other exceptions pass through.
        /// </summary>
        private MailItem _LoadMailUnsafeSingle(string path)
        {
            MailItem item = null;

            try
            {

                Broker2 br2 = new Broker2Class();

                MVCOM.MailItem comItem = br2.ReadItem(path);

                if (comItem != null)
                    item = new MailItem(comItem);
            }
            catch (IOException ex)
            {
                throw new ErrorException(Localizer.MailManager_UnableToReadFile + " " + path, ex);
            }
            return item;
        }

        /// <summary>
        /// Opens a read-only reader for the path and reads the entry by id, both under
        /// MailReader.SyncObj, so the lookup does not interleave with other locked reader calls. A
        /// null reader gives a null item, and an IOException is wrapped as in
        /// _LoadMailUnsafeSingle.
        /// </summary>
        MailItem _LoadMailUnsafePst(string path, string entryId)
        {
            MailItem item = null;
            MailReader pstReader;
            try
            {
                lock (MailReader.SyncObj)
                {
                    pstReader = MailReader.ReaderForPath(path, true /* read-only */, dateFormat);
                    if (pstReader != null)
                    {
                        item = pstReader.ReadItem(entryId);
                    }
                }
            }
            catch (IOException ex)
            {
                throw new ErrorException(Localizer.MailManager_UnableToReadFile + " " + path, ex);
            }
            return item;
        }



        


    }
}
