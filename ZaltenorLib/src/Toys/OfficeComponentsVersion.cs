using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Zaltenor.Toys
{
    public enum OfficeComponent
    {
        OutlookApp,
        OutlookExecutable
    }

    /// <summary>
    /// Reads what Windows records in the registry about the installed Office components.
    /// </summary>
    public class OfficeComponentsVersion
    {
        private const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";
        private const string OfficeKey = @"SOFTWARE\Microsoft\Office\";

        /// <summary>The path of the component's executable, or an empty string when it is not registered.</summary>
        public string GetComponentPath( OfficeComponent component )
        {
            // Outlook registers one executable for both the application and its executable.
            string value = ReadValue( AppPathsKey + "OUTLOOK.EXE", string.Empty );
            return value == null ? string.Empty : value.Trim( '"' );
        }

        /// <summary>The file's major version, or 0 when the file is absent.</summary>
        public int GetMajorVersion( string path )
        {
            if( string.IsNullOrEmpty( path ) || File.Exists( path ) == false )
                return 0;
            return FileVersionInfo.GetVersionInfo( path ).FileMajorPart;
        }

        /// <summary>The bitness ("x86" or "x64") recorded for that Outlook version, or an empty string.</summary>
        public string GetOutlookBitness( int majorVersion )
        {
            return ReadValue( OfficeKey + majorVersion + @".0\Outlook", "Bitness" ) ?? string.Empty;
        }

        public bool IsOutlook64Bit()
        {
            int majorVersion = GetMajorVersion( GetComponentPath( OfficeComponent.OutlookExecutable ) );
            return GetOutlookBitness( majorVersion ) == "x64";
        }

        private static string ReadValue( string keyName, string valueName )
        {
            using( RegistryKey key = Registry.LocalMachine.OpenSubKey( keyName, false ) )
                return key == null ? null : key.GetValue( valueName ) as string;
        }
    }
}
