/*
 * Declares a three-way check choice and a delegate that receives a sender and an HtmlElement.
 */
using System.Windows.Forms;

namespace Zaltenor.MV.Controls
{
    internal enum ChoiceType
    {
        Checked,
        Unchecked,
        Invert
    }

    public delegate void HTMLViewerElementEventArgs(object sender, HtmlElement element);
}
