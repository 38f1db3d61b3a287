namespace Activation
{
    /// <summary>
    /// Licence level. Callers name each level several ways; Full is 0, which ListLimiter tests for.
    /// </summary>
    internal enum LicenseStatus
    {
        Full = 0,
        Licensed = Full,
        Registered = Full,
        Evaluation = 1,
        Trial = Evaluation,
        NotLicensed = 2,
        Unlicensed = NotLicensed,
        Unregistered = NotLicensed,
        Expired = NotLicensed,
        Basic = 3
    }
}
