namespace Zaltenor.Forms
{
    using System.Windows.Forms;
    using DevExpress.XtraVerticalGrid;

    /// <summary>
    /// A property grid that ignores the mouse wheel, so scrolling over it never changes a value.
    /// </summary>
    public class SansWheelVGridControl : VGridControl
    {
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }
    }
}
