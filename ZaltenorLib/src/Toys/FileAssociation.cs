using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Zaltenor.Toys.FileAssociation
{
    /// <summary>The extensions the program can own and the name it registers them under.</summary>
    public static class Registration
    {
        public static string _PROD_ID = "PSTViewer.MailFile";
        public static string _MSG = ".msg";
        public static string _EML = ".eml";
        public static string _MBOX = ".mbox";
        public static string _PST = ".pst";
        public static string _OST = ".ost";
        public static string _MHT = ".mht";
        public static string _MHTML = ".mhtml";
    }

    /// <summary>
    /// Opens files of an extension with this program, the way Windows records it for one user:
    /// HKCU\Software\Classes\.ext names the program id, whose shell\open\command starts the
    /// program with the file. Reading also looks at the machine-wide classes.
    /// </summary>
    public class AssociationManager
    {
        public static string ProgID = Registration._PROD_ID;
        public static string MessageEntry = Registration._MSG;
        public static string EmailEntry = Registration._EML;
        public static string PstEntry = Registration._PST;
        public static string OstEntry = Registration._OST;

        private const string Classes = @"Software\Classes\";

        public void SetAssociation(string progId, string extension)
        {
            string exe = Application.ExecutablePath;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Classes + extension))
                key.SetValue(string.Empty, progId);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Classes + progId + @"\DefaultIcon"))
                key.SetValue(string.Empty, "\"" + exe + "\",0");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Classes + progId + @"\shell\open\command"))
                key.SetValue(string.Empty, "\"" + exe + "\" \"%1\"");
        }

        public bool IsAssociated(string progId, string extension)
        {
            return string.Equals(GetProgIdByExtension(extension), progId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The program id the extension opens with, or an empty string.</summary>
        public string GetProgIdByExtension(string extension)
        {
            return Default(Registry.CurrentUser, Classes + extension) ?? Default(Registry.ClassesRoot, extension) ?? string.Empty;
        }

        private static string Default(RegistryKey hive, string name)
        {
            using (RegistryKey key = hive.OpenSubKey(name, false))
            {
                string value = key == null ? null : key.GetValue(string.Empty) as string;
                return string.IsNullOrEmpty(value) ? null : value;
            }
        }
    }

    public enum DefaultMailClient
    {
        Outlook,
        FestClient,
        MailToMSIE,
        Thunderbird
    }

    public enum ASSOCIATIONTYPE
    {
        AT_URLPROTOCOL = 1
    }

    public enum ASSOCIATIONLEVEL
    {
        AL_EFFECTIVE = 1
    }

    /// <summary>Windows' record of the default handlers (shell32, Vista and later); only the first method is declared.</summary>
    [ComImport, Guid("4e530b0a-e611-4c77-a3ac-9031d022281b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IApplicationAssociationRegistration
    {
        void QueryCurrentDefault([MarshalAs(UnmanagedType.LPWStr)] string pszQuery, ASSOCIATIONTYPE atQueryType, ASSOCIATIONLEVEL alQueryLevel, [MarshalAs(UnmanagedType.LPWStr)] out string ppszAssociation);
    }

    [ComImport, Guid("591209c7-767b-42b2-9fba-44ee4615f2c7")]
    public class ApplicationAssociationRegistration
    {
    }
}
