/*
 * Starts the PST viewer build that matches the installed Outlook's bitness and passes the
 * command-line arguments on as quoted paths. If the Outlook executable is missing, the 64-bit
 * build is chosen; otherwise the helper derives bitness from Outlook's major version.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace PSTViewerStub
{
    internal class Program
    {
        private static void Main( string[] args )
        {
            Zaltenor.Toys.OfficeComponentsVersion officeComponentsVersion = new Zaltenor.Toys.OfficeComponentsVersion();
            string componentPath = officeComponentsVersion.GetComponentPath( Zaltenor.Toys.OfficeComponent.OutlookExecutable );
            string bitness = "";
            if( File.Exists( componentPath ) == false )
                // assume this is x64
                bitness = "x64";
            else
            {
                int majorVersion = officeComponentsVersion.GetMajorVersion( componentPath );
                bitness = officeComponentsVersion.GetOutlookBitness( majorVersion );
            }

            string filename = "";

            // Any bitness string other than "x64" selects the 32-bit build.
            if( bitness == "x64" )
                filename = "PSTViewer.exe";
            else
                filename = "PSTViewer32.exe";

            // The executable is looked up beside the stub's own launch path, not in the working
            // directory.
            string stubDirectory = Path.GetDirectoryName( Environment.GetCommandLineArgs()[ 0 ] );
            string stubPath = Path.Combine( stubDirectory, filename );
            // If the chosen executable is missing, nothing is started.
            if( File.Exists( stubPath ) )
            {
                // properly quote all paths in the arguments
                string paths = string.Empty;
                foreach( string arg in args )
                {
                    if( paths.Length > 0 )
                        paths += " ";
                    // Arguments already wrapped in quotes pass through unchanged; for example,
                    // C:\a b.pst becomes "C:\a b.pst", and arguments are joined by single spaces.
                    if( arg.StartsWith( "\"" ) && arg.EndsWith( "\"" ) )
                        paths += arg;
                    else
                        paths += "\"" + arg + "\"";
                }

                System.Diagnostics.Process.Start( stubPath, paths );
            }
        }
    }
}
