/*
 * Reads colors from the active DevExpress skin, returning some as formatted R, G, B strings and
 * others as Color values. It also recolors an image list to the grid header's text color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using App.Resources;

namespace Activation
{
    internal class SkinColors
    {
        /// <summary>
        /// Calls GetHeaderForeColor for each image. Each bitmap is recolored in place and assigned
        /// back into the list.
        /// </summary>
        public static void RecolorImages(ImageList imageList, UserLookAndFeel lookAndFeel)
        {
            for (int i = 0; i < imageList.Images.Count; i++)
                imageList.Images[i] = ChangeBitmapColors(imageList.Images[i] as Bitmap, GetHeaderForeColor(lookAndFeel));
        }

        /// <summary>
        /// The skin colour is used only under the Skin style; any other style gives the system
        /// control text colour.
        /// </summary>
        public static Color GetHeaderForeColor(UserLookAndFeel lookAndFeel)
        {
            Color result = SystemColors.ControlText;
            if (lookAndFeel.ActiveStyle != ActiveLookAndFeelStyle.Skin)
                return result;

            return GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinHeader].Color.GetForeColor();
        }

        /// <summary>
        /// Every pixel whose color name differs from one configured name is set to forecolor, so
        /// everything except that one color becomes a single color. The bitmap passed in is
        /// modified and returned.
        /// </summary>
        private static Bitmap ChangeBitmapColors(Bitmap imageBitmap, Color forecolor)
        {
            for (int i = 0; i < imageBitmap.Width; i++)
            {
                for (int j = 0; j < imageBitmap.Height; j++)
                {
                    if (imageBitmap.GetPixel(i, j).Name != StringTable.CachedString678())
                        imageBitmap.SetPixel(i, j, forecolor);
                }
            }

            return imageBitmap;
        }

        /// <summary>
        /// Looks up a named color in the Editors skin of the default look and feel. The other Hex
        /// methods do the same with the Common skin or CommonColors.
        /// </summary>
        static public String GetEditorHex()
        {
            return GetStringColor(EditorsSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(StringTable.CachedString679()));
        }

        static public String GetCommonHex()
        {
            return GetStringColor(CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(StringTable.CachedString680()));
        }

        static public String GetBorderHex()
        {
            return GetStringColor(CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(StringTable.CachedString681()));
        }

        static public String GetQuestionHex()
        {
            return GetStringColor(CommonColors.GetQuestionColor(UserLookAndFeel.Default));
        }

        static public String GetWarningHex()
        {
            return GetStringColor(CommonColors.GetWarningColor(UserLookAndFeel.Default));
        }

        /// <summary>
        /// Returns the Color directly instead of formatting it.
        /// </summary>
        static public Color GetCommonColor()
        {
            return CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(StringTable.CachedString682());
        }

        static public Color GetCriticalColor()
        {
            return CommonColors.GetCriticalColor(UserLookAndFeel.Default);
        }

        static public Color GetWarningColor()
        {
            return CommonColors.GetWarningColor(UserLookAndFeel.Default);
        }

        /// <summary>
        /// Alpha is dropped; only R, G and B reach the format string.
        /// </summary>
        static private String GetStringColor(Color color)
        {
            return String.Format(StringTable.CachedString683(), color.R, color.G, color.B);
        }
    }
}
