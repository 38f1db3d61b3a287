using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.MailDex.Lib.Readers;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;

namespace Dialogs
{
    /// <summary>
    /// The search dialog under the names the main window uses.
    /// </summary>
    internal class SearchForm : SearchMailForm
    {
        public SearchForm(Action<string> historyHandler = null)
            : base(historyHandler)
        {
        }

        public void AddSearchRequested(EventHandler<EventArgs> handler) { AddSearchCompleted(handler); }
        public void SetSearchFolder(string path) { OpenPath(path); }
        public void StartSearch(string text) { SetSearchText(text); }
        public void AddHistoryItem(string text) { AddToSearchHistory(text); }
        public SearchOptions GetSearchOptions() { return GetOptions(); }
        public void SetSearchOptions(SearchOptions value) { SetOptions(value); }
    }

    /// <summary>
    /// The patterns of one search (null: any text): Header is the transport header's, Text the
    /// general text's; with AdvancedSearch and AdvancedPage both set every pattern must match.
    /// </summary>
    internal class SearchCriteria
    {
        public Regex From;
        public Regex To;
        public Regex Cc;
        public Regex Subject;
        public Regex Header;
        public Regex Text;
        public Regex Body;
        public SearchOptions Options;
        public bool AdvancedSearch;
        public bool AdvancedPage;
    }
}

namespace Zaltenor.MV.Jobs
{
    /// <summary>
    /// Opens a folder (or container) as OpenFolder does, keeping only the mails the filter accepts.
    /// </summary>
    internal class SearchFolderJob : OpenFolder
    {
        private readonly Func<MailHeader, IMailItem, Dialogs.SearchCriteria, bool> filter;
        private readonly Dialogs.SearchCriteria criteria;

        public SearchFolderJob(string path, bool recursively, Func<MailHeader, IMailItem, Dialogs.SearchCriteria, bool> filter, Dialogs.SearchCriteria criteria)
            : base(path, recursively)
        {
            this.filter = filter;
            this.criteria = criteria;
        }

        public override MailHeader MailHeaderFromFile(string path)
        {
            MailHeader header = base.MailHeaderFromFile(path);
            return header != null && Matches(header) ? header : null;
        }

        internal override void EnumerateReader(IReader reader, MailHeaderHandler handler, bool recursive, string folderPath = "", bool notify = true)
        {
            base.EnumerateReader(reader, (header, addToFound) => handler(header, addToFound && Matches(header)), recursive, folderPath, notify);
        }

        /// <summary>The filter gets the mail itself for the body, or null when it cannot be read.</summary>
        private bool Matches(MailHeader header)
        {
            IMailItem mail = null;
            try
            {
                mail = new MessageMailItem(header);
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex, ErrorLevel.Warning);
            }
            try
            {
                return filter(header, mail, criteria);
            }
            finally
            {
                if (mail != null)
                    mail.Dispose();
            }
        }
    }
}
