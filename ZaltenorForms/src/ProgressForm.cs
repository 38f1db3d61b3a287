namespace Zaltenor.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Zaltenor.Toys;

    /// <summary>
    /// Progress window of a long job. The job reports through Progress; Progress returns true (and
    /// sets ProgressStatusEventArgs.Canceled) once the user has pressed Cancel. Text after a '|'
    /// goes on a second line.
    /// </summary>
    public class ProgressForm : BaseForm
    {
        private readonly Label _captionLabel = new Label();
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly Label _textLabel = new Label();
        private readonly Button _cancelButton = new Button();
        private readonly Timer _delayTimer = new Timer();
        private readonly System.Action _work;
        private bool _delayed = true;
        private bool _canceled;

        public ProgressForm()
            : this(Localizer.ProgressForm_Caption, null)
        {
        }

        public ProgressForm(string caption)
            : this(caption, null)
        {
        }

        /// <summary>
        /// The work runs on the UI thread once the window is shown.
        /// </summary>
        public ProgressForm(string caption, System.Action work)
        {
            this._work = work;
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 132);
            this._captionLabel.SetBounds(12, 10, 376, 20);
            this._progressBar.SetBounds(12, 34, 376, 18);
            this._progressBar.Maximum = 100;
            this._textLabel.SetBounds(12, 58, 376, 34);
            this._textLabel.AutoEllipsis = true;
            this._cancelButton.SetBounds(300, 98, 88, 25);
            this._cancelButton.Text = Localizer.ProgressForm_Cancel;
            this._cancelButton.Visible = false;
            this._cancelButton.Click += this._CancelButton_Click;
            this.Controls.AddRange(new Control[] { this._captionLabel, this._progressBar, this._textLabel, this._cancelButton });
            this._delayTimer.Interval = 700;
            this._delayTimer.Tick += this._DelayTimer_Tick;
            this.Caption = caption;
            this.ResumeLayout(false);
        }

        public event EventHandler<CancelOperationKeepProgressFormEventArgs> Cancel;

        public string Caption
        {
            get { return this._captionLabel.Text; }
            set
            {
                this._captionLabel.Text = value;
                this.Text = value;
            }
        }

        public bool CancelEnabled
        {
            get { return this._cancelButton.Visible; }
            set { this._cancelButton.Visible = value; }
        }

        /// <summary>
        /// When set (the default), the window becomes visible only after a short delay, so a quick
        /// job shows no window at all.
        /// </summary>
        public bool Delayed
        {
            get { return this._delayed; }
            set { this._delayed = value; }
        }

        public bool Canceled
        {
            get { return this._canceled; }
        }

        public bool Progress(long total, long current, string text)
        {
            if (this.InvokeRequired)
                return (bool)this.Invoke(new Func<long, long, string, bool>(this.Progress), total, current, text);
            int percent = total > 0 ? (int)(Math.Min(Math.Max(current, 0), total) * 100 / total) : 0;
            this._progressBar.Value = percent;
            if (!this._canceled)
                this._textLabel.Text = text == null ? string.Empty : text.Replace('|', '\n');
            // A job looping on the UI thread under a modeless window lets it paint and take the
            // Cancel click here; a modal window already runs its own message loop.
            if (!this.Modal)
                Application.DoEvents();
            return this._canceled;
        }

        public void Progress(ProgressStatus status)
        {
            this.Progress(status.Total, status.Step, status.Text);
        }

        public void Progress(object sender, ProgressStatusEventArgs e)
        {
            e.Canceled = this.Progress(e.Status.Total, e.Status.Step, e.Status.Text) || e.Canceled;
        }

        /// <summary>
        /// Marks the job canceled and raises Cancel. A handler that sets Cancel keeps the window
        /// open with its canceling title and text until the job closes it; otherwise the window
        /// hides at once.
        /// </summary>
        private void _CancelButton_Click(object sender, EventArgs e)
        {
            this._canceled = true;
            this._cancelButton.Enabled = false;
            CancelOperationKeepProgressFormEventArgs args = new CancelOperationKeepProgressFormEventArgs(Localizer.ProgressForm_Canceling, this.Caption);
            if (this.Cancel != null)
                this.Cancel(this, args);
            if (args.Cancel)
            {
                this.Caption = args.CancelingTitle;
                this._textLabel.Text = args.CancelingText;
            }
            else
            {
                this.Hide();
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            // A delayed window starts transparent and is revealed by the timer.
            if (value && this._delayed && !this.IsHandleCreated)
            {
                this.Opacity = 0;
                this._delayTimer.Start();
            }
            base.SetVisibleCore(value);
        }

        private void _DelayTimer_Tick(object sender, EventArgs e)
        {
            this._delayTimer.Stop();
            this.Opacity = 1;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this._work != null)
                this._work();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this._delayTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
