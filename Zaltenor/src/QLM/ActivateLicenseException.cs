using System;
using System.Runtime.InteropServices;

namespace QLM
{
    /// <summary>
    /// Represent general exception type.
    /// </summary>
    [ComVisible(false)]
    public class ActivateLicenseException : LicenseException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">the message describing exception</param>
        public ActivateLicenseException(string message) : base(message) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">the message describing exception</param>
        /// <param name="innerException">the link to nested exception</param>
        public ActivateLicenseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
