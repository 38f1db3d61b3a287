/*
 * Turns a data object's control into a static OLE picture inside a RichTextBox, and reads RTF back
 * to plain text. The structs and the IRichEditOle declaration mirror native layouts, so fields and
 * methods must keep their native order. RichEditOle fetches the control's OLE interface lazily.
 * InsertExtDataObjectAsControl then renders the control to a bitmap, builds a storage and a static
 * object from the data object, and inserts it at the caret.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Zaltenor.Export.Interop
{
    public enum CLIPFORMAT : ushort { CF_BITMAP = 2 }

    public enum DVASPECT { DVASPECT_CONTENT = 1 }

    public enum TYMED { TYMED_GDI = 16 }

    public enum GETOBJECTOPTIONS { REO_GETOBJ_NO_INTERFACES = 0, REO_GETOBJ_ALL_INTERFACES = 7 }

    [StructLayout(LayoutKind.Sequential)]
    public struct FORMATETC
    {
        public CLIPFORMAT cfFormat;
        public IntPtr ptd;
        public DVASPECT dwAspect;
        public int lindex;
        public TYMED tymed;
    }

    /// <summary>An object embedded in a rich edit control (the native REOBJECT).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class REOBJECT
    {
        /// <summary>
        /// The native API expects cbStruct to hold the struct's size, and setting it here makes
        /// each new instance ready to pass.
        /// </summary>
        public int cbStruct = Marshal.SizeOf(typeof(REOBJECT));
        public int cp;
        public Guid clsid;
        public IntPtr poleobj;
        public IntPtr pstg;
        public IntPtr polesite;
        public Size sizel;
        public uint dvaspect;
        public uint dwFlags;
        public uint dwUser;
    }

    /// <summary>The rich edit control's OLE interface, up to the methods used here (vtable order).</summary>
    [ComImport, Guid("00020D00-0000-0000-c000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRichEditOle
    {
        [PreserveSig] int GetClientSite(out IntPtr site);
        [PreserveSig] int GetObjectCount();
        [PreserveSig] int GetLinkCount();
        [PreserveSig] int GetObject(int index, [In, Out] REOBJECT reObject, GETOBJECTOPTIONS flags);
        [PreserveSig] int InsertObject([In] REOBJECT reObject);
    }

    /// <summary>
    /// Embeds ExtDataObjects in a RichTextBox as static OLE pictures of their controls; the
    /// object's dwUser finds the data object again.
    /// </summary>
    public class RichEditOle
    {
        public const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Equal to WM_USER plus 60, this message makes the control return its IRichEditOle pointer
        /// in lParam.
        /// </summary>
        private const int EM_GETOLEINTERFACE = 0x0400 + 60;
        private readonly RichTextBox richTextBox;
        private IRichEditOle richEditOle;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, out IntPtr lParam);

        [DllImport("ole32.dll")]
        private static extern int CreateILockBytesOnHGlobal(IntPtr hGlobal, bool deleteOnRelease, out IntPtr lockBytes);

        [DllImport("ole32.dll")]
        private static extern int StgCreateDocfileOnILockBytes(IntPtr lockBytes, uint mode, uint reserved, out IntPtr storage);

        [DllImport("ole32.dll")]
        private static extern int OleCreateStaticFromData(System.Runtime.InteropServices.ComTypes.IDataObject data, ref Guid iid, uint renderOption, ref FORMATETC format, IntPtr site, IntPtr storage, out IntPtr oleObject);

        [DllImport("ole32.dll")]
        private static extern int OleSetContainedObject(IntPtr unknown, bool contained);

        public RichEditOle(RichTextBox richTextBox)
        {
            this.richTextBox = richTextBox;
        }

        public IRichEditOle IRichEditOle
        {
            get
            {
                if (richEditOle == null)
                {
                    IntPtr unknown;
                    SendMessage(richTextBox.Handle, EM_GETOLEINTERFACE, 0, out unknown);
                    // GetTypedObjectForIUnknown gives a runtime wrapper that holds its own
                    // reference. That lets the raw reference from the message be released at once,
                    // and the wrapper is cached for later calls.
                    richEditOle = (IRichEditOle)Marshal.GetTypedObjectForIUnknown(unknown, typeof(IRichEditOle));
                    Marshal.Release(unknown);
                }
                return richEditOle;
            }
        }

        /// <summary>Inserts a picture of data.Control at the caret.</summary>
        public void InsertExtDataObjectAsControl(ExtDataObject data)
        {
            Control control = data.Control;
            // The control paints itself at its current size into the bitmap. The bitmap goes to
            // data before the static object is created from data below.
            Bitmap image = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
            image.Tag = control.Tag;
            data.SetImageEx(image);

            IntPtr lockBytes, storage, site, oleObject;
            // This byte array lives on HGLOBAL memory that is freed on its last release, and it
            // carries the compound-file storage for the embedded object.
            Marshal.ThrowExceptionForHR(CreateILockBytesOnHGlobal(IntPtr.Zero, true, out lockBytes));
            Marshal.ThrowExceptionForHR(StgCreateDocfileOnILockBytes(lockBytes, 0x1012, 0, out storage)); // create, read/write, exclusive
            IRichEditOle.GetClientSite(out site);
            Guid iidOleObject = new Guid("00000112-0000-0000-C000-000000000046");
            // Render option 2 asks OLE to build the static picture from the format described by
            // data.mpFormatetc. The IID passed is that of IOleObject.
            Marshal.ThrowExceptionForHR(OleCreateStaticFromData(data, ref iidOleObject, 2, ref data.mpFormatetc, site, storage, out oleObject));
            OleSetContainedObject(oleObject, true);

            REOBJECT reObject = new REOBJECT
            {
                cp = -1, // at the selection
                poleobj = oleObject,
                pstg = storage,
                polesite = site,
                dvaspect = (uint)DVASPECT.DVASPECT_CONTENT,
                dwFlags = 2, // below the baseline
                dwUser = data.dwUser
            };
            // The control takes its own references to the object, site and storage, so the four
            // local references are released after insertion. The REOBJECT is kept on data.
            IRichEditOle.InsertObject(reObject);
            data._reoObject = reObject;
            foreach (IntPtr p in new[] { oleObject, site, storage, lockBytes })
                Marshal.Release(p);
        }

        /// <summary>Repaints the box, so the objects show their controls' current look.</summary>
        public void UpdateObjects()
        {
            richTextBox.Invalidate();
        }
    }

    /// <summary>The text of an RTF document; each embedded object (an \object group) gives 'þ'.</summary>
    public static class RtfParser
    {
        /// <summary>
        /// When one of these destination words appears, the rest of its group is dropped from the
        /// text.
        /// </summary>
        private static readonly HashSet<string> hidden = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict" };

        public static string ConvertToText(string rtf)
        {
            StringBuilder sb = new StringBuilder();
            // Each '{' pushes the skip state in force before it and each '}' pops it, so skipping
            // that starts inside a group ends with that group. A '}' on an empty stack turns
            // skipping off.
            Stack<bool> groups = new Stack<bool>();
            bool skip = false;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                    groups.Push(skip);
                else if (c == '}')
                    skip = groups.Count > 0 && groups.Pop();
                else if (c != '\\')
                {
                    // Raw line breaks are not text in RTF and are dropped.
                    if (!skip && c != '\r' && c != '\n')
                        sb.Append(c);
                }
                else if (i + 1 < rtf.Length && !char.IsLetter(rtf[i + 1]))
                {
                    char s = rtf[++i];
                    if (s == '*')
                        skip = true;
                    else if (s == '\'' && i + 2 < rtf.Length)
                    {
                        // \'hh is a byte in hex, decoded with code page 1252; for example \'41
                        // gives 'A'. The two hex digits are then stepped over.
                        if (!skip)
                            sb.Append(Encoding.GetEncoding(1252).GetString(new[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) }));
                        i += 2;
                    }
                    else if (!skip && (s == '\\' || s == '{' || s == '}'))
                        sb.Append(s);
                }
                else
                {
                    int j = i + 1;
                    while (j < rtf.Length && char.IsLetter(rtf[j]))
                        j++;
                    string word = rtf.Substring(i + 1, j - i - 1);
                    // A parameter is an optional '-' followed by digits; for \fs24, word is "fs"
                    // and param is "24".
                    int k = j < rtf.Length && rtf[j] == '-' ? j + 1 : j;
                    while (k < rtf.Length && char.IsDigit(rtf[k]))
                        k++;
                    string param = rtf.Substring(j, k - j);
                    // A single space after a control word is its delimiter and is consumed.
                    // Otherwise i stops on the word's last character, so the loop's i++ lands on
                    // the next one.
                    i = k < rtf.Length && rtf[k] == ' ' ? k : k - 1;
                    // An \object group yields one 'þ', and its contents, result picture included,
                    // are skipped until the group closes.
                    if (word == "object")
                    {
                        if (!skip)
                            sb.Append('þ');
                        skip = true;
                    }
                    else if (hidden.Contains(word))
                        skip = true;
                    else if (!skip && word == "u" && param.Length > 0)
                    {
                        sb.Append((char)int.Parse(param));
                        if (i + 1 < rtf.Length && rtf[i + 1] != '\\' && rtf[i + 1] != '{' && rtf[i + 1] != '}')
                            i++;
                    }
                    else if (!skip && word == "tab")
                        sb.Append('\t');
                }
            }
            return sb.ToString();
        }
    }
}
