// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): editor buttons, item collections, enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown, Search, Clear, Separator }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum StringId { CaptionError, OK, Cancel, Yes, No }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The four appearance arguments, superTip's companion toolTipAnchor and nothing else are
        /// dropped here: appearance, appearanceHovered, appearancePressed, appearanceDisabled and
        /// toolTipAnchor are ignored by this stub, while the DevExpress EditorButton keeps each of
        /// them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor) {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions(); Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        internal EditorButtonCollection Collection;
        public int Index => Collection == null ? -1 : Collection.IndexOf(this);
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { item.Collection = this; base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, EditorButton item) { item.Collection = this; base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    // The items of a combo box; once an editor owns it, its items are the editor's own list.
    public class ComboBoxItemCollection : IEnumerable
    {
        IList list = new ArrayList();
        internal void Attach(IList target) { foreach (var o in list) target.Add(o); list = target; }
        public object this[int index] { get => list[index]; set => list[index] = value; }
        public int Count => list.Count;
        public int Add(object item) => list.Add(item);
        public void AddRange(IEnumerable items) { foreach (var o in items) list.Add(o); }
        public void Clear() => list.Clear();
        public bool Contains(object item) => list.Contains(item);
        public int IndexOf(object item) => list.IndexOf(item);
        public void Insert(int index, object item) => list.Insert(index, item);
        public void Remove(object item) => list.Remove(item);
        public void RemoveAt(int index) => list.RemoveAt(index);
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? string.Empty;
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items) { foreach (var i in items) Add(i); }
    }

    public class ByteImageConverter
    {
        public static Image FromByteArray(byte[] bytes) {
            if (bytes == null || bytes.Length == 0) return null;
            using (var ms = new MemoryStream(bytes)) return new Bitmap(Image.FromStream(ms));
        }
    }
}

// The editors' captions (English). A namespace, not a class, so that files importing
// DevExpress.XtraEditors.Controls keep their own Localizer unambiguous; callers write the full name.
namespace DevExpress.XtraEditors.Controls.Localizer
{
    public static class Active
    {
        public static string GetLocalizedString(StringId id) => id == StringId.CaptionError ? "Error" : id.ToString();
    }
}

namespace DevExpress.XtraEditors.Container
{
    public class EditorContainer : System.Windows.Forms.Control
    {
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
    }
}
