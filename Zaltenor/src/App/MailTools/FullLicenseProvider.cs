/*
 * Supplies a fixed Full license level, status code -1 and a string-table product name, keeping the
 * base defaults for everything else.
 */
using Activation;
using App.Resources;

namespace App.MailTools
{
    class FullLicenseProvider : LicenseBase
    {
        #region Program
        public override LicenseStatus GetLicenseLevel()
        {
            return LicenseStatus.Full;
        }

        public override int GetStatusCode()
        {
            return -1;
        }

        public override string GetProductName()
        {
            return StringTable.CachedString1467();
        }
        #endregion
    }
}
