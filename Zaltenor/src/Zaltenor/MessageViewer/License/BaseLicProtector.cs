/*
 * Defines the base type for license protectors, which report a license type, days left and serial
 * key. A subclass must supply those three answers. The other members have defaults: PcId and PcKey
 * return empty strings, and Init, Activate and Deactivate report success without doing anything.
 * The public Dispose runs the overridable Dispose(bool) at most once and swallows any exception it
 * throws.
 */
using System;

namespace Zaltenor.MessageViewer.License
{
    public abstract class BaseLicProtector : IDisposable
    {
        public abstract LicType License();
        public abstract int DaysLeft();
        public abstract string SerialKey();

        protected BaseLicProtector()
        {

        }

        public virtual string PcId()
        {
            return String.Empty;
        }

        public virtual string PcKey()
        {
            return String.Empty;
        }


        /// <summary>
        /// The defaults return true with no side effects, so a subclass overrides only the steps it
        /// actually supports.
        /// </summary>
        public virtual bool Init()
        {
            return true;
        }

        public virtual bool Activate(string key)
        {
            return true;
        }

        public virtual bool Activate(string key, string pckey)
        {
            return true;
        }

        public virtual bool Deactivate()
        {
            return true;
        }

        #region IDisposable Members

        /// <summary>
        /// Set after the first dispose attempt, even one that threw, so any later Dispose call does
        /// nothing.
        /// </summary>
        bool _Disposed = false;

        public void Dispose()
        {
            doDispose(true);
            GC.SuppressFinalize(this);
        }

        private void doDispose(bool disposing)
        {
            if (!_Disposed)
            {
                try
                {
                    // Exceptions from an override are caught here, so a failing subclass cleanup
                    // never escapes from Dispose.
                    Dispose(disposing);
                }
                catch (Exception)
                {
                }
                // Mark as disposed.
                _Disposed = true;
            }
        }

        // To be overrided in inheriting classes. Always call base.Dispose()
        // in it.
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion

    }
}
