/*
 * Gives the activation file store and its records short aliases: LicenseStore returns the store's
 * Entries batch, the extension turns a batch into its record list, and LicenseEntry reads each
 * record's fields under one- and two-letter names. Each alias returns the base member's value
 * directly, with no checks.
 */
using Activation;
using System;
using System.Collections.Generic;

namespace QLM
{
    /// <summary>
    /// The activation log file as LicenseValidator names it: A().A() is the record list.
    /// </summary>
    internal class LicenseStore : SecureFileStore
    {
        internal LicenseStore(string path) : base(path)
        {
        }

        internal ActivationBatch A()
        {
            return Entries;
        }
    }

    internal static class LicenseStoreExtensions
    {
        internal static IList<ActivationRecord> A(this ActivationBatch batch)
        {
            return batch.GetItems();
        }
    }

    /// <summary>
    /// One activation record under LicenseValidator's field names.
    /// </summary>
    internal class LicenseEntry : ActivationRecord
    {
        /// <summary>
        /// The four keys come in this order here, while the longer constructor starts with
        /// computerName and computerId, so arguments are easy to swap between the two.
        /// </summary>
        internal LicenseEntry(string activationKey, string computerKey, string computerId, string computerName)
            : base(activationKey, computerKey, computerId, computerName)
        {
        }

        internal LicenseEntry(string computerName, string computerId, string activationKey, string computerKey, int versionMajor, int versionMinor, DateTime activationDate, string userEmail, string userFullName, int productId, string persistenceKey)
            : base(computerName, computerId, activationKey, computerKey, versionMajor, versionMinor, activationDate, userEmail, userFullName, productId, persistenceKey)
        {
        }

        /// <summary>
        /// These names differ only in case: B is the activation key, b the computer key.
        /// </summary>
        internal string a { get { return ComputerId; } }
        internal string B { get { return ActivationKey; } }
        internal string b { get { return ComputerKey; } }
        internal string xn { get { return ComputerName; } }
        internal DateTime C { get { return ActivationDate; } }
        internal string c { get { return UserEmail; } }
    }
}

