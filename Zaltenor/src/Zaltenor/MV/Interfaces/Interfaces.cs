/*
 * Declares a view contract that raises selection and browse events and copies the selected mail
 * headers into a caller's collection, plus a license contract that adds an attachment-save check.
 */
using System;
using System.Collections.Generic;


namespace Zaltenor.MV.Interfaces
{
    public enum ChosenType { None, Single, Multiple }
    public interface IEnumeratableView
    {
        event EventHandler<ChosenEventArgs> SelectionChanged;
        event EventHandler<ChosenEventArgs> MailBrowsed;

        ChosenType SelectionType { get; }

        void SelectionCollect(ICollection<Zaltenor.Mail.MailHeader> mails);
    };


    public interface ICopyProtection : LP.ILicense
    {
        bool AllowAttachmentSave();
    };
}
