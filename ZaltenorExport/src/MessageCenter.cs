/*
 * Defines the dialog that asks for a file name. It shows a text box, an explanatory label and
 * three buttons whose DialogResult values the caller reads.
 */
using System.Windows.Forms;

namespace Zaltenor.Export
{
    public static class MessageCenter
    {
        /// <summary>
        /// Asks a file name for a mail whose naming schema gave none: OK saves under it, Ignore
        /// skips the mail, Abort ends the export.
        /// </summary>
        public class GetFileNameDialog : Form
        {
            private readonly TextBox fileName = new TextBox { Dock = DockStyle.Top };

            public GetFileNameDialog()
            {
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
                // The panel lays buttons out right to left, so Abort, added first, sits rightmost
                // and OK, added last, sits leftmost.
                buttons.Controls.Add(new Button { Text = Localizer.Button_Abort, DialogResult = DialogResult.Abort });
                buttons.Controls.Add(new Button { Text = Localizer.Button_Ignore, DialogResult = DialogResult.Ignore });
                Button ok = new Button { Text = Localizer.Button_OK, DialogResult = DialogResult.OK };
                buttons.Controls.Add(ok);
                // Docking is laid out from the last-added control backwards: the button strip
                // takes the bottom, the label the top, and the text box docks just below the
                // label.
                Controls.Add(fileName);
                Controls.Add(new Label { Text = Localizer.GetFileNameDialog_Desc + Localizer.GetFileNameDialog_Solution, Dock = DockStyle.Top, Height = 80 });
                Controls.Add(buttons);
                AcceptButton = ok;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new System.Drawing.Size(420, 150);
            }

            public string FileName
            {
                get { return fileName.Text; }
                set { fileName.Text = value; }
            }
        }
    }
}
