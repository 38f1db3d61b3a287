// Stand-in for the DevExpress UI suite (DevExpress.XtraBars.Ribbon backstage view): items in a vertical ToolStrip, the selected tab's content beside it.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Shows a backstage view as a vertical ToolStrip of its items, docked left, with the selected
    /// tab's content panel filling the rest. Any change to an item or to the item list rebuilds the
    /// strip, except between BeginInit and EndInit. Selecting a tab through either the item or the
    /// control keeps both in step. DevExpress paints the view itself instead.
    /// </summary>
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; }
    }

    public class BackstageViewItemImageState { public int ImageIndex { get; set; } = -1; }

    public class BackstageViewItemImageOptions { public BackstageViewItemImageState ItemNormal { get; } = new BackstageViewItemImageState(); }

    public abstract class BackstageViewItemBase : Component
    {
        string caption;
        bool visible = true, enabled = true;

        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BackstageViewItemImageOptions ImageOptions { get; } = new BackstageViewItemImageOptions();
        internal BackstageViewControl Owner { get; set; }

        /// <summary>Clicks the item as a user would.</summary>
        public abstract void PerformClick();

        void Changed() { if (Owner != null) Owner.Rebuild(); }

        /// <summary>
        /// The entry carries only the caption, visibility, enabled state and check mark. Item
        /// images (ImageOptions, Images, ShowImage) and SuperTip are never shown, unlike
        /// DevExpress.
        /// </summary>
        internal ToolStripItem CreateEntry()
        {
            ToolStripMenuItem entry = new ToolStripMenuItem(caption) { Available = visible, Enabled = enabled };
            BackstageViewTabItem tab = this as BackstageViewTabItem;
            if (tab != null) entry.Checked = tab.Selected;
            entry.Click += delegate { PerformClick(); };
            return entry;
        }
    }

    public class BackstageViewButtonItem : BackstageViewItemBase
    {
        public event BackstageViewItemEventHandler ItemClick;

        public override void PerformClick()
        {
            if (!Enabled) return;
            BackstageViewItemEventArgs e = new BackstageViewItemEventArgs(this);
            ItemClick?.Invoke(this, e);
            if (Owner != null) Owner.OnItemClick(e);
        }
    }

    public class BackstageViewTabItem : BackstageViewItemBase
    {
        bool selected;
        BackstageViewClientControl content;

        public BackstageViewClientControl ContentControl { get { return content; } set { content = value; if (Owner != null) Owner.ShowContent(); } }
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                if (value && Owner != null) Owner.SelectedTab = this;
                SelectedChanged?.Invoke(this, new BackstageViewItemEventArgs(this));
            }
        }

        public event BackstageViewItemEventHandler ItemPressed;
        public event BackstageViewItemEventHandler SelectedChanged;

        public override void PerformClick()
        {
            if (!Enabled) return;
            ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(this));
            Selected = true;
            if (Owner != null) Owner.ShowBackstage();
        }
    }

    public class BackstageViewItemCollection : Collection<BackstageViewItemBase>
    {
        readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner) { this.owner = owner; }

        protected override void InsertItem(int index, BackstageViewItemBase item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            BackstageViewTabItem tab = item as BackstageViewTabItem;
            if (tab != null && tab.Selected) owner.SelectedTab = tab;
            owner.Rebuild();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
    }

    public class BackstageViewControl : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Left, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow, GripStyle = ToolStripGripStyle.Hidden };
        BackstageViewTabItem selectedTab;
        bool initializing;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            Controls.Add(strip);
        }

        public BackstageViewItemCollection Items { get; }
        public ImageCollection Images { get; set; }
        public RibbonControl OwnerControl { get; set; }
        public bool ShowImage { get; set; } = true;
        public bool VisibleInDesignTime { get; set; }
        internal double ZoomFactor { get; private set; } = 1.0;
        internal object Profile { get; private set; }

        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value) return;
                BackstageViewTabItem old = selectedTab;
                selectedTab = value;
                if (old != null) old.Selected = false;
                if (value != null) value.Selected = true;
                ShowContent();
                Rebuild();
            }
        }

        public int SelectedTabIndex
        {
            get { return selectedTab == null ? -1 : Tabs().IndexOf(selectedTab); }
            set { Collection<BackstageViewTabItem> tabs = Tabs(); SelectedTab = value >= 0 && value < tabs.Count ? tabs[value] : null; }
        }

        public event BackstageViewItemEventHandler ItemClick;

        internal void OnItemClick(BackstageViewItemEventArgs e) { ItemClick?.Invoke(this, e); }

        /// <summary>Ties the view to a ribbon and keeps the object it works on.</summary>
        public void Go(RibbonControl ribbon, object profile) { OwnerControl = ribbon; Profile = profile; }

        public void Load(bool firstLoad) { Visible = true; ShowContent(); }

        public void Unload() { Visible = false; }

        public void SetZoomFactor(double factor) { ZoomFactor = factor; }

        internal void ShowBackstage()
        {
            Visible = true;
            if (Parent != null) { Dock = DockStyle.Fill; BringToFront(); }
        }

        Collection<BackstageViewTabItem> Tabs()
        {
            Collection<BackstageViewTabItem> tabs = new Collection<BackstageViewTabItem>();
            foreach (BackstageViewItemBase item in Items) if (item is BackstageViewTabItem) tabs.Add((BackstageViewTabItem)item);
            return tabs;
        }

        internal void ShowContent()
        {
            foreach (BackstageViewItemBase item in Items)
            {
                BackstageViewClientControl content = ((item as BackstageViewTabItem)?.ContentControl);
                if (content == null) continue;
                if (content.Parent != this) Controls.Add(content);
                content.Dock = DockStyle.Fill;
                content.Visible = item == selectedTab;
                if (item == selectedTab) content.BringToFront();
            }
        }

        internal void Fill(ToolStripItemCollection target)
        {
            BarItemLinkCollection.Clear(target);
            foreach (BackstageViewItemBase item in Items) target.Add(item.CreateEntry());
        }

        internal void Rebuild() { if (!initializing) Fill(strip.Items); }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); ShowContent(); }
    }

    public class BackstageViewClientControl : Panel
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AutoValidate AutoValidate { get; set; }
        public Color GetBackgroundColor() { return BackColor; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    public static class BackstageViewPainter
    {
        /// <summary>Draws the backstage view's background image in the lower right corner of a panel inside it.</summary>
        public static void DrawBackstageViewImage(System.Windows.Forms.PaintEventArgs e, System.Windows.Forms.Control panel, BackstageViewControl view)
        {
            System.Drawing.Image image = view.BackgroundImage;
            if (image == null) return;
            e.Graphics.DrawImage(image, panel.ClientSize.Width - image.Width, panel.ClientSize.Height - image.Height, image.Width, image.Height);
        }
    }
}
