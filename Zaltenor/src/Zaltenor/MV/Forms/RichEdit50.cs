/*
 * RichTextBox that switches to the RICHEDIT50W window class from msftedit.dll when that library
 * loads.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Zaltenor.MV.Forms
{
    public class RichEdit50 : RichTextBox
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // If loading fails, the base parameters are returned unchanged and the control
                // keeps the standard RichTextBox window.
                if (LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    cp.ExStyle |= 0x020;
                    cp.ClassName = "RICHEDIT50W";
                }
                return cp;
            }
        }
    }
}
