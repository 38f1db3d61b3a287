/*
 * The action runner is driven through a small Action subclass that runs a delegate as its work.
 * The tests watch the static ActionManager events and always unhook their handlers in finally.
 * They also restore the static DefaultReportTimeout, so no state leaks into the next test. The
 * remaining tests cover directory enumeration, %field% replacement and the Folders naming helpers,
 * each on its own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Xunit;
using Zaltenor.Toys;

namespace Tests
{
    // Zaltenor.Toys: the action runner and the folder and name rules the jobs rest on.
    public class ToysTests
    {
        // Runs the given work as its DoWork.
        private class WorkAction : Zaltenor.Toys.Action
        {
            private readonly System.Action<WorkAction> work;

            public WorkAction(System.Action<WorkAction> work)
                : base("work")
            {
                this.work = work;
                // The stop test expects the action to end up Canceled, so the action must be
                // marked as one that can be canceled.
                CanBeCanceled = true;
            }

            protected override void DoWork()
            {
                work(this);
            }
        }

        private static string MakeFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "toys-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void StopCancelsTheRunningActionAndReportsItsProgress()
        {
            // Steps until ReportProgress says stop, then unwinds as the search actions do.
            var action = new WorkAction(a =>
            {
                // Each step is reported. A false answer from ReportProgress means stop, and
                // throwing CancelException is how the work unwinds.
                for (a.Progress.Step = 1; a.Progress.Step <= 5; a.Progress.Step++)
                    if (!a.ReportProgress())
                        throw new CancelException();
            });
            var steps = new List<long>();
            bool stopped = false;
            EventHandler<ActionEventArgs> onReport = (s, e) =>
            {
                // During the run CurrentAction is the running action. Stopping inside the handler
                // for the second report makes that same ReportProgress call return false, so step
                // 3 is never reported, as the {1, 2} check proves.
                steps.Add(ActionManager.CurrentAction.Progress.Step);
                if (steps.Count == 2)
                    ActionManager.StopCurrent();
            };
            EventHandler<ActionEventArgs> onStop = (s, e) => stopped = true;
            ActionManager.EventReportProgress += onReport;
            ActionManager.EventActionStoped += onStop;
            try
            {
                action.Run();
            }
            finally
            {
                ActionManager.EventReportProgress -= onReport;
                ActionManager.EventActionStoped -= onStop;
            }
            Assert.Equal(new long[] { 1, 2 }, steps);
            Assert.True(action.Canceled);
            Assert.True(stopped);
            // Once Run returns, the action manager no longer holds a current action.
            Assert.Null(ActionManager.CurrentAction);
        }

        [Fact]
        public void RunPassesOnTheErrorsTheWorkEndsWith()
        {
            var action = new WorkAction(a => { throw new CriticalException("not licensed"); });
            // Run lets the exception the work threw reach the caller. Afterwards Started is false
            // and the manager holds no current action, just as after a cancel.
            Assert.Throws<CriticalException>(() => action.Run());
            Assert.False(action.Started);
            Assert.Null(ActionManager.CurrentAction);
        }

        [Fact]
        public void ReportProgressIfNeededWaitsForTheReportTimeout()
        {
            TimeSpan saved = Zaltenor.Toys.Action.DefaultReportTimeout;
            // DefaultReportTimeout is shared by every action, so the old value is saved and put
            // back in finally.
            Zaltenor.Toys.Action.DefaultReportTimeout = TimeSpan.FromHours(1);
            int reports = 0;
            EventHandler<ActionEventArgs> onReport = (s, e) => reports++;
            ActionManager.EventReportProgress += onReport;
            try
            {
                var results = new List<bool>();
                new WorkAction(a =>
                {
                    results.Add(a.ReportProgressIfNeeded());
                    Zaltenor.Toys.Action.DefaultReportTimeout = TimeSpan.Zero;
                    results.Add(a.ReportProgressIfNeeded());
                }).Run();
                Assert.Equal(new[] { true, true }, results);
                // Both calls say the work may go on, but only one of the two raises a report
                // event.
                Assert.Equal(1, reports);
            }
            finally
            {
                ActionManager.EventReportProgress -= onReport;
                Zaltenor.Toys.Action.DefaultReportTimeout = saved;
            }
        }

        [Fact]
        public void DirectoryEnumeratorListsSubfoldersOnlyWhenAskedAndStopsOnCancel()
        {
            string root = MakeFolder();
            File.WriteAllText(Path.Combine(root, "a.eml"), "a");
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "sub", "b.eml"), "b");

            var enumerator = new DirectoryEnumerator { RootFolder = root };
            enumerator.Enumerate();
            // Without FoldersWithSubfolders only the top-level file is listed.
            Assert.Equal(new[] { "a.eml" }, enumerator.Files.Select(Path.GetFileName));

            enumerator.FoldersWithSubfolders = true;
            enumerator.Enumerate();
            // The names are sorted so the check does not depend on the order the files come back
            // in.
            Assert.Equal(new[] { "a.eml", "b.eml" }, enumerator.Files.Select(Path.GetFileName).OrderBy(n => n));

            // The step handler cancels at the first step, so the enumeration stops after one file.
            enumerator.EnumetareStep += (s, e) => e.Cancel = true;
            enumerator.Enumerate();
            Assert.Single(enumerator.Files);
            Directory.Delete(root, true);
        }

        [Fact]
        public void FieldReplacerFillsEachNamedFieldOnce()
        {
            var values = new NameValueCollection { { "Subject", "50% %off%" }, { "from", "Ann" } };
            // "Subject" fills %subject%, so names match without regard to case. A value is not
            // scanned again, so its "%off%" stays as written. The unknown %att% becomes empty,
            // leaving "[]".
            Assert.Equal("<b>50% %off%</b> Ann []", FieldReplacer.Process("<b>%subject%</b> %from% [%att%]", values));
        }

        [Fact]
        public void FoldersGiveFreeValidAndShortNames()
        {
            string root = MakeFolder();
            string path = Path.Combine(root, "mail.eml");
            Assert.Equal(path, Folders.GetUniquePathWithIndex(path));
            File.WriteAllText(path, "x");
            File.WriteAllText(Path.Combine(root, "mail (1).eml"), "x");
            // With mail.eml and mail (1).eml both taken, the next free index is 2.
            Assert.Equal(Path.Combine(root, "mail (2).eml"), Folders.GetUniquePathWithIndex(path));
            Directory.Delete(root, true);

            var folders = new Folders();
            // Each of ':', '/', '?', '<' and '>' becomes '_', while spaces and the extension are
            // kept.
            Assert.Equal("Re_ a_b_ _x_.msg", folders.NormalizeFileName("Re: a/b? <x>.msg"));
            // Only the name part is cut, from "abcdef" to "abc". The folder and the extension stay
            // as they were.
            Assert.Equal(Path.Combine("dir", "abc.msg"), folders.TruncateFileName(Path.Combine("dir", "abcdef.msg"), 2, 13));
        }
    }
}
