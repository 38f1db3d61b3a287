/*
 * Hosts PickElement controls as embedded OLE objects inside a single-line rich edit box and lets
 * the user work with them by mouse. Each embedded object carries a dwUser value that
 * ExtDataObject.GetObject maps back to an ExtDataObject holding the element and its tag. Hit
 * testing, highlighting and tag lookup all walk the object list through the RichEditOle wrapper,
 * turning each object's character position and extent into a client rectangle. A press over an
 * object records it, and a release over one opens a menu of modifiers built from a resource
 * string; choosing one rewrites the tag and raises TextChanged. Undo messages are dropped, and
 * BeginUpdate/EndUpdate pairs suspend repainting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Zaltenor.Export.Interop;

namespace Zaltenor.Export.PickControls
{
    public class PickEditBox : RichTextBox
    {
        const int WM_USER = 0x0400;

        /// <summary>
        /// Undo-related messages that WndProc stops before they reach the base control.
        /// </summary>
        const int EM_CANUNDO = 0xC6;
        const int EM_UNDO = 0xC7;
        const int WM_UNDO = 0x0304;

        const int EM_UNDOEVENT = WM_USER+194;
        const int EM_REDOEVENT = WM_USER+195;
        const int EM_CANREDO = WM_USER+206;

        /// <summary>
        /// Wrapper around the control's rich edit OLE interface; every object enumeration and
        /// insertion goes through it.
        /// </summary>
        private RichEditOle ole;
        /// <summary>
        /// Screen resolution read once in the constructor; GetReObjectRect uses it to scale object
        /// extents to pixels.
        /// </summary>
        private float xDpi, yDpi;

        /// <summary>
        /// Object pressed in OnMouseDown and cleared again in OnMouseUp; null while no press over
        /// an object is in progress.
        /// </summary>
        internal ExtDataObject current_object;
        /// <summary>
        /// When set, the next OnSelectionChanged moves the caret past a selected object and clears
        /// the flag, so it acts only once.
        /// </summary>
        private bool postUnselect;

        /// <summary>
        /// Character position of current_object, or -1 when there is none.
        /// </summary>
        internal int current_position = -1;

        private System.ComponentModel.IContainer components;

        internal bool PostUnselect
        {
            get { return postUnselect; }
            set { postUnselect = value; }
        }

        /// <summary>
        /// Always reports false and ignores assignments, which keeps the box single-line.
        /// </summary>
        public override bool Multiline
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// The four messages listed return without calling base, so the rich edit control never
        /// performs or reports undo through them; every other message passes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg != EM_UNDO) && (m.Msg != EM_CANUNDO)
                && (m.Msg != WM_UNDO) && (m.Msg != EM_UNDOEVENT))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// The OLE wrapper needs the control itself, so it is created after InitializeComponent;
        /// the DPI values come from a temporary Graphics that is disposed at once.
        /// </summary>
        public PickEditBox()
        {
            InitializeComponent();
            ole = new RichEditOle(this);
            using (Graphics gr = CreateGraphics())
            {
                xDpi = gr.DpiX;
                yDpi = gr.DpiY;
            }
        }

        /// <summary>
        /// Returns the tag text of the object at index, or an empty string when index is at or past
        /// the object count, when the object has no dwUser value above zero, or when no
        /// ExtDataObject or tag is found for it.
        /// </summary>
        public string GetObjectTag(int index)
        {
            int objectCount = ole.IRichEditOle.GetObjectCount();
            if (index >= objectCount)
            {
                return String.Empty;
            }
            
            REOBJECT reoObject = new REOBJECT();
            ole.IRichEditOle.GetObject(index, reoObject, GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);
            if (reoObject.dwUser <= 0)
            {
                return String.Empty;
            }

            ExtDataObject data = ExtDataObject.GetObject(
                reoObject.dwUser);
            if ((data == null) || (data.Tag == null))
            {
                return String.Empty;
            }
            return data.Tag.ToString();
            
        }

        public void UpdateObjects()
        {
            ole.UpdateObjects();
        }

        /// <summary>
        /// Wraps elem in a new ExtDataObject and embeds it; the element first takes this box's
        /// BackColor so it matches the surrounding text area.
        /// </summary>
        public void InsertElement(PickElement elem)
        {
            ExtDataObject data = new ExtDataObject();
            data.Control = elem;
            elem.BackColor = BackColor;
            ole.InsertExtDataObjectAsControl(data);
        }

        /// <summary>
        /// Remembers the object under the pointer and its character position before the base
        /// handler runs; a press elsewhere leaves any earlier values untouched.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            ExtDataObject data = GetObjectUnderPoint(mevent.Location);
            if (data != null)
            {
                current_object = data;
                current_position = data._reoObject.cp;
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (current_object != null)
            {
                current_object = null;
                current_position = -1;
            }
            base.OnMouseUp(mevent);
            // The press state is cleared before base handling. After it, a release over an object
            // that has a tag opens its modifier menu, and a selection covering just that object is
            // then collapsed.
            ExtDataObject data = GetObjectUnderPoint(mevent.Location);
            if (data != null)
            {
                DoContextMenu(mevent.Location, data);
                UnselectCurrentElement();
            }
        }

        /// <summary>
        /// Shows the arrow cursor over an object and highlights it while un-highlighting all
        /// others; the base handler is not called here.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {            
            ExtDataObject data = GetObjectUnderPoint(mevent.Location);
            if (data != null)
            {
                Cursor = Cursors.Arrow;
            }
            else
            {
                Cursor = DefaultCursor;
            }
            DoHighlightElement(data);
        }

        /// <summary>
        /// Leaving the box clears every highlight.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            DoHighlightElement(null);
        }

        /// <summary>
        /// Acts only when PostUnselect was set, and clears it afterwards; the base handler is not
        /// called.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (PostUnselect)
            {
                UnselectCurrentElement();
                PostUnselect = false;
            }
        }

        /// <summary>
        /// When exactly one object is selected, collapses the selection and puts the caret right
        /// after it: an object at position 5 (start 5, length 1) leaves the caret at 6. The length
        /// is cleared first, so that changing the start moves a caret rather than a one-character
        /// selection.
        /// </summary>
        internal void UnselectCurrentElement()
        {
            if (SelectionLength == 1 && SelectionType == RichTextBoxSelectionTypes.Object)
            {
                SelectionLength = 0;
                SelectionStart += 1;
            }
        }

        /// <summary>
        /// Sets Highlighted on the element whose ExtDataObject equals data and clears it on every
        /// other element; null clears them all. Objects without a dwUser value, data or control are
        /// skipped, and only objects whose state actually changes have their rectangle invalidated.
        /// </summary>
        private void DoHighlightElement(ExtDataObject data)
        {
            int objectCount = ole.IRichEditOle.GetObjectCount();
            for (int index = 0; index < objectCount; index++)
            {
                REOBJECT reoObject = new REOBJECT();
                ole.IRichEditOle.GetObject(index, reoObject, GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);
                if (reoObject.dwUser <= 0)
                {
                    continue;
                }
                ExtDataObject obj = ExtDataObject.GetObject(
                    reoObject.dwUser);
                if ((obj == null) || (obj.Control == null))
                {
                    continue;
                }
                bool highlightRedraw = false;
                if (obj == data)
                {
                    if (!obj.Control.Highlighted)
                    {
                        obj.Control.Highlighted = true;
                        highlightRedraw = true;
                    }
                }
                else
                {
                    if (obj.Control.Highlighted)
                    {
                        obj.Control.Highlighted = false;
                        highlightRedraw = true;
                    }
                }
                if (highlightRedraw)
                {
                    Rectangle rect = GetReObjectRect(reoObject);
                    Invalidate(rect, false);
                }
            } // for
        }

        /// <summary>
        /// Returns the first object, in object-list order, whose rectangle contains point and whose
        /// ExtDataObject has a tag, or null when none does. Objects without a dwUser value above
        /// zero are skipped before any rectangle is computed.
        /// </summary>
        private ExtDataObject GetObjectUnderPoint(Point point)
        {
            int objectCount = ole.IRichEditOle.GetObjectCount();
            for (int index = 0; index < objectCount; index++)
            {
                REOBJECT reoObject = new REOBJECT();
                ole.IRichEditOle.GetObject(index, reoObject, GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);
                if (reoObject.dwUser <= 0)
                {
                    continue;
                }
                Rectangle rect = GetReObjectRect(reoObject);
                if (!rect.Contains(point))
                {
                    continue;
                }
                ExtDataObject data = ExtDataObject.GetObject(
                    reoObject.dwUser);
                if ((data == null) || (data.Tag == null))
                {
                    continue;
                }
                return data;
            } // for
            return null;
        }

        /// <summary>
        /// Places the rectangle at the client position of the object's character and converts its
        /// sizel extent from HIMETRIC (2540 units per inch) to pixels, rounding to nearest: 2540
        /// units at 96 dpi give 96 pixels, and 1270 give 48.
        /// </summary>
        private Rectangle GetReObjectRect(REOBJECT reoObject)
        {
            Point pt = GetPositionFromCharIndex(reoObject.cp);
            Size size = new Size(reoObject.sizel.Width, reoObject.sizel.Height);
            size.Width = (int)(size.Width * xDpi / 2540.0 + 0.5);
            size.Height = (int)(size.Height * xDpi / 2540.0 + 0.5);
            return new Rectangle(pt, size);
        }

        /// <summary>
        /// Builds a menu only for a tag that has a modifier and a resource entry for its name. The
        /// entry is a comma-separated list, with one item per entry and the item equal to the
        /// current modifier checked: for &lt;Sent:Date&gt; and entries Date,Time,YYYY, three items
        /// appear with Date checked. The menu's Tag holds data so that OnContextMenuClick can find
        /// the object.
        /// </summary>
        private void DoContextMenu(Point pt, ExtDataObject data)
        {
            if (data.Tag == null)
            {
                return;
            }
            string tag = data.Tag.ToString();
            string mod = TagHelper.GetTagModifier(tag);
            if (String.IsNullOrEmpty(mod))
            {
                return;
            }
            tag = TagHelper.GetTagName(tag);
            String resourceString = ExportNamePickEdit.GetResourceString(tag);
            if (resourceString == null)
            {
                return;
            }
            String[] modifier = resourceString.Split(',');
            ContextMenu menu = new ContextMenu();
            menu.Tag = data;
            int index = 0;
            foreach (String modif in modifier)
            {
                MenuItem item = new MenuItem();
                menu.MenuItems.Add(item);
                item.Index = index++;
                item.Text = modif;
                item.Checked = mod.Equals(modif, StringComparison.InvariantCulture);
                item.Click += new EventHandler(OnContextMenuClick);
            }
            menu.Show(this, pt);
        }

        /// <summary>
        /// Keeps the tag name and swaps in the clicked item's text as the modifier, so choosing
        /// Time on &lt;Sent:Date&gt; gives &lt;Sent:Time&gt;. Both the ExtDataObject and its
        /// control receive the new tag, and the control resizes and repaints through OnTagChanged.
        /// </summary>
        void OnContextMenuClick(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            ExtDataObject data = (ExtDataObject)item.GetContextMenu().Tag;
            string oldtag = data.Tag.ToString();            
            string newtag = TagHelper.GetTagName(oldtag);
            newtag = TagHelper.GetTag(newtag, item.Text);

            data.Tag = newtag;
            data.Control.Tag = newtag;
            data.Control.OnTagChanged(newtag);

            this.SelectionStart = this.SelectionStart;

            // The object's rectangle is invalidated. TextChanged is then raised with
            // ContextMenuEventArgs, so handlers can tell a modifier change from typing by the
            // argument type.
            Rectangle rect = GetReObjectRect(data._reoObject);
            Invalidate(rect, false);
            OnTextChanged(new ContextMenuEventArgs());
        }

        /// <summary>
        /// Marker type carrying no data; only its type tells it apart.
        /// </summary>
        internal class ContextMenuEventArgs : EventArgs
        {
            public ContextMenuEventArgs()
                : base()
            {
            }
        }

        /// <summary>
        /// Nesting depth of BeginUpdate calls.
        /// </summary>
        int updating = 0;

        /// <summary>
        /// Only the call that raises the depth from 0 to 1 turns redrawing off, so Begin, Begin,
        /// End, End sends one WM_SETREDRAW 0 and one WM_SETREDRAW 1.
        /// </summary>
        public void BeginUpdate()
        {
            updating++;
            if (updating > 1)
            {
                return;
            }
            RichEditOle.SendMessage(Handle, RichEditOle.WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// Redraw is re-enabled only when the depth falls to zero or below; an EndUpdate without a
        /// matching BeginUpdate therefore also sends WM_SETREDRAW 1.
        /// </summary>
        public void EndUpdate()
        {
            updating--;
            if (updating > 0)
            {
                return;
            }
            RichEditOle.SendMessage(Handle, RichEditOle.WM_SETREDRAW, 1, 0);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
