/*
 * Holds the outcome of one activation call and hands it back through getter-only properties. The
 * constructor stores each value as given, with no null or empty checks. ActivateLicenseKeyCore
 * builds one record per activation and reads IsSuccessful and LicenseInfo to decide whether to
 * record the activation in its store.
 */
using QlmLicenseLib;

namespace Activation
{
   /// <summary>
   /// Handles information related to the license activation
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   internal class LicenseRecord
   {
      private string m_productKey;
      private string m_xmlResult;
      private string m_result;
      private ILicenseInfo m_licenseInfo;
      private bool m_isActivated;

      internal LicenseRecord(string productKey, string xmlResult, string result, ILicenseInfo licenseInfo, bool isActivated)
      {
         // A parse that failed still yields a record, with IsSuccessful false and whatever message
         // and info the parser left.
         this.m_productKey = productKey;
         this.m_xmlResult = xmlResult;
         this.m_result = result;
         this.m_licenseInfo = licenseInfo;
         this.m_isActivated = isActivated;
      }

      internal string LicenseKey
      {
         get
         {
            return this.m_productKey;
         }
      }

      internal string ResponseXml
      {
         get
         {
            return this.m_xmlResult;
         }
      }

      internal string Message
      {
         get
         {
            return this.m_result;
         }
      }

      internal ILicenseInfo LicenseInfo
      {
         get
         {
            return this.m_licenseInfo;
         }
      }

      internal bool IsSuccessful
      {
         get
         {
            return this.m_isActivated;
         }
      }
   }
}
