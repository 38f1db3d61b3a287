/*
 * Copies the shipped launcher into a fresh temp folder, compiles a small recorder program beside
 * it under a viewer's file name, runs the launcher with a command line and checks what the
 * recorder wrote. The recorder writes args.txt into its own base directory, so the file appears
 * only when the launcher started that exact program. RunLauncher requires the launcher to exit
 * within a minute with code 0, in both tests.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    // The launcher (PSTViewerStub) run as it is shipped, from a folder of its own.
    public class LauncherTests
    {
        private static string MakeLauncherFolder()
        {
            string folder = Path.Combine( Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString( "N" ) );
            Directory.CreateDirectory( folder );
            // The launcher is expected to sit beside the test assembly in its output folder.
            string bin = Path.GetDirectoryName( typeof( LauncherTests ).Assembly.Location );
            File.Copy( Path.Combine( bin, "PSTViewerStub.exe" ), Path.Combine( folder, "PSTViewerStub.exe" ) );
            return folder;
        }

        // A program that writes the arguments it was given, one a line, beside itself.
        private static void WriteRecorder( string path )
        {
            // GenerateExecutable gives an .exe at the given path; compile errors fail the test at
            // once.
            var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path };
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource( parameters,
                "class P { static void Main( string[] a ) { System.IO.File.WriteAllLines( System.IO.Path.Combine( System.AppDomain.CurrentDomain.BaseDirectory, \"args.txt\" ), a ); } }" );
            Assert.False( results.Errors.HasErrors );
        }

        private static void RunLauncher( string folder, string arguments )
        {
            // The working directory is the temp folder, not the launcher's, so the viewer has to
            // be found beside the launcher rather than in the current directory.
            var start = new ProcessStartInfo( Path.Combine( folder, "PSTViewerStub.exe" ), arguments )
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetTempPath()
            };
            using( Process launcher = Process.Start( start ) )
            {
                Assert.True( launcher.WaitForExit( 60000 ) );
                Assert.Equal( 0, launcher.ExitCode );
            }
        }

        [Fact]
        public void StartsTheViewerBesideItWithEachArgumentQuotedOnce()
        {
            string folder = MakeLauncherFolder();
            WriteRecorder( Path.Combine( folder, "PSTViewer.exe" ) );
            string record = Path.Combine( folder, "args.txt" );

            // The second argument reaches the launcher as "b c.msg" with its quotes included; the
            // recorder is expected to get it without them, so it is quoted only once on the way
            // on.
            RunLauncher( folder, "\"a mail.eml\" \"\\\"b c.msg\\\"\"" );

            // The viewer may still be running after the launcher exits, so the record is polled
            // for up to 600 × 100 ms; the further 200 ms lets the write finish before it is read.
            for( int i = 0; i < 600 && !File.Exists( record ); i++ )
                Thread.Sleep( 100 );
            Thread.Sleep( 200 );
            Assert.Equal( new[] { "a mail.eml", "b c.msg" }, File.ReadAllLines( record ) );
        }

        [Fact]
        public void StartsNothingWhenTheViewerIsAbsent()
        {
            string folder = MakeLauncherFolder();
            // Only the 32-bit viewer is there; without Outlook the launcher asks for the 64-bit one.
            WriteRecorder( Path.Combine( folder, "PSTViewer32.exe" ) );

            RunLauncher( folder, "\"a mail.eml\"" );

            // Absence is only checked after 3 seconds, so a viewer started later than that would
            // go unnoticed.
            Thread.Sleep( 3000 );
            Assert.False( File.Exists( Path.Combine( folder, "args.txt" ) ) );
        }
    }
}
