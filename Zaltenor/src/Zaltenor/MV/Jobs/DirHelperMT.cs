/*
 * Finds mail files on a thread-pool worker while the calling thread hands each found path to a
 * caller's handler. The worker walks the tree through DirHelper.ScanDir with incomingFile and
 * incomingDir as callbacks, queues matching paths under locker and pulses it. The calling thread
 * waits on locker, dequeues paths and passes them on. Both sides share the go flag: when the
 * handler returns false, go is cleared and the callbacks then return false as well. ScanDir blocks
 * until the walk ends and the queue is drained.
 */
using System.Collections.Generic;

using System.IO;

using Zaltenor.Toys;
using Zaltenor.MessageViewer;
using Zaltenor.Mail;
using System.Threading;


using dt = System.Diagnostics;

namespace Zaltenor.MV.Jobs
{
    public class DirHelperMT
    {
        int totalCounter = 0;
        volatile bool withSubfolders = false;
        volatile bool processContainers = false;

        public readonly object locker = new object();
        Queue<string> files = new Queue<string>();

        public volatile bool go = true;

        public DirHelperMT()
        {
        }

        /// <summary>
        /// Recursion into a subfolder happens only when the scan was started with recursively set
        /// and go is still true; the result hands go back to DirHelper.
        /// </summary>
        private bool incomingDir(string path, Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW dir)
        {
            if (this.go)
            {
                if (this.withSubfolders)
                {
                    DirHelper.ScanDir(path, new DirHelper.FileHandler(this.incomingFile), new DirHelper.DirHandler(this.incomingDir));
                }
            }

            return this.go;
        }

        private bool incomingFile(string path, DirHelper.WIN32_FIND_DATAW file)
        {
            // The alternate file name is used for the type check when present, otherwise the name
            // part of the full path.
            string filename = !string.IsNullOrEmpty(file.cAlternateFileName) 
                ? file.cAlternateFileName : System.IO.Path.GetFileName(path);

            MailFileFormat type = Helper.GetFileTypeByExtension(filename);

            // The three message formats are always accepted; PST, DBX and DB only when containers
            // were requested.
            if (type == MailFileFormat.mff_OutlookMessage
                || type == MailFileFormat.mff_EmailMessage
                || type == MailFileFormat.mff_MSG
                || (processContainers
                && (type == MailFileFormat.mff_PST
                || type == MailFileFormat.mff_DBX
                || type == MailFileFormat.mff_DB))
                )
            {
                if (this.go)
                {
                    bool lck = false;
                    try
                    {
                        // Taking the lock with the ref flag lets the finally block release it only
                        // if it was actually acquired.
                        Monitor.Enter(locker, ref lck);

                        Interlocked.Increment(ref this.totalCounter);
                        this.files.Enqueue(path);
                        Monitor.Pulse(locker);
                    }
                    finally
                    {
                        if (lck)
                            Monitor.Exit(locker);
                    }
                }
            }

            return this.go;
        }

        public void ScanDir(string path, DirHelper.FileHandler fhandler, bool recursively, bool withContainers)
        {
            string initPath = path;
            this.go = true;
            bool scanDirFinished = false;

            this.files.Clear();

            this.totalCounter = 0;

            this.withSubfolders = recursively;
            this.processContainers = withContainers;

            ThreadPool.QueueUserWorkItem((x) =>
            {
                DirHelper.ScanDir(initPath, new DirHelper.FileHandler(this.incomingFile), new DirHelper.DirHandler(this.incomingDir));
                scanDirFinished = true;
            });

            string file;
            bool pulseElapsed;
            DirHelper.WIN32_FIND_DATAW data = new DirHelper.WIN32_FIND_DATAW();

            while (this.go && !scanDirFinished)
            {
                file = null;

                lock (locker)
                {
                    do 
                    {
                        // Wait returns true when pulsed and false after a 100 ms timeout; the loop
                        // waits until a file arrives or the worker has finished, and a cleared go
                        // flag ends ScanDir at once.
                        pulseElapsed = Monitor.Wait(locker, 100);

                        if (!go)
                            return;

                    } while (!scanDirFinished && !pulseElapsed);

                    if (files.Count > 0)
                        file = files.Dequeue();
                }

                if (file != null)
                {
                    // dwReserved0 carries the number of matching files found so far, which can
                    // still grow while the walk continues.
                    data.dwReserved0 = this.totalCounter;

                    if (!fhandler(file, data))
                    {
                        this.go = false;
                        return;
                    }
                }
            }

            // Each wake takes at most one path, so paths queued faster than they are consumed stay
            // in the queue until the worker finishes and are handed over here in order.
            foreach (string file2 in files)
            {
                data.dwReserved0 = this.totalCounter;

                if (!fhandler(file2, data))
                {
                    this.go = false;
                    return;
                }
            }

            files.Clear();
        }

    }
}
