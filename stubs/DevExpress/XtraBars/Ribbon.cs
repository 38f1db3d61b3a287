// Stand-in for the DevExpress UI suite (DevExpress.XtraBars.Ribbon): the ribbon as a MenuStrip (a menu per page, its groups' items as entries).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }

    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public RibbonCustomizationMenuEventArgs(PopupMenu menu, BarItemLink link) { CustomizationMenu = menu; Link = link; }
        public PopupMenu CustomizationMenu { get; }
        public BarItemLink Link { get; }
    }

    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        /// <summary>
        /// The ribbon in this stub is a WinForms MenuStrip of page menus, whereas DevExpress draws
        /// page tabs holding captioned groups of items.
        /// </summary>
        readonly MenuStrip strip = new MenuStrip();
        bool initializing;
        BackstageViewControl backstage;
        DefaultBoolean showApplicationButton = DefaultBoolean.Default;

        public RibbonControl()
        {
            Manager = new BarManager { Ribbon = this };
            DefaultPageCategory = new RibbonPageCategory { Ribbon = this };
            PageCategories = new RibbonPageCategoryCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            ExpandCollapseItem = new BarButtonItem();
            SearchEditItem = new BarEditItem();
            strip.Dock = DockStyle.Fill;
            Controls.Add(strip);
            Dock = DockStyle.Top;
            Height = strip.GetPreferredSize(System.Drawing.Size.Empty).Height;
        }

        public BarManager Manager { get; }
        public BarItems Items { get { return Manager.Items; } }
        public List<RepositoryItem> RepositoryItems { get { return Manager.RepositoryItems; } }
        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
        public RibbonPageCategory DefaultPageCategory { get; }
        public RibbonPageCollection Pages { get { return DefaultPageCategory.Pages; } }
        public RibbonPageCategoryCollection PageCategories { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public BarItem ExpandCollapseItem { get; }
        public BarItem SearchEditItem { get; }
        /// <summary>
        /// Only stored here, and also set when a page's menu opens. Setting it switches nothing on
        /// screen, whereas in DevExpress it selects that page's tab.
        /// </summary>
        public RibbonPage SelectedPage { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        /// <summary>
        /// RibbonStyle, Images, LargeImages and TransparentEditorsMode are only stored and change
        /// nothing in this stub.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public DefaultBoolean ShowApplicationButton { get { return showApplicationButton; } set { showApplicationButton = value; Rebuild(); } }
        public BackstageViewControl ApplicationButtonDropDownControl
        {
            get { return backstage; }
            set { backstage = value; if (value != null) value.OwnerControl = this; Rebuild(); }
        }

        public event EventHandler BeforeApplicationButtonContentControlShow;
        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }

        /// <summary>Builds the strip: the application menu (backstage items), a menu per page, then the quick access items.</summary>
        internal void Rebuild()
        {
            if (initializing) return;
            BarItemLinkCollection.Clear(strip.Items);
            if (backstage != null && showApplicationButton != DefaultBoolean.False)
            {
                // The application button here is a menu named File whose drop-down lists the
                // backstage view's items, not the full-window backstage view DevExpress shows.
                ToolStripMenuItem app = new ToolStripMenuItem("File");
                app.DropDownItems.Add(new ToolStripSeparator());
                app.DropDownOpening += delegate
                {
                    BeforeApplicationButtonContentControlShow?.Invoke(this, EventArgs.Empty);
                    backstage.Fill(app.DropDownItems);
                };
                strip.Items.Add(app);
            }
            foreach (RibbonPage page in DefaultPageCategory.Pages) strip.Items.Add(page.CreateEntry());
            foreach (RibbonPageCategory category in PageCategories)
                foreach (RibbonPage page in category.Pages) strip.Items.Add(page.CreateEntry());
            // Quick access items are appended to the end of the menu strip, rather than shown in a
            // separate toolbar as in DevExpress.
            foreach (BarItemLink link in Toolbar.ItemLinks) strip.Items.Add(link.Item.CreateEntry(link));
        }

        /// <summary>Right-click on an item: a menu that adds the item to or removes it from the quick access toolbar.</summary>
        internal void ShowCustomization(BarItemLink link)
        {
            if (!AllowCustomization) return;
            CustomizationMenu menu = new CustomizationMenu(this, link);
            menu.InitializeMenu();
            ShowCustomizationMenu?.Invoke(this, new RibbonCustomizationMenuEventArgs(menu, link));
            menu.ShowPopup(Cursor.Position);
        }

        class CustomizationMenu : PopupMenu
        {
            readonly RibbonControl ribbon;
            readonly BarItemLink link;

            public CustomizationMenu(RibbonControl ribbon, BarItemLink link) { this.ribbon = ribbon; this.link = link; Ribbon = ribbon; }

            /// <summary>
            /// Builds a single command that adds or removes the item; DevExpress's customization
            /// menu holds further commands.
            /// </summary>
            public override void InitializeMenu()
            {
                ItemLinks.Clear();
                BarItemLink present = null;
                if (link != null)
                    foreach (BarItemLink l in ribbon.Toolbar.ItemLinks)
                        if (l.Item == link.Item) present = l;
                BarButtonItem toggle = new BarButtonItem { Caption = present == null ? "Add to Quick Access Toolbar" : "Remove from Quick Access Toolbar", Enabled = link != null };
                toggle.ItemClick += delegate
                {
                    if (present == null) ribbon.Toolbar.ItemLinks.Add(link.Item);
                    else ribbon.Toolbar.ItemLinks.Remove(present);
                };
                ItemLinks.Add(toggle);
            }
        }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { ItemLinks = new BarItemLinkCollection(ribbon.Rebuild); }
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonPageCategory : Component
    {
        bool visible = true;

        public RibbonPageCategory() { Pages = new RibbonPageCollection(this); }

        public RibbonPageCollection Pages { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get { return visible; } set { visible = value; foreach (RibbonPage p in Pages) p.Sync(); } }
        internal RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageCategoryCollection : Collection<RibbonPageCategory>
    {
        readonly RibbonControl ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public RibbonPageCategory this[string text]
        {
            get
            {
                foreach (RibbonPageCategory c in this) if (c.Text == text) return c;
                foreach (RibbonPageCategory c in this) if (c.Name == text) return c;
                return null;
            }
        }

        public void AddRange(RibbonPageCategory[] categories) { foreach (RibbonPageCategory c in categories) Add(c); }

        protected override void InsertItem(int index, RibbonPageCategory item) { base.InsertItem(index, item); item.Ribbon = ribbon; ribbon.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); ribbon.Rebuild(); }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonPageCategory category;

        internal RibbonPageCollection(RibbonPageCategory category) { this.category = category; }

        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }

        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Category = category; Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }

        void Changed() { if (category.Ribbon != null) category.Ribbon.Rebuild(); }
    }

    /// <summary>A page: a top-level menu whose drop-down lists the items of its visible groups, group by group.</summary>
    public class RibbonPage : Component
    {
        string text;
        bool visible = true;
        ToolStripMenuItem entry;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

        public RibbonPageGroupCollection Groups { get; }
        public string KeyTip { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get { return text; } set { text = value; Sync(); } }
        public bool Visible { get { return visible; } set { visible = value; Sync(); } }
        internal RibbonPageCategory Category { get; set; }

        internal ToolStripItem CreateEntry()
        {
            entry = new ToolStripMenuItem();
            entry.DropDownOpening += delegate { if (Category != null && Category.Ribbon != null) Category.Ribbon.SelectedPage = this; };
            Fill();
            Sync();
            return entry;
        }

        internal void Sync()
        {
            if (entry == null) return;
            entry.Text = text;
            entry.Available = visible && (Category == null || Category.Visible);
        }

        internal void Fill()
        {
            if (entry == null) return;
            BarItemLinkCollection.Clear(entry.DropDownItems);
            foreach (RibbonPageGroup group in Groups)
            {
                if (!group.Visible || group.ItemLinks.Count == 0) continue;
                // Groups appear here only as runs of entries split by separators. Their Text,
                // SuperTip and caption button are not shown, unlike DevExpress's captioned groups.
                if (entry.DropDownItems.Count > 0) entry.DropDownItems.Add(new ToolStripSeparator());
                foreach (BarItemLink link in group.ItemLinks)
                {
                    if (link.BeginGroup && entry.DropDownItems.Count > 0) entry.DropDownItems.Add(new ToolStripSeparator());
                    entry.DropDownItems.Add(link.Item.CreateEntry(link));
                }
            }
        }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }

        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }

        protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); item.Page = page; page.Fill(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); page.Fill(); }
    }

    public class RibbonPageGroup : Component
    {
        bool visible = true;

        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(delegate { if (Page != null) Page.Fill(); }); }

        public BarItemLinkCollection ItemLinks { get; }
        public DefaultBoolean CaptionButtonVisible { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (Page != null) Page.Fill(); } }
        internal RibbonPage Page { get; set; }
    }

    /// <summary>The ribbon's status bar: a StatusStrip with an entry per link.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        /// <summary>
        /// A plain StatusStrip refilled from the links, whereas DevExpress draws its ribbon status
        /// bar itself.
        /// </summary>
        public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection(delegate { ItemLinks.Fill(Items); }); }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonForm : XtraForm
    {
        string htmlText;

        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>The caption with HTML tags; the title bar shows it without them.</summary>
        public string HtmlText
        {
            get { return htmlText; }
            // The tags are stripped in this stub, whereas DevExpress renders the HTML formatting
            // in the caption.
            set { htmlText = value; Text = System.Text.RegularExpressions.Regex.Replace(value ?? "", "<[^>]*>", ""); }
        }
    }
}
