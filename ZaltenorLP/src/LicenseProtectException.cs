#region

using System;
using Zaltenor.Toys;

#endregion

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class LicenseProtectException : ErrorException
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public LicenseProtectException(string message) : base(message)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public LicenseProtectException(string message, Exception innerException) : base(message, innerException)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        /// <param name="show"></param>
        public LicenseProtectException( string message, Exception innerException, bool show ) : base(message, innerException, show)
        {
        }
    }
}
