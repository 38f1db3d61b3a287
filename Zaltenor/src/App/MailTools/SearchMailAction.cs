/*
 * Searches a folder of mail on a background worker, testing each message against criteria taken
 * from a search form and streaming hits into a mail table. DoWork turns the form's filters into
 * regular expressions with PrepareCriteria, starts a SearchFolderJob on a BackgroundWorker with
 * Matches as its test, and blocks on a modal wait form. The worker's progress events add found
 * headers to the table or update the wait form's text. Its completion closes the wait form and
 * clears the main window's status image. Canceling or closing the wait form stops and disposes the
 * worker and runs the same completion steps.
 */
namespace App.MailTools {
    using App.Explorer;
    using Dialogs;
    using Zaltenor.Forms;
    using Zaltenor.Mail;
    using Zaltenor.MV;
    using Zaltenor.MV.Jobs;
    using Zaltenor.SmartFormats.Converters;
    using Zaltenor.Toys;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Localizer = Zaltenor.MV.Localizer;
    using MainForm = Zaltenor.MV.Interfaces.IViewerStatus;

    internal class SearchMailAction : Zaltenor.Toys.Action
    {
        private int searchedCount;
        private int foundCount;
        /// <summary>
        /// Either created by the first constructor or passed in by the second, which also sets its
        /// search path.
        /// </summary>
        private SearchForm searchForm;
        private IMailTable mailTable;
        private WaitForm waitForm;
        /// <summary>
        /// Set per search in DoWork and cleared by OnCancel; OnCompleted compares against it to
        /// tell a real worker completion from a cancel.
        /// </summary>
        private BackgroundWorker worker;
        private bool showSearchForm = true;
        private List<MailHeader> headers = new List<MailHeader>();
        private List<string> folders = new List<string>();
        private SearchCriteria criteria = new SearchCriteria();

        public SearchMailAction(IMailTable mailTable)
            : base(Localizer.Action_SearchMail_Name)
        {
            this.searchForm = new SearchForm();
            this.Initialize(mailTable);
        }

        public SearchMailAction(string folder, IMailTable mailTable, SearchForm searchForm)
            : base(Localizer.Action_SearchMail_Name)
        {
            this.searchForm = searchForm;
            this.searchForm.SetPath(folder);
            this.Initialize(mailTable);
        }

        ~SearchMailAction()
        {
        }

        public bool ShowSearchForm
        {
            get
            {
                return this.showSearchForm;
            }
            set
            {
                this.showSearchForm = value;
            }
        }

        /// <summary>
        /// Runs on the worker thread; Result is set to the job only when Run returns true, so a run
        /// that returns false leaves it null.
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is IJob)
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                IJob job = e.Argument as IJob;
                if (job.Run(backgroundWorker))
                    e.Result = (object)job;
            }
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A header list adds found mails to the table, a string becomes the wait form's status
            // text, and other states are ignored.
            if (e.UserState != null)
            {
                if (e.UserState is List<MailHeader>)
                {
                    List<MailHeader> userState = e.UserState as List<MailHeader>;
                    // ToArray copies the headers before the list is cleared, so the table keeps
                    // them.
                    this.mailTable.Add(userState.ToArray());
                    userState.Clear();
                }
                else
                {
                    if (!(e.UserState is string))
                        return;
                    string userState = e.UserState as string;
                    this.waitForm.Description = userState;
                }
            }
        }

        private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When called from OnCancel the sender is this action and worker is already null, so
            // the test fails before the null event args are read.
            if (sender == (object)this.worker && e.Result is SearchFolderJob)
            {
                OpenFolder openFolder = e.Result as OpenFolder;
                if (openFolder.pendingHeaders.Count > 0)
                    this.mailTable.Add(openFolder.pendingHeaders.ToArray());
            }
            this.waitForm.Close();
            (Context.MainForm as MainForm).StatusActionImage = null;
            (Context.MainForm as MainForm).UpdateStatusForm();
        }

        /// <summary>
        /// Passed to SearchFolderJob as its test; the date range is checked first, so a message
        /// outside it fails before any text search.
        /// </summary>
        private bool Matches(MailHeader header, IMailItem mailItem, SearchCriteria searchCriteria)
        {
            if (!this.IsInDateRange(header.SubmitTime))
                return false;
            bool headerMatched = false;
            bool bodyMatched = false;
            // LookInHeader in the scope turns on header search, LookInBody body search.
            bool searchHeader = (searchCriteria.Options & SearchOptions.LookInHeader) != 0;
            bool searchBody = (searchCriteria.Options & SearchOptions.LookInBody) != 0;
            if (searchHeader)
                headerMatched = this.MatchesHeader(header, searchCriteria);
            // matchAll holds when advanced search is on and the advanced tab is selected; then
            // every enabled scope must match.
            bool matchAll = searchCriteria.AdvancedSearch && searchCriteria.AdvancedPage;
            // In simple mode the body is read only when the header didn't match. For example, with
            // header and body scopes and search text found in the subject, the body is skipped
            // entirely. In matchAll mode the body is read only if the header scope is off or has
            // already matched.
            if (matchAll ? searchBody && (!searchHeader || searchHeader & headerMatched) : !headerMatched && searchBody)
            {
                try
                {
                    if (mailItem != null)
                        bodyMatched = this.MatchesBody(mailItem, searchCriteria);
                }
                catch (Exception ex)
                {
                    // Body errors are traced at info level and leave bodyMatched false rather than
                    // ending the search.
                    Tracer.TraceException(ex, false, ErrorLevel.Info);
                }
            }
            // With search text in simple mode, a hit in either the header or the body is enough.
            if (searchCriteria.Text != null && !matchAll)
                return bodyMatched | headerMatched;
            // Otherwise each enabled scope must have matched; with neither scope enabled the
            // message passes.
            if (searchHeader && !headerMatched || searchBody && !bodyMatched)
                return false;
            return true;
        }

        private void PrepareCriteria()
        {
            // Singleline lets '.' match newlines, so a pattern can span lines of a body.
            RegexOptions options = RegexOptions.Singleline;
            // CaseSens in the scope means case-sensitive; without it patterns ignore case.
            if ((this.searchForm.GetOptions() & SearchOptions.CaseSens) == 0)
                options |= RegexOptions.IgnoreCase;
            this.criteria.From = this.CreateRegex(options, this.searchForm.GetFromFilter());
            this.criteria.To = this.CreateRegex(options, this.searchForm.GetToFilter());
            this.criteria.Cc = this.CreateRegex(options, this.searchForm.GetCcFilter());
            this.criteria.Subject = this.CreateRegex(options, this.searchForm.GetSubjectFilter());
            this.criteria.Header = this.CreateRegex(options, this.searchForm.GetHeaderFilter());
            this.criteria.Text = this.CreateRegex(options, this.searchForm.GetSearchText());
            // When search text is given, it also becomes the body pattern and the body filter
            // field is not used.
            if (this.criteria.Text != null)
                this.criteria.Body = this.CreateRegex(options, this.searchForm.GetSearchText());
            else
                this.criteria.Body = this.CreateRegex(options, this.searchForm.GetBodyFilter());
            this.criteria.Options = this.searchForm.GetOptions();
            this.criteria.AdvancedSearch = this.searchForm.IsAdvancedSearch();
            this.criteria.AdvancedPage = this.searchForm.IsAdvancedTabSelected();
        }

        protected override void DoWork()
        {
            DialogResult result = DialogResult.Cancel;
            if (this.showSearchForm)
            {
                ((Form)this.searchForm).StartPosition = FormStartPosition.Manual;
                ((Form)this.searchForm).Location = Zaltenor.MV.AppContext.GetSettings().SearchFormLocation;
                this.searchForm.ShowForm(null);
            }
            else
                result = DialogResult.OK;
            // A form with no criteria ends the action before any worker starts.
            if (this.searchForm.IsSearchEmpty())
                return;
            if (DialogResult.OK == result)
            {
                (Context.MainForm as MainForm).StatusActionImage = Activation.UiResources.Picture34();
                this.PrepareCriteria();
                this.searchedCount = 0;
                this.foundCount = 0;
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.DoWork += new DoWorkEventHandler(this.OnDoWork);
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnProgressChanged);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnCompleted);
                this.worker = backgroundWorker;
                // FindRecursively in the options makes the job include subfolders.
                bool includeSubfolders = (this.searchForm.GetOptions() & SearchOptions.FindRecursively) != 0;
                IJob job = new SearchFolderJob(this.searchForm.GetPath(), includeSubfolders, new Func<MailHeader, IMailItem, SearchCriteria, bool>(this.Matches), this.criteria);
                // The worker starts before the wait form exists; its progress and completion
                // events are posted to this UI thread and run only once ShowDialog pumps messages,
                // by which time waitForm is set.
                this.worker.RunWorkerAsync((object)job);
                try
                {
                    this.waitForm = new WaitForm(Localizer.Action_SearchMail_Name);
                    this.waitForm.ShowInTaskbar = false;
                    this.waitForm.Cancel += new EventHandler(this.OnCancel);
                    // Closing the wait form, whether by its own close or by OnCompleted, routes
                    // through OnCancel.
                    this.waitForm.FormClosing += new FormClosingEventHandler(this.OnWaitFormClosing);
                    ((BaseForm)this.waitForm).ShowDialog();
                }
                finally
                {
                    if (this.waitForm != null)
                        this.waitForm.Dispose();
                }
            }
        }

        private void OnWaitFormClosing(object sender, FormClosingEventArgs e)
        {
            this.OnCancel((object)this, EventArgs.Empty);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Setting worker to null before calling OnCompleted makes repeated cancels return here
            // and keeps OnCompleted from reading its null arguments.
            if (this.worker == null)
                return;
            if (this.worker.IsBusy)
                this.worker.CancelAsync();
            this.worker.Dispose();
            this.worker = (BackgroundWorker)null;
            this.OnCompleted((object)this, (RunWorkerCompletedEventArgs)null);
        }

        private Regex CreateRegex(RegexOptions options, string pattern)
        {
            // An empty pattern gives null, and an invalid one shows a warning and also gives null;
            // IsMatch treats a null regex as a criterion that always passes.
            if (!string.IsNullOrEmpty(pattern))
            {
                try
                {
                    return new Regex(pattern, options);
                }
                catch (ArgumentException)
                {
                    NotifyBox.ShowWarning(Localizer.Form_SearchMail_WrongMask);
                }
            }
            return (Regex)null;
        }

        private void Initialize(IMailTable table)
        {
            this.OnlySingle = true;
            this.CanBeCanceled = true;
            this.mailTable = table;
        }

        private bool IsFormatSelected(MailFileFormat format)
        {
            if (format == MailFileFormat.MSG && this.searchForm.IncludesMsg() || format == MailFileFormat.EML && this.searchForm.IncludesEml() || format == MailFileFormat.PST && this.searchForm.IncludesPst())
                return true;
            return false;
        }

        private bool IsInDateRange(DateTime time)
        {
            // Time of day is dropped, so a message sent late on the end date still counts as
            // inside the range.
            DateTime date = new DateTime(time.Year, time.Month, time.Day);
            // DateTime.MinValue from the form means no bound on that side.
            bool noStartDate = this.searchForm.GetStartDate().Equals(DateTime.MinValue);
            bool noEndDate = this.searchForm.GetEndDate().Equals(DateTime.MinValue);
            if (noStartDate & noEndDate || noStartDate && date <= this.searchForm.GetEndDate() || noEndDate && date >= this.searchForm.GetStartDate())
                return true;
            return date >= this.searchForm.GetStartDate() && date <= this.searchForm.GetEndDate();
        }

        private bool MatchesHeader(MailHeader header, SearchCriteria searchCriteria)
        {
            string subject = header.Subject != null ? header.Subject : string.Empty;
            string from = header.From != null ? header.From.ToString() : string.Empty;
            string to = header.To != null ? header.To.ToString() : string.Empty;
            string cc = header.CC != null ? header.CC.ToString() : string.Empty;
            string bcc = header.BCC != null ? header.BCC.ToString() : string.Empty;
            // Search text is tried against subject, from, to, cc and bcc, and one hit is enough.
            if (searchCriteria.Text != null)
            {
                bool flag = false;
                if (searchCriteria.Text.IsMatch(subject) || searchCriteria.Text.IsMatch(from) || searchCriteria.Text.IsMatch(to) || searchCriteria.Text.IsMatch(cc) || searchCriteria.Text.IsMatch(bcc))
                    flag = true;
                return flag;
            }
            // Without search text each set field filter must match; unset ones pass through
            // IsMatch.
            return this.IsMatch(searchCriteria.From, from) && this.IsMatch(searchCriteria.To, to) && this.IsMatch(searchCriteria.Cc, cc) && this.IsMatch(searchCriteria.Subject, subject);
        }

        private bool IsMatch(Regex regex, string text)
        {
            if (regex == null)
                return true;
            // An empty field fails a set filter even if the pattern could match empty text.
            if (string.IsNullOrEmpty(text))
                return false;
            return regex.IsMatch(text);
        }

        private bool MatchesBody(IMailItem mailItem, SearchCriteria searchCriteria)
        {
            if (mailItem == null)
                return false;
            string bodyText = string.Empty;
            // HTML is converted to text, and RTF is loaded into a RichTextBox to read its plain
            // text; a failure in either leaves bodyText empty.
            switch (mailItem.BodyType)
            {
                case BodyType.Text:
                    bodyText = mailItem.Body;
                    break;
                case BodyType.Html:
                    try
                    {
                        if (!string.IsNullOrEmpty(mailItem.Body))
                        {
                            bodyText = new Html2Txt().Convert(mailItem.Body);
                            break;
                        }
                        break;
                    }
                    catch
                    {
                        break;
                    }
                case BodyType.RTF:
                    try
                    {
                        if (!string.IsNullOrEmpty(mailItem.Body))
                        {
                            RichTextBox richTextBox = new RichTextBox();
                            richTextBox.Rtf = mailItem.Body;
                            Application.DoEvents();
                            bodyText = richTextBox.Text;
                            break;
                        }
                        break;
                    }
                    catch
                    {
                        break;
                    }
            }
            // An empty result from any body type falls back to BodyAsPlainText.
            if (string.IsNullOrEmpty(bodyText))
                bodyText = mailItem.BodyAsPlainText;
            // The body pattern and the transport header pattern must both pass; a pattern that is
            // not set passes.
            return this.IsMatch(searchCriteria.Body, bodyText) && this.IsMatch(searchCriteria.Header, mailItem.TransportHeader);
        }

        private void ReportSearchProgress()
        {
            this.waitForm.Description = string.Format(Localizer.Action_SearchMail_Progress, (object)this.searchedCount, (object)this.foundCount);
            if (!this.ReportProgress())
                throw new CancelException();
        }
    }
}
