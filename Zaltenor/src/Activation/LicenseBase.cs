/*
 * Abstract base for license providers: subclasses must supply a license level, status code and
 * product name. User and company names default to empty, and the active, validate, activate and
 * can-use checks default to true. Disposal goes through a guarded path that calls an overridable
 * release hook.
 */
using System;

namespace Activation
{
    abstract class LicenseBase : IDisposable
    {
        public abstract LicenseStatus GetLicenseLevel();
        public abstract int GetStatusCode();
        public abstract string GetProductName();
        public virtual string GetUserName()
        {
            return string.Empty;
        }
        public virtual string GetCompanyName()
        {
            return string.Empty;
        }
        public virtual bool IsActive()
        {
            return true;
        }
        public virtual bool Validate(string key)
        {
            return true;
        }
        public virtual bool Activate(string key, string name)
        {
            return true;
        }
        public virtual bool CanUse()
        {
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the release hook at most once. The flag is set even when the hook throws, because
        /// the exception is swallowed, so a second Dispose call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            try
            {
                ReleaseResources(disposing);
            }
            catch (Exception)
            {
            }

            disposed = true;
        }

        protected virtual void ReleaseResources(bool disposing)
        {
        }

        #region Variables
        bool disposed = false;
        #endregion
    }
}
