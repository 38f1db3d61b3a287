using System;
using System.Collections.Generic;
using System.Drawing;

namespace Zaltenor.Toys
{
    public enum ActionType
    {
        Forward,
        ReplyMessage
    }

    /// <summary>
    /// Raised by ActionManager; the sender is the action concerned.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A unit of work the user can follow and stop. Run calls DoWork on the calling thread; the
    /// work reports progress through ReportProgress, which returns false once the action has been
    /// cancelled.
    /// </summary>
    public abstract class Action
    {
        /// <summary>The least time between two progress reports that NeedToReport lets through.</summary>
        public static TimeSpan DefaultReportTimeout = TimeSpan.FromMilliseconds(500);

        private readonly ProgressStatus progress = new ProgressStatus();
        private DateTime lastReport;

        protected Action()
            : this(string.Empty)
        {
        }

        protected Action(string name)
        {
            Title = name;
        }

        /// <summary>The description is not shown anywhere; the title names the action.</summary>
        protected Action(string name, string description)
            : this(name)
        {
        }

        public string Title { get; private set; }

        /// <summary>True while Run is inside DoWork.</summary>
        public bool Started { get; private set; }

        public Image Image { get; set; }

        public ProgressStatus Progress
        {
            get { return progress; }
        }

        public bool Canceled { get; set; }

        /// <summary>Only actions that allow it are cancelled by ActionManager.StopCurrent and CancelAll.</summary>
        public bool CanBeCanceled { get; set; }

        /// <summary>Run does nothing, and marks the action cancelled, while another action of the same type runs.</summary>
        public bool OnlySingle { get; set; }

        public bool NeedToReport
        {
            get { return DateTime.Now - lastReport >= DefaultReportTimeout; }
        }

        /// <summary>Tells the listeners of ActionManager; false means the work should stop.</summary>
        public bool ReportProgress()
        {
            lastReport = DateTime.Now;
            ActionManager.Report(this);
            return !Canceled;
        }

        public bool ReportProgressIfNeeded()
        {
            return NeedToReport ? ReportProgress() : !Canceled;
        }

        protected virtual void DoWork()
        {
        }

        /// <summary>
        /// A CancelException thrown by the work only marks the action cancelled. Every other
        /// exception (errors, the licence check's CriticalException, the licence exceptions) passes
        /// out of Run unchanged, once the action is off the running list.
        /// </summary>
        public void Run()
        {
            if (OnlySingle && ActionManager.IsRunning(GetType()))
            {
                Canceled = true;
                return;
            }
            Canceled = false;
            progress.Restart();
            lastReport = DateTime.Now;
            Started = true;
            ActionManager.Begin(this);
            try
            {
                DoWork();
            }
            catch (CancelException)
            {
                Canceled = true;
            }
            finally
            {
                Started = false;
                ActionManager.End(this);
            }
        }
    }

    /// <summary>
    /// Keeps the actions that are running, innermost last, and tells the main window about them.
    /// </summary>
    public static class ActionManager
    {
        private static readonly List<Action> running = new List<Action>();

        public static event EventHandler<ActionEventArgs> EventActionStarted;
        public static event EventHandler<ActionEventArgs> EventActionStoped;
        public static event EventHandler<ActionEventArgs> EventReportProgress;

        /// <summary>The innermost running action, or null.</summary>
        public static Action CurrentAction
        {
            get
            {
                lock (running)
                    return running.Count == 0 ? null : running[running.Count - 1];
            }
        }

        public static void CancelAll()
        {
            lock (running)
                foreach (Action action in running)
                    Cancel(action);
        }

        public static void StopCurrent()
        {
            Cancel(CurrentAction);
        }

        private static void Cancel(Action action)
        {
            if (action != null && action.CanBeCanceled)
                action.Canceled = true;
        }

        internal static bool IsRunning(Type type)
        {
            lock (running)
                return running.Exists(a => a.GetType() == type);
        }

        internal static void Begin(Action action)
        {
            lock (running)
                running.Add(action);
            Raise(EventActionStarted, action);
        }

        internal static void End(Action action)
        {
            lock (running)
                running.Remove(action);
            Raise(EventActionStoped, action);
        }

        internal static void Report(Action action)
        {
            Raise(EventReportProgress, action);
        }

        private static void Raise(EventHandler<ActionEventArgs> handler, Action action)
        {
            if (handler != null)
                handler(action, new ActionEventArgs());
        }
    }
}
