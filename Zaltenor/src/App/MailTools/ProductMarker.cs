using Zaltenor.MV.Mail;

namespace App.MailTools
{
    /// <summary>
    /// The main form as the start sees it: Outlook opens the mail containers named on the command
    /// line.
    /// </summary>
    internal interface ProductMarker
    {
        IOpenFileFromWindowsHandler Outlook { get; }
    }
}
