/*
 * A wait dialog for a job of unknown length, built in code: a caption over a marquee bar, a
 * one-line description and a Cancel button. Caption sets both the label and the window title.
 * Description may be set from a worker thread and is handed to the UI thread. Cancel only raises
 * the Cancel event, so a subscriber has to stop the job and close the form.
 */
namespace Zaltenor.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// "Please wait" window of a job with no known length: a running bar, a description the job
    /// updates, and a Cancel button that raises Cancel.
    /// </summary>
    public class WaitForm : BaseForm
    {
        private readonly Label _captionLabel = new Label();
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly Label _descriptionLabel = new Label();
        private readonly Button _cancelButton = new Button();

        public WaitForm()
            : this(Localizer.WaitForm_Caption)
        {
        }

        public WaitForm(string caption)
        {
            // Layout is suspended while controls are placed at fixed pixel positions in the
            // 400×118 client area. ResumeLayout(false) skips the pending layout pass, since
            // nothing here is docked or anchored.
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box there is no close button, so the Cancel button is the form's own
            // way out.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 118);
            this._captionLabel.SetBounds(12, 10, 376, 20);
            this._progressBar.SetBounds(12, 34, 376, 18);
            this._progressBar.Style = ProgressBarStyle.Marquee;
            this._descriptionLabel.SetBounds(12, 58, 376, 20);
            // Long descriptions are cut with an ellipsis on the single 20-pixel line rather than
            // wrapped.
            this._descriptionLabel.AutoEllipsis = true;
            this._cancelButton.SetBounds(300, 84, 88, 25);
            this._cancelButton.Text = Localizer.WaitForm_Cancel;
            this._cancelButton.Click += this._CancelButton_Click;
            this.Controls.AddRange(new Control[] { this._captionLabel, this._progressBar, this._descriptionLabel, this._cancelButton });
            this.Caption = caption;
            this.ResumeLayout(false);
        }

        public event EventHandler Cancel;

        public string Caption
        {
            get { return this._captionLabel.Text; }
            set
            {
                this._captionLabel.Text = value;
                this.Text = value;
            }
        }

        public string Description
        {
            get { return this._descriptionLabel.Text; }
            // From another thread BeginInvoke queues the change and returns at once, so reading
            // Description straight afterwards can still give the old text.
            set
            {
                // Search jobs report from their worker thread.
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action<string>(v => this._descriptionLabel.Text = v), value);
                else
                    this._descriptionLabel.Text = value;
            }
        }

        private void _CancelButton_Click(object sender, EventArgs e)
        {
            // With no subscribers a click does nothing, and the form never closes itself here.
            if (this.Cancel != null)
                this.Cancel(this, EventArgs.Empty);
        }
    }
}
