/*
 * Loads single messages and collects mail headers into a caller's collection, with progress and
 * error reporting through events. Plain message files go through this manager's own COM broker,
 * while PST/OST container paths go through MailReader instances fetched from a shared per-file
 * cache with MailReader.ReaderForPath. Both public CollectHeaders overloads wrap their input in an
 * ArchivePathCollection, guard against a second concurrent run with _busy, and hand off to
 * _CollectHeaders(clist, to). That method picks, for each path, a recursive, listed-entries or
 * whole-folder collector. All of these collectors share one ProgressStatus and one event-args
 * object, add headers to the same target, and stop early when a ProgressStep handler sets
 * Canceled.
 */
using System;
using System.Collections.Generic;

using Zaltenor.Mail;
using Zaltenor.MV.Interfaces;
using Zaltenor.Toys;
using Zaltenor.Mail.Detail;

namespace Zaltenor.MV.Detail
{
    public class MailManager : IAppModule, IMailManager
    {
        /// <summary>
        /// One COM broker per manager, created with the instance and used for every single-file
        /// header and item read.
        /// </summary>
        MVCOM.Broker2 _broker = MVCOM.Loader.new_Broker2();
        /// <summary>
        /// True only while a CollectHeaders call runs. A second call made during that time, such as
        /// one from inside a ProgressStep handler, throws WarningException. It is a plain field,
        /// not a lock.
        /// </summary>
        bool _busy;

        /// <summary>
        /// The same args object is reused for every step of one collection run, and a handler stops
        /// the run by setting args.Canceled.
        /// </summary>
        public event EventHandler<ProgressStatusEventArgs> ProgressStep;
        /// <summary>
        /// Raised for a failure on one path during header collection. The handler's Canceled value
        /// decides whether later paths are still processed.
        /// </summary>
        public event EventHandler<ProgressExceptionEventArgs> ProgressException;
        #region IMailManager Members
        /// <summary>
        /// Calls Context.Yield first, then does the same work as LoadMailUnsafe.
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
        /// A null link gives null rather than an exception.
        /// </summary>
        public MailItem LoadMailUnsafe(MailLink link)
        {
            MailItem mail = null;
            if (link != null)
                mail = LoadMailUnsafe(link.SourcePath, link.EntryId, link.SourceFormat);
            return mail;
        }

        /// <summary>
        /// PST and OST sources are read by entry id through the cached container reader. Every
        /// other format treats sourcePath as one message file and ignores entryId. A null or empty
        /// path throws CriticalException.
        /// </summary>
        public MailItem LoadMailUnsafe(String sourcePath, String entryId, MailFileFormat sourceFormat)
        {
            MailItem mail = null;
            if (String.IsNullOrEmpty(sourcePath))
                throw new CriticalException("File name not specified");


            if (MailFileFormat.PST == sourceFormat || MailFileFormat.OST == sourceFormat)
            {
                mail = _LoadMailUnsafePst(sourcePath, entryId);
            }
            else
            {
                mail = _LoadMailUnsafeSingle(sourcePath);
            }

            return mail;
        }
        #endregion

        public long CollectHeaders(IEnumerable<String> paths, ICollection<MailHeader> to)
        {
            Int64 counter = 0;
            // The check and set come before the try, so a rejected call throws without running the
            // finally that would clear the flag of the run in progress.
            if (_busy)
                throw new WarningException(Localizer.MailManager_WarningBusy);
            _busy = true;
            try
            {
                ArchivePathCollection clist = new ArchivePathCollection();
                foreach (String path in paths)
                    clist.Add(path);

                // The result is the total number of headers added across all paths, not per path.
                counter = _CollectHeaders(clist, to);
            }
            finally
            {
                // Cleared in finally so that an exception from collection does not leave the
                // manager refusing all later calls.
                _busy = false;
            }
            return counter;
        }

        public long CollectHeaders(IEnumerable<MailLink> links, ICollection<MailHeader> to)
        {
            Int64 counter = 0;
            if (_busy)
                throw new WarningException(Localizer.MailManager_WarningBusy);
            _busy = true;
            try
            {
                ArchivePathCollection clist = new ArchivePathCollection();
                foreach (MailLink link in links)
                    clist.Add(link);

                counter = _CollectHeaders(clist, to);
            }
            finally
            {
                _busy = false;
            }
            return counter;
        }

        /// <summary>
        /// Only wraps the array in a MailEnumerator, and nothing is loaded here.
        /// </summary>
        public Zaltenor.Mail.IMailEnumerator EnumerateMails(MailLink[] array)
        {
            return new MailEnumerator(array);
        }

        public long SearchMails(string[] paths, string regex, SearchOptions options, ICollection<MailHeader> to)
        {
            long counter = 0;
            return counter;
        }


        /// <summary>
        /// Loads each listed entry in full with reader.ReadItem and keeps only its header. Progress
        /// is reported, and cancellation checked, only when ProgressStep has subscribers; without
        /// one, every entry is read. Returns true when a handler canceled.
        /// </summary>
        internal bool _CollectHeaders(MailReader reader, String[] entries, ICollection<MailHeader> to, ProgressStatus status, ProgressStatusEventArgs args)
        {
            bool canceled = false;
            foreach (String entryId in entries)
            {
                MailItem mail = reader.ReadItem(entryId);
                to.Add(mail.Header);
                status.Step += 1;
                if (ProgressStep != null)
                {
                    if (status.Total <= status.Step)
                    {
                        status.Total = status.Total;
                    }
                    // Copies the shared status into the reused args right before raising, so the
                    // handler sees the current step and total.
                    status.CopyTo(args.Status);
                    ProgressStep(this, args);
                    if (args.Canceled)
                    {
                        canceled = true;
                        break;
                    }
                }
            }
            return canceled;
        }

        /// <summary>
        /// Rewinds the reader to the start of its current folder, then adds headers until
        /// ReadNextHeader returns null at the end of the folder. Cancellation works as in the
        /// entry-list overload, and the method returns true when canceled.
        /// </summary>
        internal bool _CollectHeaders(MailReader reader, ICollection<MailHeader> to, ProgressStatus status, ProgressStatusEventArgs args)
        {
            bool canceled = false;
            reader.Reset();
            for (; ; )
            {
                MailHeader header = reader.ReadNextHeader();
                if (null == header)
                    break;
                to.Add(header);
                status.Step += 1;
                if (ProgressStep != null)
                {
                    if (status.Total <= status.Step)
                    {
                        status.Total = status.Total;
                    }
                    status.CopyTo(args.Status);
                    ProgressStep(this, args);
                    if (args.Canceled)
                    {
                        canceled = true;
                        break;
                    }
                }
            }
            return canceled;
        }

        /// <summary>
        /// Counts the current folder plus all subfolders depth-first. Cd holds the current folder
        /// and is restored after each child, so every sibling name is resolved from the same
        /// parent. Example: 10 items in the folder and subfolders holding 3 and 4 give 17.
        /// </summary>
        private long _RecursiveCountHeaders(MailReader reader)
        {
            long count;
            String Cd = reader.ChangeFolder(String.Empty);
            count = reader.CountDir;
            if (reader.HasSubfolders())
            {
                String[] dirs = reader.GetFolders();
                foreach (String dir in dirs)
                {
                    reader.ChangeFolder(dir);
                    count += _RecursiveCountHeaders(reader);
                    reader.ChangeFolder(Cd);
                }
            }
            return count;
        }

        /// <summary>
        /// Collects the current folder first, then each subfolder in the sorted order from
        /// GetFolders, restoring Cd after each. A true result from any level is returned at once,
        /// which unwinds the whole walk, so nothing after a cancel is read.
        /// </summary>
        private bool _RecursiveCollectHeaders(MailReader reader, ICollection<MailHeader> to, ProgressStatus status, ProgressStatusEventArgs eventArgs)
        {
            bool result;
            String Cd = reader.ChangeFolder(String.Empty);
            result = _CollectHeaders(reader, to, status, eventArgs);
            if (result)
                return true;

            if (reader.HasSubfolders())
            {
                String[] dirs = reader.GetFolders();
                foreach (String dir in dirs)
                {
                    reader.ChangeFolder(dir);
                    result = _RecursiveCollectHeaders(reader, to, status, eventArgs);
                    reader.ChangeFolder(Cd);
                    if (result)
                        return true;
                }
            }
            return false;
        }

        internal long _CollectHeaders(ArchivePathCollection clist, ICollection<MailHeader> to)
        {
            MailReader reader;
            ProgressStatus status = new ProgressStatus();
            ProgressStatusEventArgs args = new ProgressStatusEventArgs();
            // The first event carries the prepare caption and the total of all entries in the
            // collection, before any header is read. Later events use the progress caption.
            status.Text = Localizer.MailManager_PrepareCaption;
            // Total is later replaced per container, while Step keeps growing across all paths.
            // Example: containers of 5 and 8 items end with Step 13 and Total 8.
            status.Total = clist.CountAllEntries;
            if (ProgressStep != null)
            {
                args.Assign(status);
                ProgressStep(this, args);
            }

            status.Text = Localizer.MailManager_ProgressCaption;
            bool canceled = false;

            foreach (ArchivePath aitem in clist)
            {
                // Checked at the top, so a cancel raised for the previous path stops the loop
                // before the next one starts.
                if (canceled)
                    break;
                //process archive
                bool isContainer = Helper.IsMailContainer(aitem.Path);
                MailContainerPath containerPath = MailContainerPath.Parse(aitem.Path);
                // Only a path that both counts as a mail container and parses as a
                // MailContainerPath takes the reader branch, and anything else is handled as a
                // single message file.
                if (isContainer && containerPath != null)
                {
                    // Thrown outside the try, so this exception leaves CollectHeaders whether or
                    // not ProgressException has subscribers.
                    if(!Context.ConsoleMode)
                        throw new InvalidOperationException("Разрешено подключать PST архивы и отображать их содержимое только в Панели управления");
                    reader = null;
                    try
                    {
                        // The reader comes from the shared cache and keeps its state between
                        // calls, so Open re-applies this path's folder and recursion setting
                        // before reading.
                        reader = MailReader.ReaderForPath(aitem.Path, true);
                        if (reader != null)
                        {
                            if (null != containerPath && containerPath.Recursively)
                            {
                                reader.Open(aitem.Path);
                                status.Total = _RecursiveCountHeaders(reader);
                                canceled = _RecursiveCollectHeaders(reader, to, status, args);
                            }
                            else
                            {
                                reader.Open(aitem.Path);
                                status.Total = reader.CountDir;
                                // A path that names specific entries reads only those by entry id,
                                // and otherwise the whole current folder is read.
                                if (!aitem.IsAllEntries)
                                {
                                    canceled = _CollectHeaders(reader, aitem.Entries, to, status, args);
                                }
                                else
                                {
                                    canceled = _CollectHeaders(reader, to, status, args);
                                }
                            }
                        }
                    }
                    catch (CancelException)
                    {
                        // On CancelException the reader is rewound and its counters cleared, but
                        // it stays cached, and the loop goes on with canceled unchanged.
                        if (reader != null)
                            reader.Close();
                    }
                    catch (Exception ex)
                    {
                        if (reader != null)
                            reader.Close();
                        // With no handler, the original exception leaves CollectHeaders, and _busy
                        // is still cleared by the caller's finally.
                        if (null == ProgressException)
                            throw;
                        ProgressExceptionEventArgs e = new ProgressExceptionEventArgs(aitem.Path, ex);
                        ProgressException(this, e);
                        canceled = e.Canceled;
                    }
                }
                else
                {
                    //process single file
                    try
                    {
                        // A missing file is skipped without a step or an event.
                        if (System.IO.File.Exists(aitem.Path))
                        {
                            // The broker reads only the header, which is then converted to a
                            // MailHeader.
                            MVCOM.MailItem item = _broker.ReadHeaderAsItem(aitem.Path);
                            MailHeader header = MailReader._ExtractHeader(item);
                            to.Add(header);
                            status.Step += 1;
                            if (ProgressStep != null)
                            {
                                status.CopyTo(args.Status);
                                ProgressStep(this, args);
                                canceled = args.Canceled;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // With no handler subscribed, the exception is dropped and the path is
                        // skipped.
                        if (ProgressException != null)
                        {
                            ProgressExceptionEventArgs e = new ProgressExceptionEventArgs(aitem.Path, ex);
                            ProgressException(this, e);
                            canceled = e.Canceled;
                        }
                    }
                }
            } //foreach Item in clist
            return status.Step;
        }

        /// <summary>
        /// PST/OST messages are loaded from the container and saved, and the using block disposes
        /// the loaded item. Other formats copy the source file, and File.Copy without the overwrite
        /// flag throws when the target already exists.
        /// </summary>
        public void SaveMail(MailLink link, string path)
        {
            if (link.SourceFormat == MailFileFormat.PST || link.SourceFormat == MailFileFormat.OST)
            {
                using (MailItem item = LoadMailUnsafe(link))
                {
                    item.Save(path);
                }
            }
            else
            {
                System.IO.File.Copy(link.SourcePath,path);
            }
        }


        #region IAppModule Members

        public void Init()
        {
        }

        public void Run()
        {
        }

        public void Done()
        {
        }

        #endregion

        #region IMailManager Members


        /// <summary>
        /// Reads a single file's header through the broker, converts it, and then drops one
        /// reference to the COM item.
        /// </summary>
        public MailHeader LoadMailHeader(string path)
        {
            MVCOM.MailItem item = _broker.ReadHeaderAsItem(path);
            MailHeader header = MailReader._ExtractHeader(item);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            return header;
        }

        #endregion

        /// <summary>
        /// Returns null when the broker yields no item. An IOException becomes an ErrorException
        /// whose message ends with the path on its own line.
        /// </summary>
        public Zaltenor.Mail.Detail.MailItem _LoadMailUnsafeSingle(String path)
        {
            Zaltenor.Mail.Detail.MailItem mailItem = null;
            try
            {
                MVCOM.MailItem item = _broker.ReadItem(path);
                if (item != null)
                {
                    mailItem = new Zaltenor.Mail.Detail.MailItem(item);
                }
            }
            catch (System.IO.IOException ex)
            {
                throw new ErrorException(Localizer.MailManager_UnableToReadFile + "\n" + path, ex);
            }
            return mailItem;
        }

        /// <summary>
        /// Holds MailReader.SyncObj across both the cache lookup and the read, so another caller
        /// holding the same lock cannot use that cached reader at the same time. Returns null when
        /// no reader could be made for the path.
        /// </summary>
        public Zaltenor.Mail.Detail.MailItem _LoadMailUnsafePst(String path, String entryId)
        {
            Zaltenor.Mail.Detail.MailItem mailItem = null;
            MailReader _reader;
            lock (MailReader.SyncObj)
            {

                try
                {
                    _reader = MailReader.ReaderForPath(path, true);
                    if (null != _reader)
                    {
                        mailItem = _reader.ReadItem(entryId);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    throw new ErrorException(Localizer.MailManager_UnableToReadFile + "\n" + path, ex);
                }
            }
            return mailItem;
        }

    }
}
