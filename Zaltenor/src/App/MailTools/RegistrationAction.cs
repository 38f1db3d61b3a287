using Activation;

namespace App.MailTools
{
    /// <summary>
    /// This action shows the license dialog.
    /// </summary>
    class RegistrationAction : Zaltenor.Toys.Action
    {
        /// <summary>
        /// Shows the licence dialog each time it runs, whatever the current licence state.
        /// </summary>
        public RegistrationAction()
            : base(Zaltenor.MV.Localizer.Action_Registration_Name, Zaltenor.MV.Localizer.Action_Registration_Description)
        {
            
        }
        /// <summary>
        /// Show the license dialog.
        /// </summary>
        protected override void DoWork()
        {
            Activation.LicenseService.ShowLicenseDialog();
        }
    }
}
