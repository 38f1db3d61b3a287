using System;

namespace App.MailTools
{
   /// <summary>
   /// Thrown when releasing a license fails.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicenseReleaseException : Activation.LicensingException
   {
      /// <param name="message"></param>
      internal LicenseReleaseException(string message) : base(message)
      { }

      /// <param name="message"></param>
      /// <param name="innerException"></param>
      internal LicenseReleaseException(string message, Exception innerException) : base(message, innerException)
      { }
   }

}
