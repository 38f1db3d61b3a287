using System;

namespace Zaltenor.Toys
{
    /// <summary>
    /// Step of Total done so far, with the time since the work began and the time left at the
    /// same pace.
    /// </summary>
    public class ProgressStatus
    {
        private DateTime started = DateTime.Now;

        public long Total { get; set; }

        public long Step { get; set; }

        public string Text { get; set; }

        public int Percent
        {
            get { return Total > 0 ? (int)(Step * 100 / Total) : 0; }
        }

        public string ElapsedTimeString
        {
            get { return Format(DateTime.Now - started); }
        }

        /// <summary>For example 2 of 8 steps done in one minute leaves three minutes.</summary>
        public string RemainingTimeString
        {
            get
            {
                long left = Total - Step;
                if (Step <= 0 || left <= 0)
                    return Format(TimeSpan.Zero);
                return Format(TimeSpan.FromTicks((DateTime.Now - started).Ticks / Step * left));
            }
        }

        public void CopyTo(ProgressStatus target)
        {
            target.Total = Total;
            target.Step = Step;
            target.Text = Text;
            target.started = started;
        }

        internal void Restart()
        {
            started = DateTime.Now;
        }

        private static string Format(TimeSpan time)
        {
            return ((int)time.TotalHours).ToString("00") + time.ToString(@"\:mm\:ss");
        }
    }

    /// <summary>Carries a status to the listener, who sets Canceled to stop the sender.</summary>
    public class ProgressStatusEventArgs : EventArgs
    {
        private readonly ProgressStatus status = new ProgressStatus();

        public ProgressStatus Status
        {
            get { return status; }
        }

        public bool Canceled { get; set; }

        public void Assign(ProgressStatus source)
        {
            source.CopyTo(status);
        }
    }
}
