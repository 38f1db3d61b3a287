// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): editor settings, applied to the editor that owns them.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    internal interface IEditOwner { void PropertiesChanged(); }

    public class RepositoryItem : Component, ISupportInitialize
    {
        int lockCount;
        bool readOnly;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }
        public Control OwnerEdit { get; internal set; }
        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { if (lockCount > 0 && --lockCount == 0) Changed(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        protected void Changed() { if (lockCount == 0) (OwnerEdit as IEditOwner)?.PropertiesChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => Changed(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public DefaultBoolean AllowHtmlDraw { get; set; }
        /// <summary>
        /// Nothing reads NullText in this stub, so an editor with a null value shows blank, whereas
        /// DevExpress shows this text then.
        /// </summary>
        public string NullText { get; set; }
        public TextEditStyles TextEditStyle { get => style; set { style = value; Changed(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        // Raised by the editor (or an in-place editor) that shows these settings.
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        int rows = 7;
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public AccessibleRole AccessibleRole { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public bool CaseSensitiveSearch { get; set; }
        public int DropDownRows { get => rows; set { rows = value; Changed(); } }
        public bool PopupSizeable { get; set; }
        public DefaultBoolean ShowToolTipForTrimmedText { get; set; }
        public event CancelEventHandler QueryPopUp;
        public event EventHandler SelectedIndexChanged;
        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
        internal void RaiseSelectedIndexChanged(object sender, EventArgs e) => SelectedIndexChanged?.Invoke(sender, e);
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox { }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public HorzAlignment GlyphAlignment { get; set; }
        public ImageCollection SmallImages { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        RepositoryItemDateEdit calendarTime;
        public RepositoryItemDateEdit CalendarTimeProperties => calendarTime ?? (calendarTime = new RepositoryItemDateEdit());
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public decimal MaxValue { get; set; } = 100;
        public decimal MinValue { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "Check";
        CheckStyles checkStyle;
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public CheckStyles CheckStyle { get => checkStyle; set { checkStyle = value; Changed(); } }
        public int RadioGroupIndex { get; set; } = -1;
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender, EventArgs e) => CheckedChanged?.Invoke(sender, e);
    }

    public class RepositoryItemPictureEdit : RepositoryItem { }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public bool PercentView { get; set; } = true;
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int min, max = 10; TickStyle tick = TickStyle.BottomRight; bool autoSize = true;
        public int Minimum { get => min; set { min = value; Changed(); } }
        public int Maximum { get => max; set { max = value; Changed(); } }
        public TickStyle TickStyle { get => tick; set { tick = value; Changed(); } }
        public bool AutoSize { get => autoSize; set { autoSize = value; Changed(); } }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public int Middle { get; set; } = 5;
        public VertAlignment Alignment { get; set; }
        public BorderStyles BorderStyle { get; set; }
    }
}
