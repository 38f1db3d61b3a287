// Stand-in for the DevExpress WinForms suite (DevExpress.LookAndFeel): skins are kept by name only; nothing is drawn.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        static bool compact;
        string skinName = "DevExpress Style";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public event EventHandler StyleChanged;
        // Defaults follow Default; an own look-and-feel once UseDefaultLookAndFeel is false.
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != Default ? Default : this;
        public string SkinName { get => skinName; set { skinName = value ?? string.Empty; if (this != Default) UseDefaultLookAndFeel = false; OnStyleChanged(); } }
        public LookAndFeelStyle Style { get => style; set { style = value; if (this != Default) UseDefaultLookAndFeel = false; OnStyleChanged(); } }
        public string ActiveSkinName => ActiveLookAndFeel.skinName;
        public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)Enum.Parse(typeof(ActiveLookAndFeelStyle), ActiveLookAndFeel.style.ToString());
        public bool CompactUIModeForced => compact;
        /// <summary>
        /// This stub only stores the flag and ignores updateOpenForms, so nothing is redrawn.
        /// DevExpress applies the compact mode to open forms when that argument is true.
        /// </summary>
        public static void ForceCompactUIMode(bool force, bool updateOpenForms) { compact = force; }
        public void SetSkinStyle(SkinSvgPalette palette) { SkinName = palette.SkinName; }
        void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    // A named skin with one of its palettes.
    public class SkinSvgPalette
    {
        SkinSvgPalette(string skin, string palette) { SkinName = skin; PaletteName = palette; }
        public string SkinName { get; }
        public string PaletteName { get; }
        public static class WXI { public static readonly SkinSvgPalette Calmness = new SkinSvgPalette("WXI", "Calmness"); }
        public static class WXICompact { public static readonly SkinSvgPalette Calmness = new SkinSvgPalette("WXI Compact", "Calmness"); }
    }
}
