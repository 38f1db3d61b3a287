// Stand-in for the DevExpress WinForms suite (DevExpress.Utils): appearances, tooltips, image collections.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Stands in for DevExpress appearance, tooltip and image-collection types by mapping them onto
    /// plain WinForms. Setting a value on an AppearanceObject raises Changed, so its owner can copy
    /// the values onto a control with ApplyTo. The ToolTipController shows a SuperToolTip as plain
    /// lines of text in a WinForms ToolTip. DevExpress instead paints appearances and renders super
    /// tips itself.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum ToolTipAnchor { Default, BoundingBox, Cursor, Object }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        HorzAlignment h; VertAlignment v; WordWrap w;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get => h; set { h = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get => v; set { v = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public WordWrap WordWrap { get => w; set { w = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    // Keeps the values; owners subscribe to Changed to apply them to their WinForms control.
    public class AppearanceObject
    {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
        Color back = Color.Empty, fore = Color.Empty; Font font; Image image;
        public AppearanceObject() { TextOptions.Changed += (s, e) => OnChanged(); }
        internal event EventHandler Changed;
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public Color BackColor { get => back; set { back = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get => font ?? DefaultFont; set { font = value; Options.UseFont = true; OnChanged(); } }
        public Image Image { get => image; set { image = value; OnChanged(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        // Applies the set values to a control (colours, font, image, and for a Label the alignment).
        internal void ApplyTo(Control c) {
            if (back != Color.Empty) c.BackColor = back;
            if (fore != Color.Empty) c.ForeColor = fore;
            if (font != null) c.Font = font;
            if (image != null) { if (c is Label li) li.Image = image; else if (c is ButtonBase bi) bi.Image = image; }
            if (c is Label l && (TextOptions.HAlignment != HorzAlignment.Default || TextOptions.VAlignment != VertAlignment.Default)) {
                int col = TextOptions.HAlignment == HorzAlignment.Center ? 1 : TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
                int row = TextOptions.VAlignment == VertAlignment.Center ? 1 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 0;
                l.TextAlign = (ContentAlignment)(1 << (row * 4 + col));
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class ImageCollectionStreamer { }

    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        /// <summary>
        /// Names are stored but nothing here reads them, so an image cannot be looked up by its key
        /// as it can in DevExpress.
        /// </summary>
        public void SetKeyName(int index, string name) { keys[index] = name; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public Size ImageSize { get; set; } = new Size(16, 16);
        /// <summary>
        /// Setting this loads no images in this stub, whereas DevExpress fills Images from the
        /// stream.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public void AddImage(Image image) { Images.Add(image); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public int ImageToTextDistance { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public override string ToString() => string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text));
    }

    public class ToolTipControlInfo
    {
        public object Object { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Point ToolTipPosition { get; set; }
    }

    // Shows the hint's text in a plain tooltip at the given screen point over the active form.
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        IWin32Window shownOn;
        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        public int ReshowDelay { get => tip.ReshowDelay; set => tip.ReshowDelay = value; }
        public void ShowHint(ToolTipControlInfo info) {
            HideHint();
            Form f = Form.ActiveForm;
            // Nothing is shown when no form is active. AllowHtmlText, ToolTipType and item images
            // are ignored here, whereas DevExpress honours them.
            if (f == null || info?.SuperTip == null) return;
            shownOn = f;
            Point p = f.PointToClient(info.ToolTipPosition);
            tip.Show(info.SuperTip.ToString(), f, p.X, p.Y, AutoPopDelay);
        }
        public void HideHint() {
            if (shownOn != null) tip.Hide(shownOn);
            shownOn = null;
        }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    // An about box: the product name and version of the given product.
    public class AboutForm12 : Form
    {
        public AboutForm12(About.ProductInfo info) {
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(400, 200);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Text = info.Name + Environment.NewLine + info.Type?.Assembly.GetName().Version });
        }
    }
}

namespace DevExpress.Utils.About
{
    public enum ProductKind : long { Default = 0 }
    public enum ProductInfoStage { Default = 0 }

    public class ProductInfo
    {
        public ProductInfo(string name, Type type, ProductKind kind, ProductInfoStage stage) { Name = name; Type = type; Kind = kind; Stage = stage; }
        public string Name { get; }
        public Type Type { get; }
        public ProductKind Kind { get; }
        public ProductInfoStage Stage { get; }
    }
}

namespace DevExpress.Utils.Design
{
    public static class DesignTimeTools
    {
        public static bool IsDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }

    public class DXCollectionEditorBase
    {
        public class UISettings { }
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }
}

namespace DevExpress.Utils.UI
{
    public static class TreeListNodeHelper
    {
        public static object GetItem(object node) => (node as DevExpress.XtraTreeList.Nodes.TreeListNode)?.Tag;
    }
}

// Namespaces that callers name only in using directives; an empty namespace is not seen from another assembly, so each holds an internal marker.
namespace DevExpress.Utils.Drawing { internal static class Marker { } }
namespace DevExpress.Utils.Frames { internal static class Marker { } }
namespace DevExpress.Utils.Gesture { internal static class Marker { } }
namespace DevExpress.Utils.IoC { internal static class Marker { } }
namespace DevExpress.Utils.Paint { internal static class Marker { } }
namespace DevExpress.Data.Filtering { internal static class Marker { } }
namespace DevExpress.XtraEditors.Drawing { internal static class Marker { } }
namespace DevExpress.XtraEditors.Filtering { internal static class Marker { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class Marker { } }
