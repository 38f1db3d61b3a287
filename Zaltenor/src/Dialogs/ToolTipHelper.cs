/*
 * Shows DevExpress super tooltips over a control for whichever object the caller reports, and
 * ignores repeat requests for the same object. Mouse down hides the tip but keeps the object, so
 * the tip stays hidden until another object is reported; mouse leave hides the tip and forgets the
 * object. The tooltip controller is disposed when the control is.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;

namespace Dialogs
{
    internal class ToolTipHelper : IDisposable
    {
        private DevExpress.Utils.ToolTipController _toolTipController;
        private Control _control;
        private object _activeObject;

        public object CurrentObject { get => _activeObject; }

        public ToolTipHelper(Control control) {
            _control = control;
            _control.Disposed += new EventHandler(OnControlDispose);

            _toolTipController = new DevExpress.Utils.ToolTipController();
            _toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            _toolTipController.AllowHtmlText = true;
            // Re-showing waits as long as the first show, and tips stay up for 10000 ms.
            _toolTipController.ReshowDelay = _toolTipController.InitialDelay;
            _toolTipController.AutoPopDelay = 10000;

            control.MouseDown += new System.Windows.Forms.MouseEventHandler(OnController_MouseDown);
            control.MouseLeave += new EventHandler(OnController_MouseLeave);
        }

        public void ShowToolTip(object activeObject, Point location) {
            // object.Equals handles nulls, so a null object after HideToolTip(true) is also
            // skipped.
            if (object.Equals(activeObject, _activeObject))
                return;

            _activeObject = activeObject;
            DevExpress.Utils.ToolTipControlInfo inf = new DevExpress.Utils.ToolTipControlInfo();
            DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem();
            ConfigureItem(item);

            item.ImageToTextDistance = 10;

            // A fresh tick count per call gives successive hints different Object values.
            inf.Object = DateTime.Now.Ticks;
            inf.SuperTip = new DevExpress.Utils.SuperToolTip();
            inf.SuperTip.Items.Add(item);

            // location is in the control's client coordinates and is converted to screen
            // coordinates here.
            inf.ToolTipPosition = _control.PointToScreen(location);

            _toolTipController.ShowHint(inf);
        }

        /// <summary>
        /// Empty hook for subclasses to fill in the item's content before it is shown.
        /// </summary>
        protected virtual void ConfigureItem(DevExpress.Utils.ToolTipItem item) {
        }

        public void HideToolTip(bool clearObject) {
            if (clearObject) {
                _activeObject = null;
            }
            _toolTipController.HideHint();
        }

        #region IDisposable Members

        public void Dispose() {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void ReleaseResources(bool disposing) {
            if (disposing) {
                _toolTipController.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Passes false, which releases nothing; only Dispose frees the controller.
        /// </summary>
        ~ToolTipHelper() {
            ReleaseResources(false);
        }

        private void OnControlDispose(object sender, EventArgs e) {
            Dispose();
        }
        private void OnController_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            HideToolTip(false);
        }

        private void OnController_MouseLeave(object sender, EventArgs e) {
            HideToolTip(true);
        }
    }
}
