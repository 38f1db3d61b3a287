using System;

namespace App.MailTools
{
   /// <summary>
   /// Thrown when the latest version information cannot be obtained.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicenseUpdateException : Activation.LicensingException
   {
      /// <param name="message"></param>
      internal LicenseUpdateException(string message) : base(message)
      { }

      /// <param name="message"></param>
      /// <param name="innerException"></param>
      internal LicenseUpdateException(string message, Exception innerException) : base(message, innerException)
      { }
   }
}
