/*
 * Runs a mail search dialog that turns the search text, the mail field boxes, the dates and the
 * check boxes into a SearchOptions flag set plus regular-expression filter strings for a caller to
 * read. When the form opens, the settings stored in AppContext are loaded into options and copied
 * onto the check boxes. On Search, CollectOptions rebuilds options from the visible tab and the
 * check boxes, and ExecuteSearch saves them and records the search text. Subscribers to
 * searchCompleted then read the getters while advancedSearch is still true.
 * SetAdvancedSearch(false) then resets options, after which the file-type getters report every
 * type as included. The SearchEml, SearchMSG and SearchPST flags each mark a file type as
 * excluded, not included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using Zaltenor.Forms;
using Zaltenor.Mail;
using Zaltenor.MV;
using AppContext = Zaltenor.MV.AppContext;
using Localizer = Zaltenor.MV.Localizer;
using Helper = Zaltenor.Mail.Helper;

namespace Dialogs
{
    internal partial class SearchMailForm : BaseForm
    {
        /// <summary>
        /// Called with the search text in place of AddToSearchHistory when it is passed to the
        /// constructor; when it is null, the form keeps its own history in the combo box.
        /// </summary>
        private Action<string> searchHistoryHandler;
        /// <summary>
        /// Built by CollectOptions and read by every getter; BuildSearchPattern shapes each filter
        /// from the regex and whole-word flags, so the same box can give different strings as
        /// options change.
        /// </summary>
        private SearchOptions options;
        /// <summary>
        /// True only from the start of a search click until its end; while it is false, the
        /// Includes methods report every file type as included.
        /// </summary>
        private bool advancedSearch;
        /// <summary>
        /// In container mode the path names a mail container, the file-type boxes are disabled and
        /// CollectOptions sets no file-type exclusion flag.
        /// </summary>
        private bool searchInPst;
        /// <summary>
        /// Raised with null EventArgs after a search click, while options still hold the collected
        /// values.
        /// </summary>
        private EventHandler<EventArgs> searchCompleted;
        /// <summary>
        /// Used only when the stored options string fails to parse.
        /// </summary>
        private static readonly SearchOptions DefaultOptions = SearchOptions.SearchSubFolders;

        public void AddSearchCompleted(EventHandler<EventArgs> handler)
        {
            searchCompleted += handler;
        }

        public void RemoveSearchCompleted(EventHandler<EventArgs> handler)
        {
            searchCompleted -= handler;
        }

        /// <summary>
        /// Exposes the combo so that callers and AddToSearchHistory can edit its list of recent
        /// searches.
        /// </summary>
        public ComboBoxEdit GetSearchCombo()
        {
            return searchComboBox;
        }

        public SearchMailForm(Action<string> historyHandler = null)
        {
            InitializeComponent();
            // The defaults read AppContext settings, so they run only at run time and not in the
            // designer.
            if (!DesignMode)
            {
                searchHistoryHandler = historyHandler;
                InitializeDefaults();
            }
        }

        ~SearchMailForm() { }

        public string GetPath()
        {
            return pathEdit.Text;
        }

        /// <summary>
        /// A null path leaves the current text unchanged; SetSearchText follows the same rule.
        /// </summary>
        public void SetPath(string path)
        {
            if (path != null) pathEdit.Text = path;
        }

        public bool IsSearchInPst()
        {
            return searchInPst;
        }

        /// <summary>
        /// Container mode disables the path editor, so the container chosen by OpenPath cannot be
        /// swapped through the browse button; it also disables the three file-type boxes.
        /// </summary>
        public void SetSearchInPst(bool value)
        {
            searchInPst = value;
            lookInLabel.Text = searchInPst ? Localizer.Form_SearchMail_LookInPST : Localizer.Form_SearchMail_LookInDirectory;
            pathEdit.Enabled = !searchInPst;
            emlCheckEdit.Enabled = !searchInPst;
            msgCheckEdit.Enabled = !searchInPst;
            pstCheckEdit.Enabled = !searchInPst;
        }

        public string GetHeaderFilter()
        {
            return BuildSearchPattern(headerTextEdit.Text);
        }

        public string GetFromFilter()
        {
            return BuildSearchPattern(fromTextEdit.Text);
        }

        public string GetCcFilter()
        {
            return BuildSearchPattern(ccTextEdit.Text);
        }

        public string GetToFilter()
        {
            return BuildSearchPattern(toTextEdit.Text);
        }

        public string GetSubjectFilter()
        {
            return BuildSearchPattern(subjectTextEdit.Text);
        }

        public string GetBodyFilter()
        {
            return BuildSearchPattern(bodyTextEdit.Text);
        }

        /// <summary>
        /// An empty date editor is detected as DateTime.MinValue by IsSearchEmpty and IsValidRange.
        /// </summary>
        public DateTime GetStartDate()
        {
            return startDateEdit.DateTime;
        }

        public DateTime GetEndDate()
        {
            return endDateEdit.DateTime;
        }

        public string GetSearchText()
        {
            return BuildSearchPattern(searchComboBox.Text);
        }

        public void SetSearchText(string text)
        {
            if (text != null) searchComboBox.Text = text;
        }

        /// <summary>
        /// Returns true when the SearchEml flag is clear, because that flag marks exclusion;
        /// outside a search click every type counts as included. IncludesMsg and IncludesPst follow
        /// the same rule.
        /// </summary>
        public bool IncludesEml()
        {
            if (!IsAdvancedSearch())
                return true;

            return (options & SearchOptions.SearchEml) == 0;
        }

        public bool IncludesMsg()
        {
            if (!IsAdvancedSearch())
                return true;

            return (options & SearchOptions.SearchMSG) == 0;
        }

        public bool IncludesPst()
        {
            if (!IsAdvancedSearch())
                return true;

            return (options & SearchOptions.SearchPST) == 0;
        }

        /// <summary>
        /// Index 1 is the Advanced page, the second page added to the tab control.
        /// </summary>
        public bool IsAdvancedTabSelected()
        {
            return searchTabControl.SelectedTabPageIndex == 1;
        }

        public bool IsAdvancedSearch()
        {
            return advancedSearch;
        }

        /// <summary>
        /// Turning advanced search off puts options back to SearchSubFolders, SearchTextNotCC and
        /// SearchBody, which drops every regex, whole-word, match-case and exclusion flag; turning
        /// it on leaves options as they are.
        /// </summary>
        public void SetAdvancedSearch(bool value)
        {
            if (!value)
            {
                options = 0;
                options |= SearchOptions.SearchSubFolders;
                options |= SearchOptions.SearchTextNotCC;
                options |= SearchOptions.SearchBody;
            }
            advancedSearch = value;
        }

        /// <summary>
        /// True when no text filter and neither date is set, or when all three file types are
        /// excluded. Each filter is tested through BuildSearchPattern, which keeps empty text empty
        /// under every option, so an empty box counts as empty.
        /// </summary>
        public bool IsSearchEmpty()
        {
            if (
        string.IsNullOrEmpty(GetFromFilter()) &&
        string.IsNullOrEmpty(GetCcFilter()) &&
        string.IsNullOrEmpty(GetToFilter()) &&
        string.IsNullOrEmpty(GetSubjectFilter()) &&
        string.IsNullOrEmpty(GetHeaderFilter()) &&
        string.IsNullOrEmpty(GetBodyFilter()) &&
        string.IsNullOrEmpty(GetSearchText()))
            {
                if (GetStartDate().Equals(DateTime.MinValue) &&
                    GetEndDate().Equals(DateTime.MinValue))
                    return true;
            }

            if (!IncludesEml() && !IncludesMsg() && !IncludesPst())
                return true;

            return false;
        }

        public SearchOptions GetOptions()
        {
            return options;
        }

        public void SetOptions(SearchOptions value)
        {
            options = value;
        }

        /// <summary>
        /// Reloads the saved options and location before showing, so the check boxes show the
        /// options stored by the last search or close, not check-box changes left behind by a
        /// Cancel.
        /// </summary>
        public void ShowForm(Form owner = null)
        {
            LoadSettings();
            ApplyOptionsToControls();

            if (owner == null)
                Visible = true;
            else
                Show(owner);
        }

        public void OpenPath(string path)
        {
            Zaltenor.Toys.MailContainerPath containerPath;

            // A parseable container path or a mail container puts the form in container mode and
            // keeps the path as given; otherwise the path is treated as a folder, and a path that
            // Helper.IsMailFile accepts is replaced by the folder that holds it.
            if (Zaltenor.Toys.MailContainerPath.TryParse(path, out containerPath) || Helper.IsMailContainer(path))
            {
                SetSearchInPst(true);
                SetPath(path);
            }
            else
            {
                SetSearchInPst(false);
                if (Helper.IsMailFile(path))
                    SetPath(Path.GetDirectoryName(path));
                else
                    SetPath(path);
            }

            // Brings the check boxes back in line with options after the mode change.
            ApplyOptionsToControls();
        }

        /// <summary>
        /// Reapplies every caption from Localizer; the look-in label follows the same
        /// container-mode rule as SetSearchInPst.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            Text = Localizer.Form_SearchMail_Caption;
            lookInLabel.Text = IsSearchInPst() ? Localizer.Form_SearchMail_LookInPST : Localizer.Form_SearchMail_LookInDirectory;
            xtraTabPage1.Text = Localizer.Form_SearchMail_SearchTab;
            xtraTabPage2.Text = Localizer.Form_SearchMail_AdvancedSearchTab;
            labelControl1.Text = Localizer.Form_SearchMail_TextForSearch;
            dateGroup.Text = Localizer.Form_SearchMail_Date;
            labelControl4.Text = Localizer.Form_SearchMail_StartDate;
            labelControl5.Text = Localizer.Form_SearchMail_EndDate;
            optionsGroup.Text = Localizer.Form_SearchMail_FindOptions;
            simpleRegexCheckEdit.Text = Localizer.Form_SearchMail_UseRegularExp;
            subfoldersCheckEdit.Text = Localizer.Form_SearchMail_WithSubfolders;
            simpleButton1.Text = Localizer.Form_SearchMail_SearchButton;
            simpleButton2.Text = Zaltenor.Toys.Localizer.Cancel;
            emlCheckEdit.Text = Localizer.Form_SearchMail_LookInEml;
            msgCheckEdit.Text = Localizer.Form_SearchMail_LookInMsg;
            pstCheckEdit.Text = Localizer.Form_SearchMail_LookInPst;
            labelControl9.Text = Localizer.Form_SearchMail_From;
            labelControl10.Text = Localizer.Form_SearchMail_Subject;
            labelControl11.Text = Localizer.Form_SearchMail_HeaderText;
            labelControl13.Text = Localizer.Form_SearchMail_To;
            labelControl12.Text = Localizer.Form_SearchMail_CC;
            labelControl14.Text = Localizer.Form_SearchMail_Body;
            matchCaseCheckEdit.Text = Localizer.Form_SearchMail_MatchCase;
            wholeWordCheckEdit.Text = Localizer.Form_SearchMail_MatchWholeWord;
            regexCheckEdit.Text = Localizer.Form_SearchMail_UseRegularExp;
        }

        internal void InitializeDefaults()
        {
            // The default path is the root of the drive of the user's profile, for example "C:\"
            // (Mono has no system folder to take it from).
            SetPath(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)));
            LoadSettings();
            ApplyOptionsToControls();
        }

        /// <summary>
        /// Saves options and location first, then records the raw combo text rather than its
        /// pattern, either through the caller's handler or in the form's own history.
        /// </summary>
        internal void ExecuteSearch()
        {
            SaveSettings();
            if (searchHistoryHandler != null)
            {
                searchHistoryHandler(searchComboBox.Text);
                return;
            }

            AddToSearchHistory(searchComboBox.Text);
        }

        /// <summary>
        /// Text already in the list stays where it is; new text goes to the top and the list is cut
        /// to ten entries, so an eleventh new search drops the bottom item.
        /// </summary>
        public void AddToSearchHistory(string text)
        {
            if (GetSearchCombo().Properties.Items.Contains(text))
                return;

            GetSearchCombo().Properties.Items.Insert(0, text);
            while (GetSearchCombo().Properties.Items.Count > 10)
                GetSearchCombo().Properties.Items.RemoveAt(GetSearchCombo().Properties.Items.Count - 1);
        }

        /// <summary>
        /// Copies options onto the check boxes and inverts the three exclusion flags:
        /// SearchSubFolders with SearchPST checks subfolders, .eml and .msg and clears .pst. Both
        /// regex boxes follow the one UseRegularExpress flag, and Match case follows InvariantCase.
        /// </summary>
        internal void ApplyOptionsToControls()
        {
            SuspendLayout();
            subfoldersCheckEdit.Checked = (options & SearchOptions.SearchSubFolders) != 0;
            emlCheckEdit.Checked = (options & SearchOptions.SearchEml) == 0;
            msgCheckEdit.Checked = (options & SearchOptions.SearchMSG) == 0;
            pstCheckEdit.Checked = (options & SearchOptions.SearchPST) == 0;
            simpleRegexCheckEdit.Checked = (options & SearchOptions.UseRegularExpress) != 0;
            regexCheckEdit.Checked = (options & SearchOptions.UseRegularExpress) != 0;
            matchCaseCheckEdit.Checked = (options & SearchOptions.InvariantCase) != 0;
            wholeWordCheckEdit.Checked = (options & SearchOptions.WholeWorldOnly) != 0;
            // Combo lookups follow Match case; OnMatchCaseChanged keeps this setting in step
            // afterwards.
            searchComboBox.Properties.CaseSensitiveSearch = matchCaseCheckEdit.Checked;
            ResumeLayout();
        }

        internal void SaveSettings()
        {
            // The flag set is stored as its ToString text and read back with Enum.Parse in
            // LoadSettings.
            string value = options.ToString();
            AppContext.GetSettings().SearchMailIOptions = value;
            AppContext.GetSettings().SearchFormLocation = Location;
        }

        /// <summary>
        /// An empty stored string keeps the current options, and a string that fails to parse falls
        /// back to DefaultOptions; the saved location is applied in both cases.
        /// </summary>
        internal void LoadSettings()
        {
            try
            {
                string value = AppContext.GetSettings().SearchMailIOptions;
                if (!string.IsNullOrEmpty(value))
                    options = (SearchOptions)Enum.Parse(typeof(SearchOptions), value);
            }
            catch
            {
                options = DefaultOptions;
            }

            Location = AppContext.GetSettings().SearchFormLocation;
        }

        void OnSearchClick(object sender, EventArgs e)
        {
            // On the Advanced tab the combo text is cleared, so GetSearchText returns empty and
            // only the field filters apply.
            if (xtraTabPage1.Visible && !string.IsNullOrEmpty(searchComboBox.Text))
                SetSearchText(searchComboBox.Text);
            else
                SetSearchText(string.Empty);

            // This must come before CollectOptions and the event, so that subscribers see the
            // collected exclusion flags through the Includes getters.
            SetAdvancedSearch(true);

            CollectOptions();

            Visible = false;

            ExecuteSearch();

            if (searchCompleted != null)
                searchCompleted(this, null);

            // Resets options once the subscribers have run; any getter called after this point
            // builds its pattern from the reset flags.
            SetAdvancedSearch(false);
        }

        void OnCancelClick(object sender, EventArgs e)
        {
            Visible = false;
        }

        /// <summary>
        /// A close by the user becomes hiding, so the same instance can be shown again. Whatever
        /// the reason for closing, the controls are still collected, saved and recorded in history
        /// as in a search, but searchCompleted is not raised.
        /// </summary>
        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Visible = false;
            }

            CollectOptions();
            ExecuteSearch();
            SetAdvancedSearch(false);
        }

        /// <summary>
        /// Starts the folder browser at the current path, or at the last folder opened when the
        /// path is empty, and stores a confirmed choice as the new last folder.
        /// </summary>
        void OnPathButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var browseDialog = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(GetPath()))
                browseDialog.SelectedPath = GetPath();
            else
                browseDialog.SelectedPath = AppContext.GetSettings().LastOpenFolder;

            if (DialogResult.OK == browseDialog.ShowDialog(Zaltenor.Toys.Context.MainForm))
            {
                AppContext.GetSettings().LastOpenFolder = browseDialog.SelectedPath;
                SetPath(browseDialog.SelectedPath);
            }
        }

        /// <summary>
        /// Rebuilds options from zero out of the controls. The simple tab sets SearchBody and
        /// SearchTextNotCC when there is search text, and it clears every Advanced box so that old
        /// field filters cannot mix with that text. The Advanced tab sets SearchBody for From, To,
        /// CC or Subject, and SearchTextNotCC for Body or Header text.
        /// </summary>
        void CollectOptions()
        {
            options = 0;

            if (xtraTabPage1.Visible)
            {
                // Options were just set to zero, so GetSearchText builds a plain pattern here;
                // only whether it is empty matters.
                if (!string.IsNullOrEmpty(GetSearchText()))
                {
                    options |= SearchOptions.SearchBody;
                    options |= SearchOptions.SearchTextNotCC;
                }

                fromTextEdit.Text = string.Empty;
                toTextEdit.Text = string.Empty;
                ccTextEdit.Text = string.Empty;
                subjectTextEdit.Text = string.Empty;
                bodyTextEdit.Text = string.Empty;
                headerTextEdit.Text = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(GetFromFilter()) || !string.IsNullOrEmpty(GetToFilter()) ||
                    !string.IsNullOrEmpty(GetCcFilter()) || !string.IsNullOrEmpty(GetSubjectFilter()))
                    options |= SearchOptions.SearchBody;
                if (!string.IsNullOrEmpty(GetBodyFilter()) || !string.IsNullOrEmpty(GetHeaderFilter()))
                    options |= SearchOptions.SearchTextNotCC;
            }

            if (subfoldersCheckEdit.Checked)
                options |= SearchOptions.SearchSubFolders;
            // In container mode no exclusion flag is set, so every file type stays included.
            if (!searchInPst)
            {
                if (!emlCheckEdit.Checked)
                    options |= SearchOptions.SearchEml;
                if (!msgCheckEdit.Checked)
                    options |= SearchOptions.SearchMSG;
                if (!pstCheckEdit.Checked)
                    options |= SearchOptions.SearchPST;
            }
            // Each tab has its own regex box, and only the box on the visible tab counts.
            if (xtraTabPage1.Visible ? simpleRegexCheckEdit.Checked : regexCheckEdit.Checked)
                options |= SearchOptions.UseRegularExpress;
            if (matchCaseCheckEdit.Checked)
                options |= SearchOptions.InvariantCase;
            if (wholeWordCheckEdit.Checked)
                options |= SearchOptions.WholeWorldOnly;
        }

        /// <summary>
        /// An unset date on either side never limits the range; otherwise the start must not come
        /// after the end, and equal days pass.
        /// </summary>
        bool IsValidRange(DateTime start, DateTime end)
        {
            bool endEmpty = end.Equals(DateTime.MinValue);
            bool startEmpty = start.Equals(DateTime.MinValue);

            if (endEmpty || startEmpty)
                return true;

            return start <= end;
        }

        /// <summary>
        /// Puts a backslash before each listed character so that it matches literally, so "a.b"
        /// becomes "a\.b"; text with none of these characters is returned as it is, without
        /// building a new string.
        /// </summary>
        string EscapeSpecialChars(string text)
        {
            char[] chars = { '^', '$', '[', ']', '{', '}', '.', ',', '\\', '?', '+', '*', '&', ':', '%', '<', '>' };

            if (text.IndexOfAny(chars) != -1)
            {
                List<char> symbols = new List<char>(chars);

                StringBuilder sb = new StringBuilder();

                foreach (char ch in text)
                {
                    if (symbols.Contains(ch)) sb.Append('\\');
                    sb.Append(ch);
                }

                return sb.ToString();
            }

            return text;
        }

        /// <summary>
        /// Without the regex option, special characters are escaped and the text becomes a regular
        /// expression for a substring match, or for a whole word. Example: "a.b" gives ".*a\.b.*", or
        /// "\ba\.b\b" with whole word. Empty text always stays empty, so IsSearchEmpty can test for
        /// it.
        /// </summary>
        string BuildSearchPattern(string text)
        {
            var res = text;
            if ((options & SearchOptions.UseRegularExpress) == 0)
            {
                res = EscapeSpecialChars(res);
                if ((options & SearchOptions.WholeWorldOnly) == 0)
                    res = res.Length > 0 ? ".*" + res + ".*" : string.Empty;
                else
                    res = res.Length > 0 ? @"\b" + res + @"\b" : string.Empty;
            }
            else
            {
                // With both regex and whole word, quote sequences become asterisks in this order:
                // "*'*", then "*'", then each double quote each turn into "*". The result is then
                // wrapped in double quotes, so x"y gives "x*y". With regex alone the text passes
                // through unchanged.
                if ((options & SearchOptions.WholeWorldOnly) != 0)
                {
                    res = res.Replace("*'*", "*");
                    res = res.Replace("*'", "*");
                    res = res.Replace("\"", "*");
                    res = res.Length > 0 ? '"' + res + '"' : string.Empty;
                }
            }

            return res;
        }

        /// <summary>
        /// A cleared value is always accepted; otherwise the edit is cancelled if the new start
        /// would come after the current end. OnEndDateChanging makes the same check from the other
        /// side.
        /// </summary>
        void OnStartDateChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue == null)
                return;

            e.Cancel = !IsValidRange((DateTime) e.NewValue, endDateEdit.DateTime);
        }

        void OnEndDateChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue == null)
                return;

            e.Cancel = !IsValidRange(startDateEdit.DateTime, (DateTime) e.NewValue);
        }

        /// <summary>
        /// Puts keyboard focus in the search box each time the form is activated.
        /// </summary>
        void OnActivated(object sender, EventArgs e)
        {
            Focus();
            searchComboBox.Focus();
        }

        void OnMatchCaseChanged(object sender, EventArgs e)
        {
            searchComboBox.Properties.CaseSensitiveSearch = matchCaseCheckEdit.Checked;
        }
    }
}
