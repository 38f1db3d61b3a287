/*
 * A read-only license view: its type, expiry, trial days, credentials and per-feature checks.
 */
using System;

namespace Zaltenor.LP
{
    public interface ILicense
    {
        LicenseType Type { get; }
        DateTime ExpiredDate { get; }
        int TrialDays { get; }
        LicenseCredentials Credentials { get; }
        bool FeatureEnabled(string name);
    }
}
