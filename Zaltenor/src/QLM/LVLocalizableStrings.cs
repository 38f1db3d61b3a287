/*
 * Collects the user-facing texts for license release, validation, activation and update checks as
 * static fields of one internal class that is hidden from COM. The fields are not readonly, so
 * other code can overwrite any of them, for example with translated text, and every later read
 * sees the replacement.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using this_t = QLM.LVLocalizableStrings;

namespace QLM
{
    [ComVisible(false)]
    internal static class LVLocalizableStrings
    {
        /// <summary>
        /// Strings containing {0} need string.Format before display; for example, formatting
        /// LV_Err_FailedFormat with "timeout" gives "[Error]: timeout".
        /// </summary>
        static public string LV_Info_ReleaseLicenseForFormat = "Your license for {0} is released successfully.";
        static public string LV_Err_FailedFormat = "[Error]: {0}";
        /// <summary>
        /// Ends with a newline, so any text appended after it starts on a new line.
        /// </summary>
        static public string LV_Info_RemoveActivationInfoFromCache = "- Activation cache {0} is removed.\n";
        static public string LV_Err_ActivationKeyDoesNotExist = "- The activation key doesn't exist on the server,\nplease make sure you have entered it correctly.";
        static public string LV_Err_ActivationKeyIsTrialKey = "- Evaluation activation key can only be used for evaluation purpose or converted\nto the full evaluation by updating the current project. Please activate your license again.";
        static public string LV_Err_FailToReleaseLicense = "Failed to release license. The license has been removed from this computer locally.";
        /// <summary>
        /// Both FailToReleaseLicenseForFormat strings use {0} and {1}, so string.Format needs two
        /// arguments; passing only one makes it throw FormatException.
        /// </summary>
        static public string LV_Err_FailToReleaseLicenseForFormat01 = "Failed to release license for {0}.\nThe error is: {1}\nPlease contact support center for sake.";
        static public string LV_Err_FailToReleaseLicenseForFormat02 = "Failed to release license for {0}.\nThe error is: {1}.\nPlease confirm there is an Internet connection.";
        static public string LV_Err_CheckForUpdatesFailed = "Failed to check for updates. The error is {0}\n Make sure you are connected to internet and try again.";
        static public string LV_Err_ValidateLicenseFailedBecauseFormat = "Failed to validate license because: {0}";
        static public string LV_Err_LicenseKeyIsEmpty = "License key is empty!";
        static public string LV_Err_ActivateLicenseFailedBecauseFormat = "Failed to activate license because: {0}";
        static public string LV_Err_ActivationCacheIsNotSpecified = "Activation cache is not specified.";
        static public string LV_Err_ActivationCacheWasNotFound = "Activation cache {0} was not found.";
        static public string LV_Err_LicensesAreInUse = "Licenses are in use.";
    }
}
