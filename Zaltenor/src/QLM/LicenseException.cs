/*
 * Defines an exception hierarchy for license operations: a base LicenseException that derives from
 * InvalidOperationException, plus subclasses for release, update-check and validation failures.
 * Catching LicenseException handles all three subclasses, and catching InvalidOperationException
 * handles the whole family.
 */
using System;
using System.Runtime.InteropServices;


namespace QLM
{
    [ComVisible(false)]
    public class LicenseException : System.InvalidOperationException
    {
        public LicenseException(string message) : base(message)
        { }

        /// <summary>
        /// Each class offers the same two constructors, which pass the message and the optional
        /// inner exception unchanged to the base.
        /// </summary>
        public LicenseException(string message, Exception innerException)
            : base(message, innerException)
        { }        
    };

    [ComVisible(false)]
    public class ReleaseLicenseException : LicenseException
    {
        public ReleaseLicenseException(string message) : base(message)
        { }

        public ReleaseLicenseException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }

    [ComVisible(false)]
    public class UpdatesCheckException : LicenseException
    {
        public UpdatesCheckException(string message) : base(message)
        { }

        public UpdatesCheckException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }

    [ComVisible(false)]
    public class ValidateLicenseException : LicenseException
    {
        public ValidateLicenseException(string message) : base(message)
        { }

        public ValidateLicenseException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
