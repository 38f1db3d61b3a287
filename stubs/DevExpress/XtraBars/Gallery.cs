// Stand-in for the DevExpress UI suite (ribbon galleries): gallery items shown as menu entries or tool-strip buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum CheckDrawMode { Default, None, OnlyImage }
    public enum ItemCheckMode { None, SingleCheck, SingleRadio, Multiple }
    public enum ShowScrollBar { Auto, Show, Hide }

    /// <summary>
    /// Layout and look settings such as ColumnCount, RowCount, ImageSize, AutoSize and
    /// ShowScrollBar are only stored in this stub. Items show as menu entries or tool-strip
    /// buttons, instead of the drawn gallery of image tiles DevExpress renders.
    /// </summary>
    public class BaseGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
        public ItemCheckMode ItemCheckMode { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool AutoFitColumns { get; set; } = true;
        public GallerySizeMode AutoSize { get; set; }
        public Color BackColor { get; set; }
        public CheckDrawMode CheckDrawMode { get; set; }
        public int DistanceItemImageToText { get; set; }
        public bool DrawImageBackground { get; set; } = true;
        public bool FixedImageSize { get; set; } = true;
        public Locations ItemImageLocation { get; set; }
        public ShowScrollBar ShowScrollBar { get; set; }
        public bool StretchItems { get; set; }

        public event GalleryItemClickEventHandler ItemClick;

        /// <summary>Clicks an item as a user would: under single check it becomes the only checked item.</summary>
        public void PerformItemClick(GalleryItem item)
        {
            if (ItemCheckMode == ItemCheckMode.SingleCheck || ItemCheckMode == ItemCheckMode.SingleRadio)
                foreach (GalleryItemGroup g in Groups)
                    foreach (GalleryItem i in g.Items) i.Checked = i == item;
            else if (ItemCheckMode == ItemCheckMode.Multiple) item.Checked = !item.Checked;
            GalleryItemClickEventArgs e = new GalleryItemClickEventArgs(item);
            ItemClick?.Invoke(this, e);
            if (Clicked != null) Clicked(e);
        }

        internal Action<GalleryItemClickEventArgs> Clicked;

        internal void Fill(ToolStripItemCollection target, bool buttons)
        {
            foreach (GalleryItemGroup g in Groups)
            {
                if (target.Count > 0) target.Add(new ToolStripSeparator());
                foreach (GalleryItem item in g.Items)
                {
                    GalleryItem it = item;
                    ToolStripItem entry = buttons ? (ToolStripItem)new ToolStripButton { Checked = item.Checked } : new ToolStripMenuItem { Checked = item.Checked };
                    entry.Text = ShowItemText ? item.Caption : null;
                    entry.Image = item.Image;
                    entry.ToolTipText = item.Hint ?? item.Caption;
                    entry.Click += delegate { PerformItemClick(it); };
                    target.Add(entry);
                }
            }
        }
    }

    public class InRibbonGallery : BaseGallery { }

    public class InDropDownGallery : BaseGallery
    {
        public GalleryDropDown GalleryDropDown { get; } = new GalleryDropDown();
        public bool SynchWithInRibbonGallery { get; set; }
    }

    public class GalleryControlGallery : BaseGallery { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum GallerySizeMode { Default, None, Vertical, Both }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(InDropDownGallery gallery) { PopupGallery = gallery; }
        public InDropDownGallery PopupGallery { get; }
    }

    public class GalleryAppearances
    {
        public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();
        public StateAppearances ItemDescriptionAppearance { get; } = new StateAppearances();
    }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class GalleryDropDown : PopupMenu { }

    /// <summary>A gallery control: a flowing ToolStrip of item buttons, rebuilt when the control is created or initialized.</summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        /// <summary>
        /// DevExpress's GalleryControl draws its gallery itself. In this stub the items are buttons
        /// on a ToolStrip that flows to fill the control.
        /// </summary>
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, LayoutStyle = ToolStripLayoutStyle.Flow, GripStyle = ToolStripGripStyle.Hidden };

        public GalleryControl() { Controls.Add(strip); }

        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();
        public BorderStyles BorderStyle { get; set; }
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        public void BeginInit() { }
        public void EndInit() { Rebuild(); }

        protected override void OnCreateControl() { base.OnCreateControl(); Rebuild(); }

        void Rebuild()
        {
            BarItemLinkCollection.Clear(strip.Items);
            Gallery.Fill(strip.Items, true);
        }
    }

    /// <summary>
    /// Nothing beyond the property: in this stub the client shows nothing, because the items live
    /// on the gallery control's own strip.
    /// </summary>
    public class GalleryControlClient : Control
    {
        public GalleryControl GalleryControl { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>A gallery in the ribbon: a menu whose drop-down lists the gallery's items, then the links of the drop-down gallery.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { Gallery.Clicked = e => GalleryItemClick?.Invoke(this, e); }

        public InRibbonGallery Gallery { get; } = new InRibbonGallery();

        public event GalleryItemClickEventHandler GalleryItemClick;
        public event InplaceGalleryEventHandler GalleryInitDropDownGallery;

        /// <summary>
        /// DevExpress shows the gallery's items inline in the ribbon, with a button that opens a
        /// drop-down. This stub gives only a plain menu entry whose drop-down lists those items.
        /// </summary>
        internal override ToolStripItem CreateEntry(BarItemLink link)
        {
            ToolStripMenuItem entry = new ToolStripMenuItem();
            entry.DropDownItems.Add(new ToolStripSeparator());
            entry.DropDownOpening += delegate
            {
                BarItemLinkCollection.Clear(entry.DropDownItems);
                Gallery.Fill(entry.DropDownItems, false);
                InDropDownGallery popup = new InDropDownGallery();
                GalleryInitDropDownGallery?.Invoke(this, new InplaceGalleryEventArgs(popup));
                if (popup.GalleryDropDown.ItemLinks.Count == 0) return;
                entry.DropDownItems.Add(new ToolStripSeparator());
                foreach (BarItemLink l in popup.GalleryDropDown.ItemLinks) entry.DropDownItems.Add(l.Item.CreateEntry(l));
            };
            entry.Click += delegate { OnClick(link); };
            return Track(entry, link);
        }
    }
}
