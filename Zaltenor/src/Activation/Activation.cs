/*
 * Keeps per-computer activation records, turns a batch of them into an indented XML string through
 * XmlSerializer and parses such a string back, and creates COM objects from a native library that
 * sits beside the running assembly. ActivationBatch owns its record list lazily and sends both
 * directions through one private read path and one private write path. SecureFileStore ties one
 * lazily created batch to a file path and can rewrite that file's access rules. RedemptionGateway
 * keeps one library handle and one resolved entry-point delegate in static fields; the first
 * GetComObject call sets them up under a lock, and later calls reuse them.
 */
using App.Resources;
using Zaltenor.Toys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Activation
{
    /// <summary>
    /// One activation entry: a computer's name and id, an activation key paired with a computer
    /// key, product version and id, user contact details and the activation time. Every constructor
    /// funnels through SetValues, so all eleven fields are assigned in one place.
    /// </summary>
    [ComVisible(false)]
    [XmlRoot("Item")]
    internal class ActivationRecord
    {
        /// <summary>
        /// Gives every string field an empty value rather than null and every number zero, and
        /// stamps ActivationDate with the local DateTime.Now at construction.
        /// </summary>
        internal ActivationRecord()
        {
            this.SetValues(string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, DateTime.Now, string.Empty, string.Empty, 0, string.Empty);
        }

        /// <summary>
        /// The parameter order here differs from SetValues, so callers must follow this signature.
        /// Example: new ActivationRecord("A", "C", "ID", "PC") yields ComputerName "PC", ComputerId
        /// "ID", ActivationKey "A" and ComputerKey "C".
        /// </summary>
        internal ActivationRecord(string activationKey, string computerKey, string computerId, string computerName)
        {
            this.SetValues(computerName, computerId, activationKey, computerKey, 0, 0, DateTime.Now, string.Empty, string.Empty, 0, string.Empty);
        }

        /// <summary>
        /// Takes every field in SetValues order and uses the date as given, so a caller can restore
        /// a stored activation time instead of the current one.
        /// </summary>
        internal ActivationRecord(string computerName, string computerId, string activationKey, string computerKey, int versionMajor, int versionMinor, DateTime activationDate, string userEmail, string userFullName, int productId, string persistenceKey)
        {
            // Initialise the object members
            this.SetValues(computerName, computerId, activationKey, computerKey, versionMajor, versionMinor, activationDate, userEmail, userFullName, productId, persistenceKey);
        }

        /// <summary>
        /// No validation happens here, so null strings or negative version and product numbers pass
        /// through unchanged.
        /// </summary>
        private void SetValues(string computerName, string computerId, string activationKey, string computerKey, int versionMajor, int versionMinor, DateTime activationDate, string userEmail, string userFullName, int productId, string persistenceKey)
        {
            // Initialise the object members
            ComputerName = computerName;
            ComputerId = computerId;
            ActivationKey = activationKey;
            ComputerKey = computerKey;
            ProductVersionMajor = versionMajor;
            ProductVersionMinor = versionMinor;
            ActivationDate = activationDate;
            UserEmail = userEmail;
            UserFullName = userFullName;
            ProductId = productId;
            ProductGuidPersistenceKey = persistenceKey;
        }

        /// <summary>
        /// Several XmlElement names use capitals that the field names lack (ComputerID, ProductID,
        /// ProductGUIDPersistenceKey). Renaming a field leaves its XML name alone; only the
        /// attribute text sets that name.
        /// </summary>
        [XmlElement("ComputerName")]
        internal string ComputerName;

        [XmlElement("ComputerID")]
        internal string ComputerId;

        [XmlElement("ActivationKey")]
        internal string ActivationKey;

        [XmlElement("ComputerKey")]
        internal string ComputerKey;

        [XmlElement("ProductVersionMajor")]
        internal int ProductVersionMajor;

        [XmlElement("ProductVersionMinor")]
        internal int ProductVersionMinor;

        /// <summary>
        /// The two shorter constructors set this from DateTime.Now, so its Kind is Local unless a
        /// caller supplies another value.
        /// </summary>
        [XmlElement("ActivationDate")]
        internal DateTime ActivationDate;

        [XmlElement("UserEmail")]
        internal string UserEmail;

        [XmlElement("UserFullName")]
        internal string UserFullName;

        [XmlElement("ProductID")]
        internal int ProductId;

        [XmlElement("ProductGUIDPersistenceKey")]
        internal string ProductGuidPersistenceKey;
    }
}

namespace Activation
{
    /// <summary>
    /// Items can still be null until GetItems runs, so code that reads the field directly must
    /// handle null.
    /// </summary>
    [ComVisible(false)]
    internal class ActivationBatch
    {
        internal ActivationBatch()
        {
        }

        /// <summary>
        /// Creates the list on the first call and returns that same instance afterwards, so records
        /// added through the returned IList go straight into Items.
        /// </summary>
        internal IList<ActivationRecord> GetItems()
        {
            if (Items == null)
                Items = new List<ActivationRecord>();
            // The as-cast cannot give null here, because List<ActivationRecord> implements
            // IList<ActivationRecord>.
            return Items as IList<ActivationRecord>;
        }

        [XmlElement("Items")]
        internal List<ActivationRecord> Items;

        // Methods
        internal string ToXml()
        {
            // Delegates to the static overload so that both entry points share WriteXml.
            return ActivationBatch.ToXml(this);
        }

        // Static methods (factories)
        internal static string ToXml(ActivationBatch batch)
        {
            return WriteXml(batch);
        }

        // Static methods (factories)
        internal static ActivationBatch FromXml(string xml)
        {
            // Malformed or mismatched XML surfaces as an exception from the reader or the
            // serializer rather than as a null result, and a null string makes StringReader throw
            // ArgumentNullException.
            return ReadXml(xml);
        }

        private static string WriteXml(ActivationBatch batch)
        {
            // Set serialise settings
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            // With the declaration kept, the output begins with an <?xml ...?> line, and Indent
            // puts each element on its own line.
            settings.OmitXmlDeclaration = false;
            settings.Indent = true;

            StringBuilder builder = new StringBuilder();
            // Disposing the writer flushes its buffered text into the builder, which is why
            // ToString is read only after the using block ends.
            using (XmlWriter writer = XmlWriter.Create(builder, settings))
            {
                // The Type-only XmlSerializer constructor is cached by the framework, so building
                // a new serializer on every call does not regenerate its serialization code.
                XmlSerializer serializer = new XmlSerializer(typeof(ActivationBatch));

                // Add a blank namespace to avoid namespace references cluttering the XML
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // its default xsi and xsd namespace declarations to the root element.
                namespaces.Add(string.Empty, string.Empty);

                serializer.Serialize(writer, batch, namespaces);
            }
            return builder.ToString();
        }

        private static ActivationBatch ReadXml(string xml)
        {
            ActivationBatch batch = null;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Prohibiting DTDs and clearing the resolver stop the reader from expanding entity
            // declarations or fetching external resources named in the input. Any input that
            // contains a DOCTYPE makes the read throw.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (StringReader reader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ActivationBatch));
                batch = serializer.Deserialize(xmlReader) as ActivationBatch;
            }
            return batch;
        }
    }
}

namespace Activation
{
    /// <summary>
    /// Holds one ActivationBatch bound to a file path. The constructor calls Load only when that
    /// file already exists, and SetFilePermissions acts on the same stored path.
    /// </summary>
    [ComVisible(false)]
    internal class SecureFileStore : IDisposable
    {
        // Main GUID
        private const string StoreGuid = "{77F72E38-6681-4f2d-AEDF-A98B97A7C984}";

        // XmlDeclaration
        private const string XmlDeclaration = @"";

        // Main data
        private string filePath;

        // Member data
        private bool disposed = false;

        // Properties
        internal ActivationBatch Entries
        {
            // Creates an empty batch on first access and returns that same batch afterwards, so
            // entries added through this property stay with the store.
            get
            {
                if (this.storageData == null)
                    this.storageData = new ActivationBatch();
                return this.storageData as ActivationBatch;
            }
        }
        private ActivationBatch storageData;

        /// <summary>
        /// Constructor; stores the file path and loads the file if it exists
        /// </summary>
        /// <param name="iLicenseDatEncrypted">Path of the persistence file.</param>
        internal SecureFileStore(string iLicenseDatEncrypted)
        {
            // Store the file path
            filePath = iLicenseDatEncrypted;

            // Load the persistence file only if it exists
            if (File.Exists(iLicenseDatEncrypted))
                Load();
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization. It
        /// passes false, so ReleaseResources is skipped and only the disposed flag is set.
        /// </summary>
        ~SecureFileStore()
        {
            Dispose(false);
        }

        // Implements IDisposable
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the explicit cleanup keeps the finalizer from making
            // a second pass over an object that is already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops, so calling Dispose more than once is
        /// harmless.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check whether there is anything to do
            if (disposed)
                return;

            if (disposing)
            {
                ReleaseResources();
            }

            disposed = true;
        }

        private void Load()
        {
        }

        private void ReleaseResources()
        {
        }

        private bool TryDeleteFile()
        {
            using (Log log = new Log(StringTable.CachedString101()))
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a fixed set of allow rules to the file's security descriptor and writes them back
        /// in one call. It returns quietly when the file is absent. AddAccessRule merges into the
        /// descriptor read from the file, so existing rules are kept.
        /// </summary>
        private void SetFilePermissions()
        {
            using (Log log = new Log(StringTable.CachedString102()))
            {
                // Update permissions of the persistence file
                FileInfo fi = new FileInfo(this.filePath);
                if (!fi.Exists)
                    return;

                // Changes collect in this in-memory FileSecurity and reach the disk only at
                // SetAccessControl at the end. An exception thrown before that point leaves the
                // file's ACL unchanged.
                System.Security.AccessControl.FileSecurity fs = fi.GetAccessControl();
                System.Security.AccessControl.FileSystemAccessRule ft = null;

                // Add an access rule for BUILTIN\Users
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null), System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add an access rule for BUILTIN\Power Users
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinPowerUsersSid, null), System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add an access rule for BUILTIN\Administrators
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid, null), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add an access rule for NT AUTHORITY\SYSTEM
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add an access rule for NT AUTHORITY\LOCAL SERVICE
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalServiceSid, null), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add read-only permissions for BUILTIN\Guests
                ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinGuestsSid, null), System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow);
                fs.AddAccessRule(ft);

                // Add access rules for this computer's account domain

                // Get the account domain SID of the current user
                try
                {
                    // AccountDomainSid is the domain part of the current user's SID and is null
                    // for accounts that have none. Building a domain-relative SID from null
                    // throws, which lands in the catch below.
                    System.Security.Principal.SecurityIdentifier sid = System.Security.Principal.WindowsIdentity.GetCurrent().User.AccountDomainSid;

                    // Add an access rule for {DOMAIN}-512 Domain Admins
                    ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AccountDomainAdminsSid, sid), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                    fs.AddAccessRule(ft);

                    // Add an access rule for {DOMAIN}-519 Enterprise Admins
                    ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AccountEnterpriseAdminsSid, sid), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                    fs.AddAccessRule(ft);

                    // Add an access rule for {DOMAIN}-513 Domain Users
                    ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AccountDomainUsersSid, sid), System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow);
                    fs.AddAccessRule(ft);

                    // Add an access rule for {DOMAIN}-514 Domain Guests
                    ft = new System.Security.AccessControl.FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.AccountDomainGuestsSid, sid), System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow);
                    fs.AddAccessRule(ft);
                }
                catch (Exception ex)
                {
                    // The domain rules are best effort: a failure is logged as a warning, and the
                    // local rules added above are still written.
                    log.Warning(ex.ToString());
                }

                // Needs the right to change the file's DACL; without it the exception propagates
                // out of this method.
                fi.SetAccessControl(fs);
            }
        }
    }
}

namespace Activation
{
    /// <summary>
    /// Only composes a path string inside the given folder; it does not create the file or the
    /// folder.
    /// </summary>
    [ComVisible(false)]
    [System.Reflection.Obfuscation(Feature = "renaming", Exclude = false, ApplyToMembers = true)]
    internal static class TempPathBuilder
    {
        internal static string GetTempFilePath(String iBaseline)
        {
            return BuildPath(iBaseline);
        }

        /// <summary>
        /// The file name comes from a StringTable format string filled with the local time and the
        /// process id. Two processes writing at the same moment therefore get different names.
        /// Whether two calls in one process collide depends on how finely that format renders the
        /// time.
        /// </summary>
        private static string BuildPath(String folder)
        {
            // Add the process identifier for uniqueness
            string fileName = String.Format(StringTable.CachedString103(), DateTime.Now, System.Diagnostics.Process.GetCurrentProcess().Id);

            // Path.Combine throws on a null folder and returns fileName by itself when fileName is
            // rooted.
            return Path.Combine(folder, fileName);
        }
    }
}

namespace Activation
{
    internal static partial class RedemptionGateway
    {
        // Path of the x64 Redemption library
        public static string LibraryPath64;

        // Path of the x86 Redemption library
        public static string LibraryPath32;

        // Interface identifiers
        private static Guid classFactoryIid = new Guid(StringTable.CachedString120());
        /// <summary>
        /// Both identifiers are parsed in static field initialisers, so a malformed string fails
        /// type initialisation and no Get* method can run. Every object is requested under
        /// objectIid whatever its class, and the caller's cast picks the typed interface.
        /// </summary>
        private static Guid objectIid = new Guid(StringTable.CachedString121());

        // Variables
        private static IntPtr libraryHandle = IntPtr.Zero;
        /// <summary>
        /// Set once under syncRoot during the first successful load and then reused by every later
        /// call.
        /// </summary>
        private static IntPtr procAddress = IntPtr.Zero;
        private static GetClassObjectDelegate getClassObject;

        /// <summary>
        /// Guards the one-time library load and also every factory call, so object creation is
        /// serialised across threads.
        /// </summary>
        private static readonly object syncRoot = new object();

        // Methods
        public static Redemption.RDOSession GetSession()
        {
            // Each Get* method parses a class id from StringTable and casts the new object. A
            // failed creation surfaces as GetComObject's exception, and casting to an interface
            // the object lacks throws InvalidCastException.
            return (Redemption.RDOSession)GetComObject(new Guid(StringTable.CachedString104()));
        }

        public static Redemption.SafeMailItem GetMailItem()
        {
            return (Redemption.SafeMailItem)GetComObject(new Guid(StringTable.CachedString105()));
        }

        public static Redemption.SafeContactItem GetContactItem()
        {
            return (Redemption.SafeContactItem)GetComObject(new Guid(StringTable.CachedString106()));
        }

        public static Redemption.SafeAppointmentItem GetAppointmentItem()
        {
            return (Redemption.SafeAppointmentItem)GetComObject(new Guid(StringTable.CachedString107()));
        }

        public static Redemption.SafeTaskItem GetTaskItem()
        {
            return (Redemption.SafeTaskItem)GetComObject(new Guid(StringTable.CachedString108()));
        }

        public static Redemption.SafeJournalItem GetJournalItem()
        {
            return (Redemption.SafeJournalItem)GetComObject(new Guid(StringTable.CachedString109()));
        }

        public static Redemption.SafeMeetingItem GetMeetingItem()
        {
            return (Redemption.SafeMeetingItem)GetComObject(new Guid(StringTable.CachedString110()));
        }

        public static Redemption.SafePostItem GetPostItem()
        {
            return (Redemption.SafePostItem)GetComObject(new Guid(StringTable.CachedString111()));
        }

        public static Redemption.SafeReportItem GetReportItem()
        {
            return (Redemption.SafeReportItem)GetComObject(new Guid(StringTable.CachedString112()));
        }

        public static Redemption.MAPIFolder GetFolder()
        {
            return (Redemption.MAPIFolder)GetComObject(new Guid(StringTable.CachedString113()));
        }

        public static Redemption.SafeCurrentUser GetCurrentUser()
        {
            return (Redemption.SafeCurrentUser)GetComObject(new Guid(StringTable.CachedString114()));
        }

        public static Redemption.SafeDistList GetDistList()
        {
            return (Redemption.SafeDistList)GetComObject(new Guid(StringTable.CachedString115()));
        }

        public static Redemption.AddressLists GetAddressLists()
        {
            return (Redemption.AddressLists)GetComObject(new Guid(StringTable.CachedString116()));
        }

        public static Redemption.MAPITable GetTable()
        {
            return (Redemption.MAPITable)GetComObject(new Guid(StringTable.CachedString117()));
        }

        public static Redemption.MAPIUtils GetMapiUtils()
        {
            return (Redemption.MAPIUtils)GetComObject(new Guid(StringTable.CachedString118()));
        }

        public static Redemption.SafeInspector GetInspector()
        {
            return (Redemption.SafeInspector)GetComObject(new Guid(StringTable.CachedString119()));
        }

        /// <summary>
        /// Derives the library folder from the executing assembly's CodeBase URI. Adding Fragment
        /// restores a path segment after a '#' that the URI split off, and unescaping turns escapes
        /// back into characters. Example: a path /C:/App%20Dir/x.dll becomes /C:/App Dir/x.dll
        /// before its directory is taken.
        /// </summary>
        static RedemptionGateway()
        {
            // Build path to the Redemption x64 and x86 library files
            UriBuilder uriBuilder = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string path = Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path + uriBuilder.Fragment));
            // A file URI with a host points at a network share, so the host is put back in front
            // of the local path, behind a StringTable prefix.
            if (!string.IsNullOrEmpty(uriBuilder.Host))
            {
                path = StringTable.CachedString122() + uriBuilder.Host + path;
            }
            // Both paths are fixed here once. They are public and writable, so a caller can
            // redirect them, but only before the first GetComObject, which loads whichever path
            // matches the process.
            LibraryPath64 = Path.Combine(path, StringTable.CachedString123());
            LibraryPath32 = Path.Combine(path, StringTable.CachedString124());
        }

        #region NATIVE METHOD DECLARATIONS

        /// <summary>
        /// GetProcAddress uses ANSI marshalling because the Win32 function accepts only an ANSI
        /// export name. LoadLibraryW matches CharSet.Unicode, so paths with non-ANSI characters
        /// load. SetLastError lets GetLastWin32Error read the failure code.
        /// </summary>
        private class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
            public static extern IntPtr GetProcAddress(IntPtr hModule, string name);

            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
            public static extern bool FreeLibrary(IntPtr hModule);

            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern IntPtr LoadLibrary(string libraryName);
        }

        /// <summary>
        /// Managed view of the standard IClassFactory identified by this Guid. Its methods must
        /// stay in native vtable order, CreateInstance then LockServer after the IUnknown methods,
        /// or calls reach the wrong slot.
        /// </summary>
        [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ComVisibleAttribute(false), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("00000001-0000-0000-C000-000000000046")]
        private interface IComClassFactory
        {
            void CreateInstance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object pUnkOuter
                , ref Guid riid
                , [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out object ppvObject);

            void LockServer(bool fLock);
        }

        /// <summary>
        /// Signature of the export resolved from the library: it takes a class id and an interface
        /// id, returns an HRESULT (0 means success) and hands back the object through the out
        /// parameter. Without an UnmanagedFunctionPointer attribute it uses the platform default
        /// convention, which is stdcall on x86.
        /// </summary>
        private delegate int GetClassObjectDelegate(
            ref Guid rclsid,
            ref Guid riid,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            out object ppvObject);

        private delegate int StatusDelegate();

        #endregion

        /// <summary>
        /// Loads the library on first use, asks its export for the class factory of rclsid, and has
        /// that factory create one object. Everything runs inside the lock, so threads that race
        /// still cause only one load, and creations never overlap.
        /// </summary>
        private static object GetComObject(Guid rclsid)
        {
            // Stores the returned COM object
            object comObject = null;

            // Ensure that loading the libraries is thread safe
            lock (syncRoot)
            {
                // load Redemption (only once)
                if (libraryHandle.Equals(IntPtr.Zero))
                {
                    string filename;
                    // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the choice
                    // follows the process bitness rather than the OS. A 32-bit process on 64-bit
                    // Windows loads LibraryPath32.
                    if (IntPtr.Size == 8)
                        filename = LibraryPath64;
                    else
                        filename = LibraryPath32;

                    libraryHandle = NativeMethods.LoadLibrary(filename);
                    // A failed load leaves libraryHandle at zero, so the next call tries to load
                    // again. The Win32 code becomes the exception, for example 126 for a missing
                    // module or 193 for a bitness mismatch.
                    if (libraryHandle.Equals(IntPtr.Zero))
                    {
                        throw new System.ComponentModel.Win32Exception((int)System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                    }

                    procAddress = NativeMethods.GetProcAddress(libraryHandle, StringTable.CachedString125());

                    if (procAddress.Equals(IntPtr.Zero))
                    {
                        throw new System.ComponentModel.Win32Exception((int)System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                    }

                    // Wraps the raw export address in a callable delegate once; the delegate stays
                    // usable for as long as the library remains loaded.
                    getClassObject = (GetClassObjectDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(
                        procAddress,
                        typeof(GetClassObjectDelegate));
                }

                // Load the COM object
                object classFactory;
                // Asks the export for the class factory of rclsid under classFactoryIid; the out
                // object arrives as a runtime-callable wrapper.
                int hr = getClassObject(ref rclsid,
                        ref classFactoryIid, out
                        classFactory);

                // Any nonzero HRESULT throws, with hr appended to the message using a StringTable
                // format string. An unregistered class id typically yields a negative failure code
                // such as 0x80040111.
                if (hr != 0)
                {
                    throw new System.Exception(StringTable.CachedString126() + hr.ToString(StringTable.CachedString127()));
                }
                var factory = classFactory as IComClassFactory;
                // A null pUnkOuter means no aggregation. objectIid is requested for every class,
                // and the wrapper is returned through comObject.
                factory.CreateInstance(null, ref objectIid, out comObject);

                // Release the class factory
                System.Runtime.InteropServices.Marshal.ReleaseComObject(classFactory);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(factory);
            }

            // Returns the new object as an untyped wrapper; the typed Get* methods cast it and
            // hand ownership to their callers.
            return comObject;
        }
    }
}
