/*
 * Runs the startup license check and reacts to the license type that LicManager reports. In
 * console mode, only an expired license matters, and it stops the run with a CriticalException. In
 * GUI mode, any license that is not permanent hides the splash screen and shows the evaluation
 * dialog. Accepting the dialog runs the registration action. Declining it while expired saves the
 * settings and ends the process.
 */
using System;
using System.Windows.Forms;
using Zaltenor.MessageViewer.License;
using Zaltenor.Toys;
using Context = Zaltenor.Toys.Context;
using Zaltenor.MV.Forms;
using Zaltenor.LP;
using Zaltenor.LP.Forms;
using Zaltenor.Forms;

namespace Zaltenor.MV.Actions
{
    /// <summary>
    /// Check all type of licenses and ask user for registration if needed.
    /// </summary>
    public class ActionCheckLicense : Zaltenor.Toys.Action
    {
        public ActionCheckLicense()
            : base(LocalizedStrings.CheckingLicense)
        {
        }
        
        protected override void DoWork()
        {
            AppContext.InitLicenseActivator();
            
            // If expired and is GUI mode - ask for registration 
            LicType type = LicManager.License;
            if (Context.ConsoleMode)
            {
                // In console mode - only bad expired cases are handled
                if (type == LicType.Expired)
                    throw new CriticalException(LocalizedStrings.LicenseExpired);
            }
            else
            {
                if (type != LicType.Permanent)
                {
                    SplashScreen.HideIt();
                    // Only Evaluation is passed on as the dialog's Evaluation mode; Expired and
                    // every other non-permanent type are shown as Unlicensed.
                    LicenseType licType = LicenseType.Unlicensed;
                    if (type == LicType.Evaluation)
                        licType = LicenseType.Evaluation;
                    EvaluationForm form = new EvaluationForm(
                        licType,
                        LocalizedStrings.AppName,
                        LocalizedStrings.AppName,
                        LicManager.DaysLeft,
                        LicManager.UpdateOldLicense,
                        false
                        );
                    // An OK result runs ActionRegistration. Any other result only has an effect
                    // when the license is expired.
                    DialogResult retval = form.ShowDialog(Context.MainForm);
                    if (retval == DialogResult.OK)
                    {
                        ActionRegistration action = new ActionRegistration();
                        action.Run();
                    }
                    else if (type == LicType.Expired)
                    {
                        // Settings are saved first because killing the process skips normal
                        // shutdown, so nothing later would write them.
                        AppContext.Settings.Save();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
            }
        }
    }
}
