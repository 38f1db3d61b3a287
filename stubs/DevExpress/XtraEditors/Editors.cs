// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors): editors and controls on their WinForms bases.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    internal static class EditTips
    {
        internal static readonly ToolTip Tips = new ToolTip();
    }

    public class BaseEdit : Control
    {
        public IDXMenuManager MenuManager { get; set; }
    }

    public class XtraForm : Form, ISupportLookAndFeel
    {
        public class FormIconOptions
        {
            readonly Form form;
            internal FormIconOptions(Form f) { form = f; }
            public Icon Icon { get => form.Icon; set => form.Icon = value; }
            public bool ShowIcon { get => form.ShowIcon; set => form.ShowIcon = value; }
        }
        public XtraForm() { IconOptions = new FormIconOptions(this); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ImageLayout BackgroundImageLayoutStore { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }
        public Image BackgroundImageStore { get => BackgroundImage; set => BackgroundImage = value; }
    }

    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        public XtraUserControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>
    /// Each overload opens the standard WinForms MessageBox, whereas DevExpress shows its own
    /// skinned dialog.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
    }

    public class LabelControl : Label, ISupportLookAndFeel
    {
        LabelAutoSizeMode autoSizeMode;
        BorderStyles borderStyle;
        public LabelControl() {
            AutoSize = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Stored only: HTML tags in the text are shown as typed here, whereas a DevExpress
        /// LabelControl with this set formats them.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        // Horizontal (and Default) grows the label with its text; None and Vertical keep the set width.
        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
        public new BorderStyles BorderStyle {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        /// <summary>
        /// Stored only: this stub draws no line beside the text, unlike the DevExpress label.
        /// </summary>
        public bool LineVisible { get; set; }
        public bool ShowLineShadow { get; set; }
    }

    public class SimpleButton : Button
    {
        public class ButtonImageOptions
        {
            readonly Button button; ImageLocation location;
            internal ButtonImageOptions(Button b) { button = b; }
            public Image Image { get => button.Image; set => button.Image = value; }
            public ImageLocation Location {
                get => location;
                set {
                    location = value;
                    if (value != ImageLocation.Default)
                        button.ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), value.ToString());
                }
            }
        }
        BorderStyles buttonStyle;
        public SimpleButton() { ImageOptions = new ButtonImageOptions(this); }
        public ButtonImageOptions ImageOptions { get; }
        public BorderStyles ButtonStyle { get => buttonStyle; set { buttonStyle = value; FlatStyle = value == BorderStyles.UltraFlat || value == BorderStyles.Flat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; } }
    }

    public class TextEdit : TextBox, IEditOwner
    {
        readonly RepositoryItemTextEdit properties;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties) { this.properties = properties; properties.OwnerEdit = this; }
        public RepositoryItemTextEdit Properties => properties;
        public object EditValue { get => Text; set => Text = value?.ToString() ?? string.Empty; }
        public event EventHandler EditValueChanged;
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public bool ShowToolTips { get; set; } = true;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, e); }
        void IEditOwner.PropertiesChanged() => ApplyProperties();
        internal virtual void ApplyProperties() { ReadOnly = properties.ReadOnly; PasswordChar = properties.PasswordChar; }
    }

    // A text box with the Properties' buttons docked at its right; clicking one raises ButtonPressed and ButtonClick.
    public class ButtonEdit : TextEdit
    {
        readonly List<Button> buttons = new List<Button>();
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonPressed;
        internal override void ApplyProperties() {
            base.ApplyProperties();
            // Here DisableTextEditor and HideTextEditor both just make the text read-only and keep
            // it visible, whereas DevExpress hides the text box for HideTextEditor and shows only
            // the buttons.
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
            foreach (var b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (EditorButton eb in Properties.Buttons) {
                if (!eb.Visible) continue;
                // Predefined kinds other than Ellipsis and Glyph get a blank face here unless an
                // image is set, whereas DevExpress draws each kind's own glyph.
                var b = new Button { Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right, Width = eb.Width > 0 ? eb.Width : 18, Enabled = eb.Enabled,
                    Text = eb.Kind == ButtonPredefines.Ellipsis ? "..." : eb.Kind == ButtonPredefines.Glyph ? eb.Caption : string.Empty,
                    Image = eb.ImageOptions.Image, TabStop = false, Cursor = Cursors.Default };
                var button = eb;
                b.Click += (s, e) => {
                    var args = new ButtonPressedEventArgs(button);
                    ButtonPressed?.Invoke(this, args);
                    Properties.RaiseButtonClick(this, args);
                };
                if (!string.IsNullOrEmpty(eb.ToolTip)) EditTips.Tips.SetToolTip(b, eb.ToolTip);
                Controls.Add(b);
                buttons.Add(b);
            }
        }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); Properties.RaiseDoubleClick(this, e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); Properties.RaiseKeyDown(this, e); }
    }

    public class ComboBoxEdit : ComboBox, IEditOwner
    {
        readonly RepositoryItemComboBox properties;
        object lastValue;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox properties) {
            this.properties = properties;
            properties.OwnerEdit = this;
            properties.Items.Attach(Items);
        }
        public RepositoryItemComboBox Properties => properties;
        // The selected item, or the typed text when no item is selected.
        public object EditValue {
            get => SelectedIndex >= 0 ? SelectedItem : Text;
            set {
                int i = value == null ? -1 : Items.IndexOf(value);
                if (i < 0 && value != null) i = FindStringExact(value.ToString());
                if (i >= 0) SelectedIndex = i;
                else { SelectedIndex = -1; if (DropDownStyle != ComboBoxStyle.DropDownList) Text = value?.ToString() ?? string.Empty; }
            }
        }
        public event EventHandler EditValueChanged;
        void CheckValue() {
            object v = EditValue;
            if (Equals(v, lastValue)) return;
            lastValue = v;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); properties.RaiseSelectedIndexChanged(this, e); CheckValue(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); CheckValue(); }
        protected override void OnDropDown(EventArgs e) {
            var args = new CancelEventArgs();
            properties.RaiseQueryPopUp(this, args);
            // A canceled popup still opens and is closed on the next message loop pass, whereas
            // DevExpress never shows it.
            if (args.Cancel) BeginInvoke((MethodInvoker)(() => DroppedDown = false));
            base.OnDropDown(e);
        }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties.RaiseDoubleClick(this, e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); properties.RaiseKeyDown(this, e); }
        void IEditOwner.PropertiesChanged() {
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            MaxDropDownItems = Math.Max(1, Math.Min(100, properties.DropDownRows));
            // ReadOnly disables the whole combo box here, greying it out, while a read-only
            // DevExpress ComboBoxEdit stays enabled and focusable but refuses edits.
            Enabled = !properties.ReadOnly;
        }
    }

    // A combo box of the installed font families.
    public class FontEdit : ComboBoxEdit
    {
        public FontEdit() : base(new RepositoryItemFontEdit()) {
            foreach (FontFamily f in FontFamily.Families) Items.Add(f.Name);
        }
        public new RepositoryItemFontEdit Properties => (RepositoryItemFontEdit)base.Properties;
    }

    public class DateEdit : DateTimePicker
    {
        DateTime last;
        bool isNull, reverting;
        public DateEdit() { last = Value; }
        /// <summary>
        /// These settings are never linked to the picker, so setting ReadOnly leaves it editable,
        /// unlike the DevExpress DateEdit.
        /// </summary>
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        // MinValue while no date is set.
        public DateTime DateTime { get => isNull ? DateTime.MinValue : Value; set => Value = value; }
        // Null until a date is set or picked.
        public object EditValue {
            get => isNull ? null : (object)Value;
            // Null only flags the editor as empty, so the picker goes on showing its last date and
            // raises no EditValueChanging, whereas the DevExpress DateEdit shows an empty box.
            set { if (value == null) isNull = true; else Value = Convert.ToDateTime(value); }
        }
        public event ChangingEventHandler EditValueChanging;
        protected override void OnValueChanged(EventArgs e) {
            if (reverting) return;
            var args = new ChangingEventArgs(isNull ? null : (object)last, Value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel) { reverting = true; Value = last; reverting = false; return; }
            last = Value; isNull = false;
            base.OnValueChanged(e);
        }
    }

    public class CheckEdit : CheckBox, IEditOwner
    {
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        public CheckEdit() { properties.OwnerEdit = this; Text = properties.Caption; }
        public RepositoryItemCheckEdit Properties => properties;
        public object EditValue { get => Checked; set => Checked = value is bool b ? b : value != null && Convert.ToBoolean(value); }
        public string ToolTip { get => EditTips.Tips.GetToolTip(this); set => EditTips.Tips.SetToolTip(this, value); }
        protected override void OnCheckedChanged(EventArgs e) {
            // Radio style: checking one clears the others of the same group in the same parent.
            if (Checked && properties.CheckStyle == CheckStyles.Radio && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit o && o.properties.CheckStyle == CheckStyles.Radio && o.properties.RadioGroupIndex == properties.RadioGroupIndex)
                        o.Checked = false;
            base.OnCheckedChanged(e);
            properties.RaiseCheckedChanged(this, e);
        }
        protected override void OnClick(EventArgs e) {
            // A radio item is not unchecked by clicking it again.
            if (properties.CheckStyle == CheckStyles.Radio && Checked && !properties.ReadOnly) { base.OnClick(e); Checked = true; return; }
            base.OnClick(e);
        }
        void IEditOwner.PropertiesChanged() { Text = properties.Caption; AutoCheck = !properties.ReadOnly; }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit() { Properties.OwnerEdit = this; }
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        // Raised with the editor's Properties as sender once LoadAsync has finished.
        public new event EventHandler LoadCompleted;
        protected override void OnLoadCompleted(AsyncCompletedEventArgs e) { base.OnLoadCompleted(e); LoadCompleted?.Invoke(Properties, e); }
    }

    public class TrackBarControl : TrackBar, IEditOwner
    {
        readonly RepositoryItemTrackBar properties;
        public TrackBarControl() : this(new RepositoryItemTrackBar()) { }
        internal TrackBarControl(RepositoryItemTrackBar properties) { this.properties = properties; properties.OwnerEdit = this; }
        public RepositoryItemTrackBar Properties => properties;
        // Takes the range of Properties first (also inside BeginInit), and keeps the value in it.
        public new int Value { get => base.Value; set { ((IEditOwner)this).PropertiesChanged(); base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
        public object EditValue { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
        public event EventHandler EditValueChanged;
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
        void IEditOwner.PropertiesChanged() {
            Minimum = properties.Minimum; Maximum = Math.Max(properties.Minimum, properties.Maximum);
            // As in ComboBoxEdit, ReadOnly disables the control here rather than just blocking
            // changes as DevExpress does.
            TickStyle = properties.TickStyle; AutoSize = properties.AutoSize; Enabled = !properties.ReadOnly;
        }
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        public ZoomTrackBarControl() : base(new RepositoryItemZoomTrackBar()) { }
        public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
        public object EditValue { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public new BorderStyles BorderStyle {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        string caption;
        bool showCaption = true;
        public bool ShowCaption { get => showCaption; set { if (!value && showCaption) caption = Text; showCaption = value; base.Text = value ? caption ?? base.Text : string.Empty; } }
        public override string Text { get => showCaption ? base.Text : caption; set { caption = value; if (showCaption) base.Text = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : SplitContainer
    {
        // Horizontal (the default) places the panels side by side.
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = value; }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    public class ImageListBoxItemCollection
    {
        readonly ListBox.ObjectCollection items;
        internal ImageListBoxItemCollection(ListBox.ObjectCollection items) { this.items = items; }
        public object this[int index] => items[index];
        public int Count => items.Count;
        public int Add(object value, int imageIndex) => items.Add(new ImageListBoxItem(value, imageIndex));
        public void Clear() => items.Clear();
    }

    // A list box that draws each item's image from ImageList.
    public class ImageListBoxControl : ListBoxControl
    {
        ImageList imageList;
        public ImageListBoxControl() { Items = new ImageListBoxItemCollection(base.Items); }
        public new ImageListBoxItemCollection Items { get; }
        public ImageList ImageList { get => imageList; set { imageList = value; DrawMode = value == null ? DrawMode.Normal : DrawMode.OwnerDrawFixed; } }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            base.OnDrawItem(e);
            if (e.Index < 0 || imageList == null) return;
            e.DrawBackground();
            int x = e.Bounds.X;
            if (base.Items[e.Index] is ImageListBoxItem item && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count) {
                e.Graphics.DrawImage(imageList.Images[item.ImageIndex], x, e.Bounds.Y);
                x += imageList.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(base.Items[e.Index]), e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }
}
