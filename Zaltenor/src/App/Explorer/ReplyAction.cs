/*
 * Builds a mail client action for replying: it passes the localized reply name and description to
 * the base and sets Kind to ReplyMessage for the helper.
 */
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.Forms;
using App.MailTools;

namespace App.Explorer
{
	/// <summary>
	/// Prepare to reply mail.
	/// </summary>
	class ReplyAction : MailClientAction
	{
        public ReplyAction(MailHeader sourceMail, bool RearrangeMime)
            : base(sourceMail, RearrangeMime,
				 Zaltenor.MV.Localizer.Action_Reply_Name,
				 Zaltenor.MV.Localizer.Action_Reply_Description)
		{
			Kind = ActionType.ReplyMessage;
		}
	}
}
