// Stand-in for the DevExpress UI suite (DevExpress.XtraNavBar): a panel with a button per group; the active group's container fills the rest.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    [Flags] public enum NavBarDragDrop { None = 0, Default = 1, AllowDrag = 2, AllowDrop = 4, AllowOutsideDrop = 8 }
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    public enum NavPaneState { Expanded, Collapsed }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public class NavBarItem : Component
    {
        public string Caption { get; set; }
        public Image SmallImage { get; set; }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    public class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        readonly NavBarGroup group;

        internal NavBarItemLinkCollection(NavBarGroup group) { this.group = group; }

        protected override void InsertItem(int index, NavBarItemLink item) { base.InsertItem(index, item); group.OnItemChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); group.OnItemChanged(); }
    }

    public class NavBarGroupImageOptions
    {
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
    }

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : Component
    {
        string caption;
        bool visible = true;

        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(this); }
        public NavBarGroup(string caption) : this() { this.caption = caption; }

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; } = NavBarDragDrop.Default;
        /// <summary>
        /// Expanded, GroupClientHeight, GroupStyle and DragDropFlags are only stored: unlike
        /// DevExpress, the stub neither expands groups nor draws their item links, and it offers no
        /// drag and drop.
        /// </summary>
        public bool Expanded { get; set; }
        public int GroupClientHeight { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupImageOptions ImageOptions { get; } = new NavBarGroupImageOptions();
        public Image SmallImage { get { return ImageOptions.SmallImage; } set { ImageOptions.SmallImage = value; } }
        public bool NavigationPaneVisible { get; set; } = true;
        public NavBarItemLinkCollection ItemLinks { get; }
        internal NavBarControl NavBar { get; set; }

        public event EventHandler ItemChanged;

        internal void OnItemChanged() { ItemChanged?.Invoke(this, EventArgs.Empty); }

        void Changed() { if (NavBar != null) NavBar.Rebuild(); }
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        readonly NavBarControl navBar;

        internal NavBarGroupCollection(NavBarControl navBar) { this.navBar = navBar; }

        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) Add(g); }

        /// <summary>The group of that name, or null.</summary>
        public NavBarGroup this[string name] { get { foreach (NavBarGroup g in this) if (g.Name == name) return g; return null; } }

        protected override void InsertItem(int index, NavBarGroup item) { base.InsertItem(index, item); item.NavBar = navBar; navBar.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); navBar.Rebuild(); }
    }

    public class NavPaneOptions
    {
        readonly NavBarControl navBar;
        NavPaneState state;

        internal NavPaneOptions(NavBarControl navBar) { this.navBar = navBar; }

        /// <summary>
        /// ExpandedWidth is only stored, and setting NavPaneState raises the event without
        /// collapsing the control, unlike DevExpress, which narrows the navigation pane.
        /// </summary>
        public int ExpandedWidth { get; set; }
        public NavPaneState NavPaneState
        {
            get { return state; }
            set { if (state == value) return; state = value; navBar.OnNavPaneStateChanged(); }
        }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        NavBarGroup activeGroup;
        bool initializing;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            OptionsNavPane = new NavPaneOptions(this);
            Controls.Add(strip);
        }

        public NavBarGroupCollection Groups { get; }
        public Collection<NavBarItem> Items { get; } = new Collection<NavBarItem>();
        public NavPaneOptions OptionsNavPane { get; }
        public IDXMenuManager MenuManager { get; set; }
        public int NavigationPaneGroupClientHeight { get; set; }
        /// <summary>
        /// View and MenuManager are only stored: painting does not depend on View here, unlike
        /// DevExpress, where it selects the paint style.
        /// </summary>
        public BaseViewInfoRegistrator View { get; set; }
        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                Rebuild();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event EventHandler NavPaneStateChanged;

        internal void OnNavPaneStateChanged() { NavPaneStateChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>A button per visible group; only the active group's container is shown.</summary>
        internal void Rebuild()
        {
            if (initializing) return;
            strip.Items.Clear();
            foreach (NavBarGroup group in Groups)
            {
                NavBarGroup g = group;
                if (g.Visible)
                {
                    ToolStripButton button = new ToolStripButton(g.Caption, g.SmallImage) { Checked = g == activeGroup };
                    button.Click += delegate { ActiveGroup = g; };
                    strip.Items.Add(button);
                }
                NavBarGroupControlContainer c = g.ControlContainer;
                if (c == null) continue;
                if (c.Parent != this) Controls.Add(c);
                c.Dock = DockStyle.Fill;
                c.Visible = g == activeGroup && g.Visible;
                if (c.Visible) c.BringToFront();
            }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator { }
    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator { }
}
