namespace Zaltenor.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Zaltenor.Toys;

    /// <summary>
    /// Base of the program's panels: localizes itself on load and on language changes, and turns
    /// a mouse drag over a child control into StartDragging.
    /// </summary>
    public class BaseControl : XtraUserControl
    {
        private bool _localizerHooked;
        private bool _dragArmed;
        private Point _dragStart;

        /// <summary>
        /// Raised once the left button, pressed over a control given to _HandleControlDragging, has
        /// moved beyond the system drag size. Location is the press point in screen coordinates.
        /// </summary>
        public event MouseEventHandler StartDragging;

        protected virtual void _UpdateLocalization()
        {
        }

        protected void _HandleControlDragging(Control control)
        {
            control.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                this._dragArmed = e.Button == MouseButtons.Left;
                this._dragStart = e.Location;
            };
            control.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                this._dragArmed = false;
            };
            control.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                if (!this._dragArmed || (e.Button & MouseButtons.Left) == 0)
                    return;
                Size drag = SystemInformation.DragSize;
                if (Math.Abs(e.X - this._dragStart.X) <= drag.Width / 2 && Math.Abs(e.Y - this._dragStart.Y) <= drag.Height / 2)
                    return;
                this._dragArmed = false;
                Point screen = control.PointToScreen(this._dragStart);
                if (this.StartDragging != null)
                    this.StartDragging(this, new MouseEventArgs(MouseButtons.Left, 1, screen.X, screen.Y, 0));
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!this.DesignMode)
            {
                this._UpdateLocalization();
                LocalizerContext.EventUpdate += this._LocalizerContext_EventUpdate;
                this._localizerHooked = true;
            }
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this._localizerHooked)
            {
                LocalizerContext.EventUpdate -= this._LocalizerContext_EventUpdate;
                this._localizerHooked = false;
            }
            base.Dispose(disposing);
        }

        private void _LocalizerContext_EventUpdate(object sender, EventArgs e)
        {
            this._UpdateLocalization();
        }
    }
}
