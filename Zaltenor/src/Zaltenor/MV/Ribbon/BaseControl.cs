using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Windows.Forms;
using System.Windows.Forms.Design;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Frames;
using DevExpress.Utils.Gesture;
using DevExpress.Utils.Paint;
using DevExpress.Utils.IoC;


namespace Zaltenor.MV.Ribbon
{
    /// <summary>
    /// Ensures that controls are styled correctly
    /// Inherit from BaseControl, if you need to style controls in sync with LookandFeel skin change
    /// </summary>
    [CLSCompliant(false)]
    [ToolboxItem(false)]
    public class BaseControl : Zaltenor.Forms.BaseControl
    {
        /// <summary>
        /// Subscribes to the active look-and-feel only at runtime; Dispose unsubscribes under the
        /// same condition so the two stay balanced.
        /// </summary>
        public BaseControl()
            : base()
        {
            if (!DesignTimeTools.IsDesignMode)
                this.LookAndFeel.ActiveLookAndFeel.StyleChanged += new EventHandler(ActiveLookAndFeel_StyleChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            /*
             * When control is within container, container must trigger LookAndFeelChanged 
             * */
            if (DesignTimeTools.IsDesignMode)
                return;

            // Applies the current style once on load, since StyleChanged fires only on later
            // changes.
            LookAndFeelStyleChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!DesignTimeTools.IsDesignMode)
                    this.LookAndFeel.ActiveLookAndFeel.StyleChanged -= new EventHandler(ActiveLookAndFeel_StyleChanged);
            }

            base.Dispose(disposing);
        }

        private void ActiveLookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            this.LookAndFeelStyleChanged();
        }

        // takes care about font, colors, borders, etc
        protected virtual void LookAndFeelStyleChanged()
        {
        }
    }
}
