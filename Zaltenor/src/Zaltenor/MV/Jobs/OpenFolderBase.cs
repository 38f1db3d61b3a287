using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Dialogs;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Readers;
using Zaltenor.MailDex.Lib.Util;
using Zaltenor.Toys;

namespace Zaltenor.MV.Jobs
{
    /// <summary>
    /// Receives each header a reader finds; addToFound false only passes it by.
    /// </summary>
    public delegate void MailHeaderHandler(MailHeader header, bool addToFound);

    /// <summary>
    /// Fills the mail list from files, folders and containers on the viewer's worker: every header
    /// read goes to pendingHeaders, which is handed to the list in batches (a List&lt;MailHeader&gt;
    /// as the progress state); what is left when Run ends is taken from pendingHeaders.
    /// </summary>
    public abstract class OpenFolderBase : IJob
    {
        private const int BatchSize = 100;
        private static readonly TimeSpan BatchTime = TimeSpan.FromMilliseconds(500);

        public List<MailHeader> pendingHeaders = new List<MailHeader>();
        protected bool recursively_;
        protected Stopwatch stopWatch;
        protected BackgroundWorker bgWorker;
        protected DateTime begin;
        internal DirectoryScanner folderScanner;
        private TimeSpan lastBatch;
        private int filesDone;
        private int lastPercent;
        private volatile bool stopped;

        /// <summary>A file to read before the folder, and (with OpenFile) to open in its own window afterwards.</summary>
        public string FirstFile { get; set; }
        public bool OpenFile { get; set; }
        public bool OpenAttachment { get; set; }
        public bool OpenFromAnotherApp { get; set; }

        /// <summary>Whether mail containers met in a folder are read too.</summary>
        protected virtual bool ProcessContainers => false;

        public abstract bool Run(BackgroundWorker bgw);

        public virtual void Stop()
        {
            stopped = true;
            if (folderScanner != null)
            {
                folderScanner.scanning = false;
            }
        }

        private bool Canceled => stopped || (bgWorker != null && bgWorker.CancellationPending);

        /// <summary>The header of a single-message file; null when it cannot be read.</summary>
        public virtual MailHeader MailHeaderFromFile(string path)
        {
            try
            {
                return MessageToMailHeader.Wrap(MailReaderManager.Instance.ReadMessage(path, null), path);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, ErrorLevel.Warning);
                return null;
            }
        }

        /// <summary>A file found by the scan; the first file was read before the scan began.</summary>
        protected bool incomingFile(string path, DirHelper.WIN32_FIND_DATAW data)
        {
            if (string.Equals(path, FirstFile, StringComparison.OrdinalIgnoreCase))
            {
                return !Canceled;
            }
            return incomingFileImpl(path, data);
        }

        /// <summary>Reads one file (data.dwReserved0 holds the number of files found so far).</summary>
        protected bool incomingFileImpl(string path, DirHelper.WIN32_FIND_DATAW data)
        {
            filesDone++;
            if (Helper.IsMailContainer(path))
            {
                if (ProcessContainers)
                {
                    HandleMailsST(new MailContainerPath(path, null, recursively_));
                }
            }
            else
            {
                MailHeader header = MailHeaderFromFile(path);
                if (header != null)
                {
                    AddHeader(header, true);
                }
            }
            int percent = data.dwReserved0 > 0 ? Math.Min(100, filesDone * 100 / data.dwReserved0) : 0;
            if (bgWorker != null && percent != lastPercent)
            {
                lastPercent = percent;
                bgWorker.ReportProgress(percent, Localizer.Action_EnumFiles_Name);
            }
            return !Canceled;
        }

        /// <summary>Reads the mails of a container folder (and its subfolders when the path says so).</summary>
        protected void HandleMailsST(MailContainerPath path)
        {
            try
            {
                EnumerateReader(new MailFileReader(path.FilePath), AddHeader, path.Recursively, path.Folder);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, true, ErrorLevel.Warning);
            }
        }

        internal virtual void EnumerateReader(IReader reader, MailHeaderHandler handler, bool recursive, string folderPath = "", bool notify = true)
        {
            List<MailHeader> headers = new List<MailHeader>();
            try
            {
                new MailManager(Context.DateFormat).CollectHeaders(new[] { MailContainerPath.MakeString(reader.FilePath, folderPath, recursive) }, headers);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, notify, ErrorLevel.Warning);
            }
            foreach (MailHeader header in headers)
            {
                if (Canceled)
                {
                    break;
                }
                handler(header, true);
            }
        }

        private void AddHeader(MailHeader header, bool addToFound)
        {
            if (!addToFound)
            {
                return;
            }
            pendingHeaders.Add(header);
            if (bgWorker != null && (pendingHeaders.Count >= BatchSize || stopWatch == null || stopWatch.Elapsed - lastBatch >= BatchTime))
            {
                bgWorker.ReportProgress(0, new List<MailHeader>(pendingHeaders));
                pendingHeaders.Clear();
                lastBatch = stopWatch == null ? TimeSpan.Zero : stopWatch.Elapsed;
            }
        }
    }

    /// <summary>
    /// Opens several folders, or containers, one after the other.
    /// </summary>
    public class OpenFolders : OpenFolderBase
    {
        private readonly List<string> paths;

        public OpenFolders(List<string> paths, bool recursively)
        {
            this.paths = paths;
            recursively_ = recursively;
        }

        public override bool Run(BackgroundWorker bgw)
        {
            foreach (string path in paths)
            {
                new OpenFolder(path, recursively_) { pendingHeaders = pendingHeaders }.Run(bgw);
                if (bgw.CancellationPending)
                {
                    break;
                }
            }
            return true;
        }
    }
}
