// Stand-in for the DevExpress WinForms suite (DevExpress.Skins, DevExpress.UserSkins): skin colours come from the system colours.
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public class SkinColors
    {
        // Skin colour names are the system colour names with spaces ("Inactive Caption"); others are empty.
        public Color GetColor(string name) {
            Color c = Color.FromName((name ?? string.Empty).Replace(" ", string.Empty));
            return c.IsKnownColor ? c : Color.Empty;
        }
    }

    public class SkinColor
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color GetForeColor() => ForeColor;
    }

    public class SkinBorder
    {
        public Color Bottom { get; set; } = SystemColors.ControlDark;
    }

    public class SkinElement
    {
        public SkinElement(string name) { ElementName = name; }
        public string ElementName { get; }
        public SkinColor Color { get; } = new SkinColor();
        public SkinBorder Border { get; } = new SkinBorder();
    }

    public class Skin
    {
        readonly System.Collections.Generic.Dictionary<string, SkinElement> elements = new System.Collections.Generic.Dictionary<string, SkinElement>();
        public SkinColors Colors { get; } = new SkinColors();
        public SkinElement this[string name] {
            get {
                if (!elements.TryGetValue(name ?? string.Empty, out var e)) elements[name ?? string.Empty] = e = new SkinElement(name);
                return e;
            }
        }
    }

    public class SkinElementInfo
    {
        public SkinElementInfo(SkinElement element) { Element = element; }
        public SkinElement Element { get; }
    }

    public static class CommonSkins
    {
        public const string SkinTextBorder = "TextBorder";
        static readonly Skin skin = new Skin();
        /// <summary>
        /// In this stub every look-and-feel gets the same shared skin. DevExpress returns the skin
        /// that matches the look-and-feel's active skin.
        /// </summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => skin;
    }

    public static class EditorsSkins
    {
        static readonly Skin skin = new Skin();
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => skin;
    }

    public static class GridSkins
    {
        public const string SkinHeader = "Header";
        static readonly Skin skin = new Skin();
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => skin;
    }

    public static class CommonColors
    {
        public static Color GetCriticalColor(UserLookAndFeel lookAndFeel) => Color.Red;
        public static Color GetWarningColor(UserLookAndFeel lookAndFeel) => Color.DarkOrange;
        public static Color GetQuestionColor(UserLookAndFeel lookAndFeel) => Color.RoyalBlue;
    }

    public static class SkinManager
    {
        /// <summary>
        /// The body is empty here. In DevExpress this call turns on skinned title bars and borders
        /// for its forms.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
