/*
 * Builds a mail client action for a header that is marked as a forward and uses the localized
 * forward name and description.
 */
namespace App.Explorer;

internal class ForwardMailAction : App.MailTools.MailClientAction
{
    public ForwardMailAction(Zaltenor.Mail.MailHeader header)
        : base(header, true, Zaltenor.MV.Localizer.Action_Forward_Name, Zaltenor.MV.Localizer.Action_Forward_Description)
    {
        Kind = Zaltenor.Toys.ActionType.Forward;
    }
}
