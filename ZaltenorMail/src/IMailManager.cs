using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    /// <summary>
    /// Describes an application module that manages mail loading and storing.
    /// </summary>
    public interface IMailManager : IAppModule
    {
        event EventHandler<ProgressStatusEventArgs> ProgressStep;
        event EventHandler<ProgressExceptionEventArgs> ProgressException;

        /// <summary>
        /// Returns a count and adds the found headers to the given collection.
        /// </summary>
        long CollectHeaders(IEnumerable<string> paths, ICollection<MailHeader> to);
        long CollectHeaders(IEnumerable<MailLink> links, ICollection<MailHeader> to);
        /// <summary>
        /// Load message from MailLink
        /// </summary>
        MailItem LoadMail(MailLink info);

        /// <summary>
        /// Load message from file with entryid
        /// </summary>
        MailItem LoadMail(string sourcePath, string entryId, MailFileFormat sourceFormat);
        /// <summary>
        /// Unlike LoadMail, a failure here may throw instead of being handled.
        /// </summary>
        MailItem LoadMailUnsafe(MailLink info);

        void SaveMail(MailLink info, string path);

        IMailEnumerator EnumerateMails(MailLink[] array);

        /// <summary>
        /// Adds matching headers to the given collection and returns how many were found.
        /// </summary>
        long SearchMails(string[] paths, string regex, SearchOptions options, ICollection<MailHeader> to);
    }
}
