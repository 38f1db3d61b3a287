/*
 * Plain settings holder with public fields only and no logic. It groups a purchase URL,
 * Lp-prefixed connection, folder and validator settings, and Qlm-prefixed product identifiers,
 * keys and version numbers.
 */
namespace Zaltenor.LP
{
    /// <summary>
    /// LpModuleFolder and QlmTrialKey default to empty strings; the other string fields stay null
    /// until they are assigned.
    /// </summary>
    public class LicenseConfig
    {
        /// <summary></summary>
        public string BuyURL;
        /// <summary></summary>
        public string LpApplicationName;
        /// <summary></summary>
        public string LpPassword;
        /// <summary></summary>
        public string LpHost;

        /// <summary></summary>
        public int LpTrialDays;
        /// <summary></summary>
        public string LpLicenseFolder;
        /// <summary></summary>
        public string LpModuleFolder = string.Empty;
        /// <summary></summary>
        public bool LpUseValidator;

        /// <summary></summary>
        public string QlmProductName;
        /// <summary></summary>
        public int QlmProductId;
        /// <summary></summary>
        public string QlmTrialKey = string.Empty;
        /// <summary></summary>
        public string QlmEncryptionKey;
        /// <summary></summary>
        public string QlmPersistanceKey;
        /// <summary></summary>
        public int QlmMajor;
        /// <summary></summary>
        public int QlmMinor;
    }
}
