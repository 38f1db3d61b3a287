using System;

namespace App.MailTools
{
   /// <summary>
   /// Thrown when activating a license fails.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicenseActivationException : Activation.LicensingException
   {
      /// <param name="message"></param>
      internal LicenseActivationException(string message) : base(message)
      { }

      /// <param name="message"></param>
      /// <param name="innerException"></param>
      internal LicenseActivationException(string message, Exception innerException) : base(message, innerException)
      { }
   }
}
