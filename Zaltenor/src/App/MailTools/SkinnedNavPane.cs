/*
 * Paints a nav pane's frame in the active skin's text-border colour, with the edge widths set
 * through Padding; setting PaneState or refreshing the theme reapplies it.
 */
using System.Windows.Forms;
using App.Resources;
using DevExpress.Skins;
using DevExpress.XtraNavBar;
using Dialogs;

namespace App.MailTools {
    internal class SkinnedNavPane : ThemeAwareControl {
        private NavPaneState _paneState = NavPaneState.Collapsed;

        public NavPaneState PaneState {
            get { return _paneState; }
            set {
                _paneState = value;
                ApplySkinStyle();
            }
        }

        protected override void RefreshAppearance() {
            base.RefreshAppearance();
            ApplySkinStyle();
        }

        public void ApplySkinStyle() {
            BackColor = new SkinElementInfo(CommonSkins.GetSkin(LookAndFeel)[CommonSkins.SkinTextBorder]).Element.Border.Bottom;
            // Top and right are always 1. Left is 1 for any state but Collapsed, and bottom
            // follows left only when the skin name matches, so an expanded pane in a matching skin
            // gets (1,1,1,1) and a collapsed one in another skin gets (0,1,1,1).
            Padding = new Padding(GetEdgeWidth(_paneState), 1, 1, UsesMatchingSkin ? GetEdgeWidth(_paneState) : 1);
        }

        private static int GetEdgeWidth(NavPaneState state) {
            if (state != NavPaneState.Collapsed) {
                return 1;
            }
            return 0;
        }

        private bool UsesMatchingSkin {
            get { return LookAndFeel.ActiveSkinName.IndexOf(StringTable.CachedString1982()) > -1; }
        }
    }
}
