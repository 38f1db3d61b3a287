/*
 * Tests that build the progress window, the licence reminder and the folder tree, show them, drive
 * them through their buttons or properties and check what they display afterwards. Each test body
 * is handed to OnUiThread, and anything that needs window messages handled is waited for with
 * PumpUntil. Find looks up named controls inside the licence reminder, whose controls are nested.
 * The tree test makes its own folder chain in the temp folder before the body runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zaltenor.Forms;
using Zaltenor.LP;
using Zaltenor.LP.Forms;
using Zaltenor.Toys;

namespace Tests
{
    using static Ui;

    // Zaltenor.Forms windows (ZaltenorForms) and the licence reminder of ZaltenorLP, shown non-modally
    // on a UI thread of their own and driven through their buttons.
    public class FormsTests
    {
        /// <summary>
        /// Polls the condition and calls Application.DoEvents between checks, so that Show, clicks
        /// and events the forms raise get processed, sleeping 10 ms a round. It gives up after 10
        /// seconds without throwing, so a timeout shows up as a failed assert in the caller rather
        /// than here.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Controls.Find with true searches nested containers as well. Single throws when the name
        /// is missing or found twice, and the cast throws when the control is not a T.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ProgressFormRunsItsWorkOnceShownAndShowsWhatItReports()
        {
            OnUiThread(() =>
            {
                // The variable is declared before the form is built so that the work lambda can
                // capture it and report through form.Progress.
                ProgressForm form = null;
                List<bool> canceled = new List<bool>();
                // Three reports with Total 3 and Step 1, 2 and 3; each text holds a '|' that the
                // label is expected to show as a line break.
                form = new ProgressForm("Export", () =>
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        ProgressStatusEventArgs e = new ProgressStatusEventArgs();
                        e.Status.Total = 3;
                        e.Status.Step = i;
                        e.Status.Text = "Exporting mail " + i + " / 3|Subject " + i;
                        form.Progress(this, e);
                        canceled.Add(e.Canceled);
                    }
                });
                form.Delayed = false;
                form.Show();
                // The test name has the work run once the form is shown, so messages are pumped
                // until all three reports have been recorded.
                PumpUntil(() => canceled.Count == 3);

                Assert.Equal(new[] { false, false, false }, canceled);
                // The last report is step 3 of 3, which the bar shows as 100.
                Assert.Equal(100, form.Controls.OfType<ProgressBar>().Single().Value);
                // "Exporting mail 3 / 3|Subject 3" comes out with '\n' in place of '|'.
                Assert.Contains(form.Controls.OfType<Label>(), l => l.Text == "Exporting mail 3 / 3\nSubject 3");
                Assert.Equal("Export", form.Text);
                form.Close();
            });
        }

        [Fact]
        public void CancelStopsTheJobAtItsNextReportAndHidesTheForm()
        {
            OnUiThread(() =>
            {
                using (ProgressForm form = new ProgressForm("Delete"))
                {
                    // With CancelEnabled set, the cancel button is looked up by its localized
                    // text; Single fails if it is absent.
                    form.CancelEnabled = true;
                    form.Delayed = false;
                    int cancelEvents = 0;
                    form.Cancel += (s, e) => cancelEvents++;
                    form.Show();
                    Button cancel = form.Controls.OfType<Button>().Single(b => b.Text == Zaltenor.Forms.Localizer.ProgressForm_Cancel);

                    int done = 0;
                    // Reports 1 to 3 return false, so done reaches 3. The click before report 4
                    // makes that report return true, so the loop breaks with done still at 3.
                    for (int i = 1; i <= 10; i++)
                    {
                        if (i == 4)
                            cancel.PerformClick();
                        if (form.Progress(10, i, "file " + i))
                            break;
                        done = i;
                    }
                    // A report made after the cancel also comes back with Canceled set, so the
                    // cancel holds for later reports too.
                    ProgressStatusEventArgs later = new ProgressStatusEventArgs();
                    form.Progress(this, later);

                    Assert.Equal(3, done);
                    // The later report does not raise Cancel a second time.
                    Assert.Equal(1, cancelEvents);
                    Assert.True(form.Canceled);
                    Assert.True(later.Canceled);
                    Assert.False(form.Visible);
                }
            });
        }

        [Fact]
        public void EvaluationLicenceOffersKeyEntryOrContinuingTheTrial()
        {
            OnUiThread(() =>
            {
                // Evaluation type with 12 days left; the days label is expected to be the
                // localized prefix followed by "12".
                EvaluationForm form = new EvaluationForm(LicenseType.Evaluation, "mailto:support@example.com", "https://example.com/buy", 12);
                form.Show();
                // Show alone is not checked; messages are pumped until the form reports itself
                // visible.
                PumpUntil(() => form.Visible);

                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_Caption, form.Text);
                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_BtnKey, Find<Control>(form, "simpleButton1").Text);
                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_ContinueFreeTrial, Find<Control>(form, "simpleButton3").Text);
                Control daysLeft = Find<Control>(form, "labelControl4");
                Assert.True(daysLeft.Visible);
                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_DaysLeft + "12", daysLeft.Text);
                LinkLabel buy = Find<LinkLabel>(form, "linkLabel1");
                Assert.True(buy.Visible && buy.Enabled);

                ((IButtonControl)Find<Control>(form, "simpleButton1")).PerformClick();
                // The key button closes the dialog with OK and hides the form.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void ExpiredLicenceOffersKeyEntryOrExit()
        {
            OnUiThread(() =>
            {
                // Expired type with an empty buy address and 0 days; the second button turns into
                // Exit, the days label is hidden and the buy link is disabled.
                EvaluationForm form = new EvaluationForm(LicenseType.Expired, "mailto:support@example.com", string.Empty, 0);
                form.Show();
                PumpUntil(() => form.Visible);

                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_BtnKey, Find<Control>(form, "simpleButton1").Text);
                Assert.Equal(Zaltenor.Toys.Localizer.Exit, Find<Control>(form, "simpleButton3").Text);
                Assert.Equal(Zaltenor.LP.Localizer.LP_Form_Evaluation_Message2_1, Find<Control>(form, "labelControl1").Text);
                Assert.False(Find<Control>(form, "labelControl4").Visible);
                Assert.False(Find<LinkLabel>(form, "linkLabel1").Enabled);

                ((IButtonControl)Find<Control>(form, "simpleButton3")).PerformClick();
                // Exit answers Cancel.
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void ExplorerTreeOpensDownToTheSelectedFolder()
        {
            // A fresh temp root (unique by Guid) with two nested levels, created before the UI
            // work starts.
            string folder = Path.Combine(Path.GetTempPath(), "forms-" + Guid.NewGuid().ToString("N"), "Mails", "2024");
            Directory.CreateDirectory(folder);
            OnUiThread(() =>
            {
                using (Form host = new Form())
                {
                    // SelectTimeout is set to 1, and the test waits for PathSelected rather than
                    // relying on the setter alone.
                    ExplorerTreeControl explorer = new ExplorerTreeControl { Dock = DockStyle.Fill, SelectTimeout = 1 };
                    string selected = null;
                    explorer.PathSelected += (s, e) => selected = e.Path;
                    host.Controls.Add(explorer);
                    host.Show();

                    explorer.SelectedFolder = folder;
                    PumpUntil(() => selected != null);

                    Assert.Equal(folder, explorer.SelectedFolder);
                    Assert.Equal(folder, selected);
                    // The focused tree node is the last segment of the path, so the tree has
                    // opened down to it.
                    Assert.Equal("2024", explorer.FolderTree.Tree.TreeList.FocusedNode.Text);
                }
            });
        }
    }
}
