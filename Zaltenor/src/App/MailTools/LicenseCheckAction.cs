/*
 * Reads the license level and reacts by mode: in console mode only an unlicensed state stops the
 * run, by throwing a CriticalException, while in the UI any level below Full hides the splash and
 * shows an evaluation form. Accepting that form starts registration; declining it ends the process
 * when no license exists at all.
 */
using System;

using Zaltenor.Toys;

using System.Windows.Forms;
using Dialogs;
using Activation;
using App.Resources;

namespace App.MailTools
{
    class LicenseCheckAction : Zaltenor.Toys.Action
    {
        public LicenseCheckAction()
            : base(StringTable.LicenseCheckActionName())
        {
        }

        protected override void DoWork()
        {
            // The activator is initialised before the level is read.
            global::Zaltenor.MV.AppContext.InitLicenseActivator();
            LicenseStatus status = Activation.LicenseService.GetLicenseLevel();

            if (Context.ConsoleMode)
            {
                if (status == LicenseStatus.NotLicensed)
                {
                    throw new CriticalException(StringTable.NotLicensedMessage());
                }
            }
            else if (status != LicenseStatus.Full)
            {
                StartupHelper.HideSplash();


                // The form shows the Evaluation variant only for an evaluation status; NotLicensed
                // and any other non-Full status use Expired.
                global::Zaltenor.LP.LicenseType type = Zaltenor.LP.LicenseType.Expired;
                if (status == LicenseStatus.Evaluation)
                {
                    type = global::Zaltenor.LP.LicenseType.Evaluation;
                }
                DialogResult r = new global::Zaltenor.LP.Forms.EvaluationForm(type,
                                                                     StringTable.EvaluationProductName(),
                                                                     StringTable.CachedString183(),
                                                                     Activation.LicenseService.GetStatusCode(),
                                                                     Activation.LicenseService.CanContinue,
                                                                     false).ShowDialog(Context.MainForm);
                if (r == DialogResult.OK)
                {
                    new RegistrationAction().Run();
                }
                else
                {
                    // Declining with an evaluation license lets the app continue; with no license,
                    // settings are saved first and then the process is killed at once.
                    if (status == LicenseStatus.NotLicensed)
                    {
                        global::Zaltenor.MV.AppContext.GetSettings().Save();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
            }

        }
    }
}
