/*
 * Edit-and-forward is the reply-and-forward action built with its second flag set to true and its
 * actionType set to EditAndForward.
 */
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.Forms;
using Zaltenor.MV.Controls;

namespace Zaltenor.MV.Actions
{
    public class ActionEditAndForward : ActionReplyAndForward
    {
        public ActionEditAndForward(MailHeader header)
            : base(header, true)
        {
            actionType = ActionType.EditAndForward;
        }
    }
}
