using System;

namespace App.MailTools
{
   /// <summary>
   /// Thrown when a license is not found or the license keys are invalid.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicenseValidationException : Activation.LicensingException
   {
      /// <param name="message"></param>
      internal LicenseValidationException(string message) : base(message)
      { }

      /// <param name="message"></param>
      /// <param name="innerException"></param>
      internal LicenseValidationException(string message, Exception innerException) : base(message, innerException)
      { }
   }


}
