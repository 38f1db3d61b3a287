/*
 * Event arguments that carry the MailHeader chosen in a mail list. The delete variant adds a flag
 * for using the recycle bin.
 */
using System;
using System.Security.Cryptography;
using Zaltenor.MailDex.Lib;
using Zaltenor.Mail;
using Zaltenor.Toys;
using Zaltenor.MV.Actions;

namespace Zaltenor.MV.Controls
{
    public class MailListChoseArgs : EventArgs
    {
        private MailHeader mail;

        public MailListChoseArgs(MailHeader mail)
        {
            this.mail = mail;
        }

        public MailHeader Mail
        {
            get { return this.mail; }
        }
    }

    public class MailListDeleteArgs : MailListChoseArgs
    {
        /// <summary>
        /// The initializer's true is always replaced by the constructor's argument.
        /// </summary>
        private bool useRecycleBin = true;

        public MailListDeleteArgs(MailHeader mail, bool useRecycleBin) : base(mail)
        {
            this.useRecycleBin = useRecycleBin;
        }

        public bool UseRecycleBin
        {
            get { return this.useRecycleBin; }
        }
    }
}
