using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using QLM;
using QlmLicenseLib;
using Xunit;
using Zaltenor.Toys;

namespace Tests
{
    // The licence check as the start and the console run it, registration through its form, and the
    // export limit, over the licence library's stand-in, which refuses every key. Console mode is
    // process-wide, so the class shares a collection with other tests that switch it.
    [Collection( "Context.ConsoleMode" )]
    public class LicenseTests : IDisposable
    {
        public LicenseTests()
        {
            Zaltenor.MV.Program.InitStringTable();
            Context.ConsoleMode = true;
            SetField( typeof( Activation.LicenseService ), null, "service", null );
        }

        public void Dispose()
        {
            SetField( typeof( Activation.LicenseService ), null, "service", null );
        }

        private static void SetField( Type type, object target, string name, object value )
        {
            type.GetField( name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance ).SetValue( target, value );
        }

        // The library's answer for a stored key: the status flags a test hands it.
        private class FlagLicense : QlmLicense
        {
            private readonly int flags;

            public FlagLicense( int flags )
            {
                this.flags = flags;
            }

            public override bool ReadKeys( ref string activationKey, ref string computerKey )
            {
                activationKey = "KEY-1";
                computerKey = "PC-1";
                return true;
            }

            public override ELicenseStatus GetStatus()
            {
                return (ELicenseStatus)flags;
            }
        }

        // CheckLicense's rules on the machine validator's status flags.
        [Theory]
        [InlineData( 2, (int)LicenseStatus.Registered )]
        [InlineData( 4, (int)LicenseStatus.Evaluation )]
        [InlineData( 4 | 64, (int)LicenseStatus.Unregistered )]
        [InlineData( 2 | 16, (int)LicenseStatus.Unregistered )]
        public void StatusFlagsGiveState( int flags, int expected )
        {
            LicenseValidator validator = new LicenseValidator( true );
            SetField( typeof( LicenseValidator ), validator, "m_license", new FlagLicense( flags ) );
            App.MailTools.LicenseService service = new App.MailTools.LicenseService();
            SetField( typeof( App.MailTools.LicenseService ), service, "machineValidator", validator );
            SetField( typeof( Activation.LicenseService ), null, "service", service );

            Exception error = Record.Exception( () => new App.MailTools.LicenseCheckAction().Run() );

            Assert.Equal( (LicenseStatus)expected, Activation.LicenseService.GetLicenseLevel() );
            if( expected == (int)LicenseStatus.Unregistered )
                Assert.IsType<CriticalException>( error );
            else
                Assert.Null( error );
        }

        // A key entered in the form is refused by the local check; the activation call, which sets
        // the proxy first, is never made, and the key is not kept in the settings.
        [Fact]
        public void FormRefusesKeyWithoutServer()
        {
            Zaltenor.MV.AppContext.InitSettings();
            Zaltenor.MV.Properties.Settings settings = Zaltenor.MV.AppContext.GetSettings();
            settings.ActivationKey = string.Empty;
            settings.ActivationProxyEnabled = true;
            settings.ActivationProxyHost = "proxy.test";
            Activation.LicenseService.GetLicenseLevel();

            using( RegistrationForm form = new RegistrationForm() )
            {
                Func<string, Control> control = name => (Control)typeof( RegistrationForm ).GetField( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
                form.Show();
                control( "serialKeyEdit" ).Text = "KEY-1";
                ( (Button)control( "enterButton" ) ).PerformClick();
                Assert.Equal( "KEY-1", form.GetSerialKey() );
            }

            App.MailTools.LicenseService service = (App.MailTools.LicenseService)typeof( Activation.LicenseService ).GetField( "service", BindingFlags.NonPublic | BindingFlags.Static ).GetValue( null );
            Assert.Equal( LicenseStatus.Unregistered, Activation.LicenseService.GetLicenseLevel() );
            Assert.Null( service.GetMachineValidator().LicenseManager.ProxyDomain );
            Assert.Null( service.GetUserValidator().LicenseManager.ProxyDomain );
            Assert.Equal( string.Empty, settings.ActivationKey );
        }

        // Below a Full licence an export list keeps its first 50 mails, with a warning.
        [Fact]
        public void ExportListTrimmedBelowFull()
        {
            var items = Enumerable.Range( 0, 60 ).ToList();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut( output );
            try
            {
                Dialogs.ListLimiter.TrimWithWarning( ref items );
            }
            finally
            {
                Console.SetOut( console );
            }
            Assert.Equal( Enumerable.Range( 0, 50 ), items );
            Assert.Contains( Zaltenor.MV.Localizer.Action_ExportMails_Only50, output.ToString() );
        }
    }
}
