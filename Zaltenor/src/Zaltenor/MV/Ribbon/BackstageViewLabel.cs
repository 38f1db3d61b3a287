/*
 * A label preset for backstage-style headings: bold Tahoma at 9.75 points, widening to fit its
 * text, with a bottom rule line drawn without a shadow.
 */
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;


namespace Zaltenor.MV.Ribbon
{
    public class BackstageViewLabel : LabelControl
    {
        public BackstageViewLabel()
            : base()
        {
            this.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Bold);
            this.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.LineLocation = LineLocation.Bottom;
            this.LineVisible = true;
            this.ShowLineShadow = false;
        }
    }

}
