/*
 * Switches ribbon pages and a content panel when a navigation group is chosen. NavGroupInfo, kept
 * in a NavBarGroup's Tag, holds a key, a page type and the content built from that type, so each
 * group's content is created once and then reused. NavGroupPageLoader shows the ribbon pages whose
 * Tag equals the key and places that content alone in the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.MailTools;
using App.Resources;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using BackstageViewControl = App.MailTools.u;

namespace Dialogs
{

    internal class NavGroupPageLoader {
        private RibbonControl _ribbon;
        private PanelControl _panelControl;
        public NavGroupPageLoader(RibbonControl ribbonControl, PanelControl panelContainer) {
            this._ribbon = ribbonControl;
            this._panelControl = panelContainer;
        }

        /// <summary>
        /// Returns without changing anything when the group's Tag is not a NavGroupInfo.
        /// </summary>
        public void ShowGroupPages(NavBarGroup group, object profile) {
            bool bFirstExpanded = true;
            var sGroup = group.Tag as NavGroupInfo;

            if (sGroup == null) {
                return;
            }
            List<RibbonPage> pagesToUnExpanded = new List<RibbonPage>();
            foreach (RibbonPage page in _ribbon.Pages) {
                // Pages whose formatted Tag is empty keep their current visibility.
                if (!String.IsNullOrEmpty(String.Format(StringTable.CachedString645(), page.Tag))) {
                    bool bExpanded = sGroup.Key.Equals(page.Tag);
                    // Because != binds tighter than &, this is true only for a page that should
                    // show but is hidden. Such pages are queued and revealed after the content is
                    // created, while every other page has Visible set directly.
                    if (bExpanded != page.Visible & bExpanded) {
                        pagesToUnExpanded.Add(page);
                    } else {
                        page.Visible = bExpanded;
                    }
                }
                if (page.Visible && bFirstExpanded) {
                    _ribbon.SelectedPage = page;
                    bFirstExpanded = false;
                }
            }
            // Content is built only once per group, through the page type's parameterless
            // constructor; a type without one leaves Content null, and the panel below is left
            // unchanged.
            bool bFirstLoad = sGroup.Content == null;
            if (bFirstLoad) {
                var c = sGroup.PageType.GetConstructor(Type.EmptyTypes);
                if (c != null) {
                    sGroup.Content = c.Invoke(null) as BackstageViewControl;
                    sGroup.Content.AttachMenuManager(_ribbon, profile);
                }
            }
            foreach (RibbonPage page in pagesToUnExpanded) {
                page.Visible = true;
            }
            // Selection is redone here because the first loop could not see the queued pages; the
            // first visible page in ribbon order wins.
            foreach (RibbonPage page in _ribbon.Pages) {
                if (page.Visible) {
                    _ribbon.SelectedPage = page;
                    break;
                }
            }
            if (sGroup.Content != null) {
                // The outgoing control gets SaveSelectionState before removal, and SetActive
                // receives whether this was the first load.
                if (_panelControl.Controls.Count > 0) {
                    var control = _panelControl.Controls[0] as BackstageViewControl;
                    if (control != null) {
                        control.SaveSelectionState();
                    }
                }
                _panelControl.Controls.Clear();
                _panelControl.Controls.Add(sGroup.Content);
                sGroup.Content.Dock = DockStyle.Fill;
                sGroup.Content.SetActive(bFirstLoad);
            }
        }

        public BackstageViewControl CurrentContent() {
            if (_panelControl.Controls.Count == 0)
                return null;
            var control = _panelControl.Controls[0] as BackstageViewControl;
            return control;
        }
    }

    internal class NavGroupInfo {
        private string _identifier;
        private Type _type;
        private BackstageViewControl _control;

        public NavGroupInfo(string identifier, Type type) {
            this._identifier = identifier;
            this._type = type;
            this._control = null;
        }
        public string Key {
            get { return _identifier; }
        }
        public Type PageType {
            get { return _type; }
        }
        public BackstageViewControl Content {
            get { return _control; }
            set { _control = value; }
        }
    }
}
