/*
 * Carries the path and exception of a failed collection entry to ProgressException handlers; a
 * handler sets Canceled to stop processing the remaining entries.
 */
using System;

namespace Zaltenor.Mail
{
    public class ProgressExceptionEventArgs : EventArgs
    {
        private string _path;
        private Exception _exception;
        private bool _canceled;

        public ProgressExceptionEventArgs(string path, Exception e)
        {
            _path = path;
            _exception = e;
        }

        public string Path
        {
            get { return _path; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public bool Canceled
        {
            get { return _canceled; }
            set { _canceled = value; }
        }
    }
}
