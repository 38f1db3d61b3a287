using System;

namespace Activation
{
   /// <summary>
   /// An exception that is thrown when a common license error is encountered.
   /// Catch this exception generically or catch one of the derived exceptions.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicensingException : InvalidOperationException
   {
      /// <summary>
      /// Base type for the release, validation, activation and update exceptions, so callers can
      /// catch all of them with one handler.
      /// </summary>
      internal LicensingException(string message) : base(message)
      {
      }
      internal LicensingException(string message, Exception innerException) : base(message, innerException)
      {
      }
   }
}
