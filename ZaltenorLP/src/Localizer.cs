/*
 * Static table of English UI and error texts for the licensing code. The fields are public and
 * writable, so they can be replaced at runtime before the forms and errors that read them are
 * shown.
 */
namespace Zaltenor.LP
{
    public static class Localizer
    {	
        public static string LP_ErrNoInet = "Internet connection is not available";
        public static string LP_ErrUnableToActivate = "Unable to activate application";
        public static string LP_ErrValidation = "License validation failed.";
        public static string LP_ErrDllNotExists = "Unable to find license module DLL ";
        public static string LP_ErrDllCRC = "CRC of license module DLL is wrong";
        public static string LP_QLMLoadErr = "Unable to load QLM";

        public static string LP_Form_Evaluation_Caption = "Evaluation copy";
        public static string LP_Form_Evaluation_ContinueFreeTrial = "Continue Free Trial";
        /// <summary>
        /// The evaluation form fills {0} with Application.ProductName. The sentence ends open
        /// because the form shows the mail link and Message1_2 right after it.
        /// </summary>
        public static string LP_Form_Evaluation_Message1_1 = "{0} is operating in Free Trial mode. For help, please contact us at";
        public static string LP_Form_Evaluation_Message1_2 = "or call +1-555-010-0199, ext. 2.";
        /// <summary>
        /// Shown in place of Message1_1 when the licence has expired; it also ends open, ahead of
        /// the mail link.
        /// </summary>
        public static string LP_Form_Evaluation_Message2_1 = "You are using the product in trial mode. Evaluation period has expired. You can't continue using application without registration. For help, please contact us at";
        /// <summary>
        /// The evaluation form appends the remaining day count straight after the trailing space.
        /// </summary>
        public static string LP_Form_Evaluation_DaysLeft = "Days left: ";
        public static string LP_Form_Evaluation_BtnKey = "Enter Registration Code";        
        /// <summary>
        /// {0} receives the configured product name or the form's fixed default.
        /// </summary>
        public static string LP_Form_Evaluation_BuyLink = "Click here to purchase {0} and obtain a Registration code.";                                                                          

        public static string LP_Form_Registration_Caption = "Registration";		
        public static string LP_Form_Registration_Text = "Please enter the registration code in field below to activate the product.";        
        public static string LP_Form_Registration_TextAlready = "Product is already registered and current registration will be lost if you input another registration key! If you still want to do it please enter key in field below.";        
        public static string LP_Form_Registration_SerialKey = "Registration code:";        
        public static string LP_Form_Registration_ReleaseLicense = "Release License";
        public static string LP_Form_Registration_SetupProxy = "Setup Proxy";
        public static string LP_Form_Registration_ActivateFailed = "Activation failed";
        /// <summary>
        /// The \n breaks make the confirmation text span several lines.
        /// </summary>
        public static string LP_Form_Registration_ReleaseLicenseSure = "Are you sure you want to release the license? \nReleasing the license will unregister this software so that you can activate it on another computer. \nThe software may stop working on this computer.";

        /// <summary>
        /// The \n breaks lay out the two reasons as separate lines under a blank line.
        /// </summary>
        public static string LP_ComlexActivatorErr = "Registration failed for one of the following reasons:\n\n- Registration server is inaccessible due to network configuration;\n- Registration key is invalid.";
        public static string LP_ComlexActivatorErrTitle = "Activation error";
    }
}
