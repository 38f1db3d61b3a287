// Stand-in for the DevExpress UI suite (DevExpress.XtraBars): bar items shown as WinForms menu and tool-strip entries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Maps DevExpress bar items onto WinForms ToolStrip entries. A BarItemLinkCollection fills a
    /// strip or menu with one entry per link. Each item tracks the entries made for it and pushes
    /// every property change into them through Sync, and disposing an entry stops the tracking. A
    /// click on an entry goes to the item's OnClick, where check-style items toggle before
    /// ItemClick is raised. DevExpress draws its bars itself rather than using ToolStrip.
    /// </summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarManagerCategory { }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
    }

    /// <summary>An item; every link of it shown in a strip or menu is a ToolStripItem kept in step with the item's properties.</summary>
    public class BarItem : Component
    {
        string caption, hint;
        bool enabled = true;
        BarItemVisibility visibility;
        BarItemLinkAlignment alignment;
        BarShortcut shortcut;
        SuperToolTip superTip;
        internal readonly List<ToolStripItem> Entries = new List<ToolStripItem>();

        public string Caption { get { return caption; } set { caption = value; Sync(); } }
        public string Hint { get { return hint; } set { hint = value; Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Sync(); } }
        public BarItemLinkAlignment Alignment { get { return alignment; } set { alignment = value; Sync(); } }
        public BarShortcut ItemShortcut { get { return shortcut; } set { shortcut = value; Sync(); } }
        public string Description { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; Sync(); } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; Sync(); } }
        public BarManager Manager { get; set; }
        internal RibbonControl Ribbon { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Clicks the item as a user would (a check item toggles first).</summary>
        public void PerformClick() { OnClick(null); }

        internal virtual void OnClick(BarItemLink link)
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal virtual ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripMenuItem entry = new ToolStripMenuItem();
            entry.Click += delegate { OnClick(link); };
            return Track(entry, link);
        }

        internal ToolStripItem Track(ToolStripItem entry, BarItemLink link)
        {
            entry.Tag = link;
            Entries.Add(entry);
            entry.Disposed += delegate { Entries.Remove(entry); };
            entry.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && Ribbon != null) Ribbon.ShowCustomization(link); };
            Sync(entry);
            return entry;
        }

        internal void Sync() { foreach (ToolStripItem e in Entries.ToArray()) Sync(e); }

        internal virtual void Sync(ToolStripItem entry)
        {
            BarItemLink link = entry.Tag as BarItemLink;
            entry.Text = link != null ? link.Caption : caption;
            entry.Enabled = enabled;
            entry.Available = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            // Only ImageOptions.Image is shown. ImageIndex and LargeImageIndex select nothing
            // here, whereas DevExpress takes those images from the manager's image collection.
            entry.Image = ImageOptions.Image;
            // Hint wins over SuperTip here, and the super tip is flattened to plain text.
            // DevExpress shows the super tip when both are set.
            entry.ToolTipText = hint ?? (superTip == null ? null : superTip.ToString());
            entry.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            ToolStripMenuItem menuItem = entry as ToolStripMenuItem;
            if (menuItem != null && shortcut != null && ToolStripManager.IsValidShortcut(shortcut.Key)) menuItem.ShortcutKeys = shortcut.Key;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        BarButtonStyle buttonStyle;
        PopupMenu dropDown;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public bool ActAsDropDown { get; set; }
        public BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Sync(); } }
        public bool CanDown { get { return buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown; } }
        /// <summary>
        /// Neither close setting is read: the ToolStrip menu closes on a click as usual, whereas
        /// DevExpress can keep the sub-menu open.
        /// </summary>
        public bool CloseSubMenuOnClick { get; set; } = true;
        public DefaultBoolean CloseSubMenuOnClickMode { get; set; } = DefaultBoolean.Default;
        /// <summary>A menu shown as the drop-down of the item's entries.</summary>
        public PopupMenu DropDownControl { get { return dropDown; } set { dropDown = value; Sync(); } }
        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                Sync();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler DownChanged;

        internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (CanDown) Down = !Down;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripMenuItem entry = new ToolStripMenuItem();
            entry.DropDownOpening += delegate { if (dropDown != null) dropDown.Fill(entry.DropDownItems); };
            entry.Click += delegate { if (!ActAsDropDown || dropDown == null) OnClick(link); };
            return Track(entry, link);
        }

        internal override void Sync(ToolStripItem entry)
        {
            base.Sync(entry);
            ToolStripMenuItem menuItem = (ToolStripMenuItem)entry;
            menuItem.Checked = down;
            if ((dropDown != null) == menuItem.HasDropDownItems) return;
            if (dropDown != null) menuItem.DropDownItems.Add(new ToolStripSeparator());
            else BarItemLinkCollection.Clear(menuItem.DropDownItems);
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Sync();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        public DefaultBoolean CloseSubMenuOnClickMode { get; set; } = DefaultBoolean.Default;

        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void Sync(ToolStripItem entry)
        {
            base.Sync(entry);
            ((ToolStripMenuItem)entry).Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripLabel entry = new ToolStripLabel();
            entry.Click += delegate { OnClick(link); };
            return Track(entry, link);
        }
    }

    /// <summary>An editor in a bar: a combo box, track bar or progress bar for those repository items, otherwise a text box; all show EditValue.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        bool syncing;

        public RepositoryItem Edit { get; set; }
        /// <summary>
        /// Not read here: a track bar is always 120 pixels wide, whereas DevExpress stretches the
        /// editor to fill the bar.
        /// </summary>
        public bool AutoFillWidth { get; set; }
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                Sync();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;
        public event ItemClickEventHandler ShownEditor;
        public event ItemClickEventHandler HiddenEditor;

        internal override ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripControlHost entry;
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            RepositoryItemTrackBar track = Edit as RepositoryItemTrackBar;
            RepositoryItemProgressBar progress = Edit as RepositoryItemProgressBar;
            if (combo != null)
            {
                ToolStripComboBox box = new ToolStripComboBox();
                box.DropDown += delegate
                {
                    box.Items.Clear();
                    foreach (object o in combo.Items) box.Items.Add(o);
                };
                box.SelectedIndexChanged += delegate { if (!syncing && box.SelectedItem != null) EditValue = box.SelectedItem; };
                entry = box;
            }
            else if (track != null)
            {
                TrackBarControl bar = track is RepositoryItemZoomTrackBar ? new ZoomTrackBarControl() : new TrackBarControl();
                bar.AutoSize = false;
                bar.TickStyle = TickStyle.None;
                bar.Minimum = track.Minimum;
                bar.Maximum = Math.Max(track.Minimum, track.Maximum);
                bar.ValueChanged += delegate { if (!syncing) EditValue = bar.Value; };
                entry = new ToolStripControlHost(bar) { AutoSize = false, Width = 120 };
            }
            else if (progress != null)
                entry = new ToolStripProgressBar { Minimum = progress.Minimum, Maximum = progress.Maximum };
            else entry = new ToolStripTextBox();
            // Typed text becomes EditValue as a string, whatever the repository item. DevExpress
            // instead hosts the matching editor, which supplies its own value.
            if (track == null && progress == null)
                entry.TextChanged += delegate { if (!syncing && entry.Text != (editValue == null ? "" : editValue.ToString())) EditValue = entry.Text; };
            entry.GotFocus += delegate
            {
                if (Manager != null) Manager.ActiveEditor = entry.Control;
                ShownEditor?.Invoke(this, new ItemClickEventArgs(this, link));
            };
            entry.LostFocus += delegate
            {
                HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link));
                if (Manager != null && Manager.ActiveEditor == entry.Control) Manager.ActiveEditor = null;
            };
            return Track(entry, link);
        }

        internal override void Sync(ToolStripItem entry)
        {
            syncing = true;
            base.Sync(entry);
            entry.ToolTipText = Caption;
            TrackBar bar = ((ToolStripControlHost)entry).Control as TrackBar;
            ToolStripProgressBar progress = entry as ToolStripProgressBar;
            int number;
            bool isNumber = editValue != null && int.TryParse(editValue.ToString(), out number);
            if (bar != null) { if (isNumber) bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(editValue))); }
            else if (progress != null) { if (isNumber) progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, Convert.ToInt32(editValue))); }
            else entry.Text = editValue == null ? "" : editValue.ToString();
            syncing = false;
        }
    }

    /// <summary>A sub-menu: its links open as a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(delegate { foreach (ToolStripItem e in Entries.ToArray()) ItemLinks.Fill(((ToolStripMenuItem)e).DropDownItems); });
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        internal override ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripMenuItem entry = new ToolStripMenuItem();
            ItemLinks.Fill(entry.DropDownItems);
            entry.Click += delegate { OnClick(link); };
            return Track(entry, link);
        }
    }

    /// <summary>
    /// Behaves as a drop-down sub-menu here, whereas DevExpress shows a button group's links side
    /// by side as buttons.
    /// </summary>
    public class BarButtonGroup : BarSubItem { }

    public class BarItemLink
    {
        string caption;

        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        /// <summary>
        /// Stored but never shown; this stub draws no key tips.
        /// </summary>
        public string KeyTip { get; set; }
        public string Caption { get { return caption ?? Item.Caption; } set { caption = value; Item.Sync(); } }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        readonly Action changed;

        internal BarItemLinkCollection(Action changed) { this.changed = changed; }

        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item) { BeginGroup = beginGroup };
            Add(link);
            return link;
        }
        /// <summary>
        /// dropDownKeyTip and visible are ignored, so the link shows even when visible is false,
        /// unlike DevExpress.
        /// </summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool visible)
        {
            BarItemLink link = Add(item, beginGroup);
            link.KeyTip = keyTip;
            return link;
        }
        public void AddRange(BarItem[] items) { foreach (BarItem item in items) Add(item); }

        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); changed?.Invoke(); }

        /// <summary>Replaces the entries of a strip or menu by one entry per link.</summary>
        internal void Fill(ToolStripItemCollection target)
        {
            Clear(target);
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateEntry(link));
            }
        }

        /// <summary>Removes and disposes entries, drop-downs included, so items stop tracking them.</summary>
        internal static void Clear(ToolStripItemCollection target)
        {
            ToolStripItem[] old = new ToolStripItem[target.Count];
            target.CopyTo(old, 0);
            target.Clear();
            foreach (ToolStripItem e in old)
            {
                ToolStripDropDownItem d = e as ToolStripDropDownItem;
                if (d != null && d.HasDropDownItems) Clear(d.DropDownItems);
                e.Dispose();
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>Persisted links: adding one adds a link to the owner's ItemLinks.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }

        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo info in infos) Add(info); }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            links.Add(item.Item, item.BeginGroup);
        }
    }

    /// <summary>Items of a manager or ribbon; adding one ties it to its owner.</summary>
    public class BarItems : Collection<BarItem>
    {
        readonly BarManager manager;

        internal BarItems(BarManager manager) { this.manager = manager; }

        public void AddRange(BarItem[] items) { foreach (BarItem item in items) Add(item); }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            if (item == null) return;
            item.Manager = manager;
            if (manager.Ribbon != null) item.Ribbon = manager.Ribbon;
        }
    }
}
