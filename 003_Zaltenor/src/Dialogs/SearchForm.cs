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
    /// The search dialog under the names its callers use: the main window's and SearchMailAction's.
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

        public void B(string path) { SetPath(path); }
        public string b() { return GetPath(); }
        public SearchOptions K() { return GetOptions(); }
        public void A(Form owner) { ShowForm(owner); }
        public bool j() { return IsSearchEmpty(); }
        public bool i() { return IsAdvancedSearch(); }
        public bool J() { return IsAdvancedTabSelected(); }
        public string D() { return GetFromFilter(); }
        public string E() { return GetToFilter(); }
        public string d() { return GetCcFilter(); }
        public string e() { return GetSubjectFilter(); }
        public string c() { return GetHeaderFilter(); }
        public string g() { return GetSearchText(); }
        public string F() { return GetBodyFilter(); }
        public DateTime f() { return GetStartDate(); }
        public DateTime G() { return GetEndDate(); }
        public bool H() { return IncludesMsg(); }
        public bool h() { return IncludesEml(); }
        public bool I() { return IncludesPst(); }
    }

    /// <summary>
    /// The patterns of one search (null: any text) under SearchMailAction's names: a from, B to,
    /// b CC, C subject, c transport header, D the general text, A body; axs the options, axt/axu
    /// advanced search and advanced page (both set: every pattern must match).
    /// </summary>
    internal class SearchCriteria
    {
        public Regex a;
        public Regex B;
        public Regex b;
        public Regex C;
        public Regex c;
        public Regex D;
        public Regex A;
        public SearchOptions axs;
        public bool axt;
        public bool axu;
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
