/*
 * Combines two IKeySaver stores into one. Load tries the local store first and falls back to the
 * global one, while Save writes only to the local one. Load copies the chosen store's Activator
 * and Credentials into this object's own fields, so callers read the result through those
 * properties after Load returns. The NoThrow wrappers turn failures into a false result and trace
 * them as warnings. Erase clears both stores.
 */
#region

using System;
using Zaltenor.Toys;

#endregion

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class DoubleKeySaver : IKeySaver
    {
        private IKeySaver _global;
        private IKeySaver _local;
        private string _activator = string.Empty;
        /// <summary>
        /// Starts as a real object rather than null, so Load can clear SerialKey and LoadNoThrow
        /// can read it before any store has answered.
        /// </summary>
        private LicenseCredentials _credentials = new LicenseCredentials();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="global"></param>
        /// <param name="local"></param>
        public DoubleKeySaver(IKeySaver global, IKeySaver local)
        {
            _global = global;
            _local = local;
        }
         
        #region IKeySaver Members

        /// <summary>
        /// 
        /// </summary>
        public IKeySaver GlobalSaver
        {
            get { return _global; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public IKeySaver LocalSaver
        {
            get { return _local; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public string Activator
        {
            get { return _activator; }
            set { _activator = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public LicenseCredentials Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool LoadNoThrow()
        {
            bool result = false;
            try
            {
                Load();
                // Load returns normally only after it has copied a non-empty key and throws
                // otherwise, so in practice a false result comes from the catch path.
                result = !string.IsNullOrEmpty(Credentials.SerialKey);
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Warning);
            }
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool SaveNoThrow()
        {
            bool result = false;
            try
            {
                Save();
                result = true;
            }
            catch (Exception exception)
            {
                Tracer.TraceException(exception, false, ErrorLevel.Warning);
            }
            return result;
        }


        /// <summary>
        /// 
        /// </summary>
        public void Load()
        {            
            Exception ex = null;
            // Clears the key before either store is tried, so a failed Load leaves no earlier key
            // behind. After an earlier successful Load this object is the same instance as that
            // store's Credentials, so the store's in-memory key is cleared too.
            _credentials.SerialKey = string.Empty;

            try
            {
                _local.Load();

                if (!String.IsNullOrEmpty(_local.Credentials.SerialKey))
                {
                    Activator = _local.Activator;
                    // Assigns the store's object by reference rather than copying its fields, so
                    // later changes made through either side are seen by both.
                    Credentials = _local.Credentials;
                    return;
                }
            }
            catch (Exception xe)
            {
                // Keeps the local failure so it can still be reported if the global store also
                // yields nothing.
                ex = new ErrorException(xe.Message, xe);
            }

            try
            {
                _global.Load();
                if (!String.IsNullOrEmpty(_global.Credentials.SerialKey))
                {
                    Activator = _global.Activator;
                    Credentials = _global.Credentials;
                    return;
                }
            }
            catch (Exception xe)
            {
                // The global failure takes the earlier local one (or null) as its inner exception,
                // so both messages survive. For example, local "A" and global "B" give
                // ErrorException("B") wrapping ErrorException("A").
                ex = new ErrorException(xe.Message, ex);
            }

            // An exception from either store takes priority. The generic message is thrown only
            // when both stores loaded without error but neither had a serial key.
            if (ex != null) throw ex;
            throw new ErrorException("Unable to load registration credentials");
        }        


        /// <summary>
        /// 
        /// </summary>
        public void Save()
        {
            try
            {                
                // Only the local store is written; the global store is read by Load but never
                // updated by this method.
                _local.Activator = Activator;
                _local.Credentials = Credentials;
                _local.Save();
            }
            catch(Exception xe)
            {
                throw new ErrorException(xe.Message, xe);
            }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public void Erase()
        {
            // The local store is erased first, so if it throws, the global store is left
            // untouched.
            _local.Erase();
            _global.Erase();
        }

        #endregion                
    }
}
