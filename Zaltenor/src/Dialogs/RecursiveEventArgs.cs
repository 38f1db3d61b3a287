/*
 * Event arguments with a protected recursive flag that subclasses set and GetRecursive returns.
 */
using System;

namespace Dialogs
{
    internal class RecursiveEventArgs : EventArgs
    {
        protected bool Recursive;

        public RecursiveEventArgs()
        {
        }

        public bool GetRecursive()
        {
            return Recursive;
        }
    }
}
