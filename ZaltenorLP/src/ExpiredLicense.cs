/*
 * Constant ILicense for the expired state: Type is Expired, the expiry date is DateTime.MinValue,
 * there are zero trial days, the credentials are the shared empty instance, and every feature is
 * disabled.
 */
#region

using System;

#endregion

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class ExpiredLicense : ILicense
    {
        #region ELicense Members
         
        /// <summary>
        /// 
        /// </summary>
        public LicenseType Type
        {
            get { return LicenseType.Expired; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public DateTime ExpiredDate
        {
            get { return DateTime.MinValue; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public int TrialDays
        {
            get { return 0; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        public LicenseCredentials Credentials
        {
            // Returns the shared static Empty instance, so any write to its fields is seen by
            // every user of LicenseCredentials.Empty.
            get { return LicenseCredentials.Empty; }
        }
         
        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool FeatureEnabled(string name)
        {
            // The name is not inspected, so any input, null included, returns false.
            return false;
        }

        #endregion
    }
}
