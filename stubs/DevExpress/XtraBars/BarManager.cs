// Stand-in for the DevExpress UI suite (DevExpress.XtraBars): bar manager, bars as ToolStrips, popup menus as ContextMenuStrips.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        bool initializing;

        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public Bars Bars { get; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public BarItems Items { get; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Control Form { get { return form; } set { form = value; LayoutBars(); } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>The editor control of the bar edit item that has the focus.</summary>
        public Control ActiveEditor { get; internal set; }
        internal RibbonControl Ribbon { get; set; }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; LayoutBars(); }

        /// <summary>Puts each visible bar's strip into the dock control (or else the form) on its side.</summary>
        internal void LayoutBars()
        {
            if (initializing) return;
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = bar.Strip;
                if (!bar.Visible || form == null)
                {
                    if (strip != null && strip.Parent != null) strip.Parent.Controls.Remove(strip);
                    continue;
                }
                if (strip == null)
                {
                    // Each visible bar becomes a WinForms StatusStrip, MenuStrip or ToolStrip in
                    // this stub, unlike DevExpress, which draws its bars itself inside its own
                    // dock controls.
                    strip = bar == StatusBar ? new StatusStrip() : bar == MainMenu ? new MenuStrip() : new ToolStrip();
                    bar.Strip = strip;
                    bar.ItemLinks.Fill(strip.Items);
                }
                strip.Text = bar.Text;
                // Any dock style other than Bottom, Left or Right docks to the top here, floating
                // and standalone bars included, and DockRow, DockCol and FloatLocation are not
                // used. DevExpress orders docked bars by row and column and floats undocked ones.
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                Control host = form;
                foreach (BarDockControl dock in DockControls)
                    if (dock.Dock == strip.Dock) host = dock;
                if (strip.Parent != host) host.Controls.Add(strip);
            }
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;

        internal Bars(BarManager manager) { this.manager = manager; }

        public void AddRange(Bar[] bars) { foreach (Bar bar in bars) Add(bar); }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
            manager.LayoutBars();
        }
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool DisableClose { get; set; }
        public bool DrawDragBorder { get; set; } = true;
    }

    public class Bar
    {
        bool visible = true;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(delegate { if (Strip != null) ItemLinks.Fill(Strip.Items); });
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }
        public bool Visible { get { return visible; } set { visible = value; if (Manager != null) Manager.LayoutBars(); } }
        internal ToolStrip Strip { get; set; }
    }

    /// <summary>
    /// An empty Control in this stub. In DevExpress the dock control draws the bars docked on its
    /// side; here it only hosts the strips LayoutBars adds to it.
    /// </summary>
    public class BarDockControl : Control { }

    /// <summary>A popup menu: ShowPopup builds a ContextMenuStrip from the links and shows it.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }

        public event CancelEventHandler BeforePopup;

        protected virtual void OnBeforePopup(CancelEventArgs e) { BeforePopup?.Invoke(this, e); }

        public virtual void InitializeMenu() { }

        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }

        /// <summary>Shows the menu at a screen point, unless BeforePopup cancels.</summary>
        public void ShowPopup(Point screenPoint)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnBeforePopup(e);
            if (e.Cancel || ItemLinks.Count == 0) return;
            if (menu != null) menu.Dispose();
            menu = new ContextMenuStrip();
            ItemLinks.Fill(menu.Items);
            menu.Show(screenPoint);
        }

        internal void Fill(ToolStripItemCollection target)
        {
            OnBeforePopup(new CancelEventArgs());
            ItemLinks.Fill(target);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
