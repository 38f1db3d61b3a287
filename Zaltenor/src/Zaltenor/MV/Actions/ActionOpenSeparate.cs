/*
 * Opens one mail in a separate window. The link is treated as a mail header: mails inside
 * container formats are loaded through GetMailFromHeader, other files are wrapped in a
 * MessageMailItem, and the result is shown over the main form.
 */
using System;
using Zaltenor.Mail;
using Zaltenor.MV.Ribbon;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;

namespace Zaltenor.MV.Actions
{
    public class ActionOpenSeparate : Zaltenor.Toys.Action
    {
        private MailLink A;

        public ActionOpenSeparate(MailLink link)
            : base(Localizer.Action_OpenMail_Name, Localizer.Action_OpenMail_Description)
        {
            this.A = link;
        }

        protected override void DoWork()
        {
            try
            {
                IMailItem mailItem = (IMailItem)null;
                MailHeader mailHeader = this.A as MailHeader;
                if (((MailLink)mailHeader).SourceFormat.IsMailContainer())
                    mailItem = mailHeader.GetMailFromHeader();
                else
                    mailItem = (IMailItem)new MessageMailItem(mailHeader);
                MailFormInNewWindowEx.DisplayEmail(mailItem, Context.MainForm);
            }
            catch (Exception ex)
            {
                // Errors while loading or showing the mail are traced rather than raised.
                Tracer.TraceException(ex, true, ErrorLevel.Error);
            }
        }
    }
}
