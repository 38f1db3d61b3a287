using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using App.MailTools;
using Dialogs;
using DevExpress.XtraPrinting;
using MimeKit;
using Xunit;
using Zaltenor.Mail;
using Zaltenor.Toys;
using AppContext = Zaltenor.MV.AppContext;

namespace Tests
{
    // The command line's console jobs as PSTViewer.exe runs them, with the hidden strings blank and the
    // licence library's stand-in refusing; then the export and print actions behind the licence check.
    [Collection( "Context.ConsoleMode" )]
    public class CommandLineTests : IDisposable
    {
        private readonly string dir = Path.Combine( Path.GetTempPath(), "cmd-" + Guid.NewGuid().ToString( "N" ) );
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly TextWriter errors = Console.Error;

        public CommandLineTests()
        {
            Zaltenor.MV.Program.InitStringTable();
            AppContext.InitContext();
            if( AppContext.GetCommandLineProcessor() == null )
                AppContext.InitCommandLineProcessor();
            Directory.CreateDirectory( dir );
            Console.SetOut( output );
            Console.SetError( output );
        }

        public void Dispose()
        {
            Console.SetOut( console );
            Console.SetError( errors );
            Directory.Delete( dir, true );
        }

        private static void Run( params string[] args )
        {
            new CommandLineOptions().ExecuteArguments( args );
        }

        private string MakeEml( string subject )
        {
            var message = new MimeMessage();
            message.From.Add( new MailboxAddress( "Ann", "ann@example.com" ) );
            message.To.Add( new MailboxAddress( "Bob", "bob@example.com" ) );
            message.Subject = subject;
            message.Date = new DateTimeOffset( 2022, 4, 1, 10, 0, 0, TimeSpan.Zero );
            message.Body = new TextPart( "plain" ) { Text = "Text of " + subject };
            string path = Path.Combine( dir, subject + ".eml" );
            message.WriteTo( path );
            return path;
        }

        // The help text is a hidden resource, so only the banner is printed.
        [Fact]
        public void HelpPrintsBanner()
        {
            Run( "-h" );
            Assembly viewer = typeof( CommandLineOptions ).Assembly;
            string banner = viewer.GetCustomAttribute<AssemblyProductAttribute>().Product + viewer.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            Assert.Equal( banner + Environment.NewLine + CommandLineOptions.Copyright + Environment.NewLine + Environment.NewLine, output.ToString() );
        }

        [Fact]
        public void UnknownSwitchIsRefused()
        {
            Assert.Throws<ErrorException>( () => Run( "--nosuchswitch" ) );
        }

        // ExportMail and PrintMessage run the licence check before AppContext.InitSmartFormats; the refusing
        // library leaves the program unlicensed, so the console job ends there.
        [Fact]
        public void ExportStopsAtLicenceCheck()
        {
            Assert.Throws<CriticalException>( () => Run( "-e", "EML", MakeEml( "Export" ) ) );
        }

        [Fact]
        public void PrintStopsAtLicenceCheck()
        {
            Assert.Throws<CriticalException>( () => Run( "-p", MakeEml( "Print" ) ) );
        }

        // The licence library's stand-in refuses the key; the job tells the user and ends.
        [Fact]
        public void KeyIsRefused()
        {
            Run( "-k", "KEY-1" );
            Assert.NotEqual( Activation.LicenseStatus.Full, Activation.LicenseService.GetLicenseLevel() );
        }

        // The program id is a hidden resource: blank, it reads as null, and Mono's registry store refuses
        // to write it under HKCU\Software\Classes.
        [Fact]
        public void AssociateStopsAtBlankProgramId()
        {
            string msg = Path.Combine( dir, "mail.msg" );
            File.WriteAllText( msg, string.Empty );
            Assert.Throws<ArgumentNullException>( () => Run( "-a", msg ) );
        }

        // Behind the licence check: the export action on mails the test made, by a profile of the built-in list.
        [Fact]
        public void ExportActionWritesMails()
        {
            AppContext.InitSettings();
            AppContext.InitExporting( Path.Combine( dir, "Profiles.xml" ) );
            var mails = new MailCollection();
            mails.AddRange( new[] { MakeEml( "First" ), MakeEml( "Second" ) } );
            string outDir = Directory.CreateDirectory( Path.Combine( dir, "out" ) ).FullName;
            var action = new ExportMailsAction( new List<IMailItem>( mails ), outDir ) { ProfileName = "EML" };
            action.Run();
            Assert.Equal( 2, Directory.GetFiles( outDir, "*.eml", SearchOption.AllDirectories ).Length );
        }

        // The folder job the viewer schedules: every mail file of the folder becomes a header, handed over
        // in batches while the job runs and the rest at its end.
        [Fact]
        public void OpenFolderJobReadsFolder()
        {
            MakeEml( "One" );
            MakeEml( "Two" );
            File.WriteAllText( Path.Combine( dir, "notes.txt" ), "not a mail" );
            var headers = new List<MailHeader>();
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += ( s, e ) => headers.AddRange( e.UserState as List<MailHeader> ?? new List<MailHeader>() );
            var job = new Zaltenor.MV.Jobs.OpenFolder( dir, false );
            Assert.True( job.Run( worker ) );
            headers.AddRange( job.pendingHeaders );
            Assert.Equal( new[] { "One", "Two" }, headers.Select( h => h.Subject ).OrderBy( x => x ) );
        }

        private class Print : PrintMailAction
        {
            public Print( ICollection<IMailItem> mails ) : base( mails ) { }
            public static PrintSettings Settings => GetPrintSettings();
        }

        // Behind the licence check: the print job is built (with the demo watermark of an unlicensed
        // program); where no printer is installed (as under CI) it ends with the warning and nothing is sent.
        [Fact]
        public void PrintActionBuildsJob()
        {
            AppContext.InitSettings();
            var mails = new MailCollection();
            mails.Add( MakeEml( "Printed" ) );
            new Print( mails ) { UseDefaultPrinter = false, ShowPrintDialog = false }.Run();
            string text = Path.Combine( dir, "job.txt" );
            ( (PrintingSystem)Print.Settings.PrintingSystem ).ExportToText( text );
            Assert.Contains( "Text of Printed", File.ReadAllText( text ) );
            Assert.Contains( Zaltenor.MV.Localizer.Message_WatermarkDemo, File.ReadAllText( text ) );
            if( System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0 )
                Assert.Contains( Zaltenor.MV.Localizer.Action_PrintMail_DefaultPrinterIsAbsent, output.ToString() );
        }
    }
}
