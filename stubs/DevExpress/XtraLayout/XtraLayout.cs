// Stand-in for the DevExpress WinForms suite (DevExpress.XtraLayout): a root group that lays its items in one row or column, with draggable splitters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class BaseItemCollection : List<BaseLayoutItem>
    {
        public BaseItemCollection() { }
        public BaseItemCollection(IEnumerable<BaseLayoutItem> items) : base(items) { }
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        public string Name { get; set; }
        public string Text { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        /// <summary>
        /// Text, TextVisible, TextSize and TextToControlDistance are only stored: this stub draws
        /// no caption label, unlike DevExpress, which shows an item's text beside its control.
        /// </summary>
        public bool TextVisible { get; set; } = true;
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Owner?.PerformLayout(); } }
        internal LayoutControlGroup Group;
        internal LayoutControl Owner => Group?.Owner;
        internal Rectangle Bounds => new Rectangle(Location, Size);
        internal bool IsShown => visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get => control; set { control = value; Owner?.PerformLayout(); } }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
    }

    public class SplitterItem : BaseLayoutItem
    {
        /// <summary>
        /// Only stored: the stub does no hot tracking, unlike DevExpress, which highlights the
        /// splitter under the mouse.
        /// </summary>
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        bool? horizontal;
        internal LayoutControl Owner;
        public LayoutControlGroup() { Items = new GroupItems(this); }
        public class GroupItems : BaseItemCollection
        {
            readonly LayoutControlGroup group;
            internal GroupItems(LayoutControlGroup g) { group = g; }
            public new void Add(BaseLayoutItem item) { item.Group = group; base.Add(item); group.Owner?.PerformLayout(); }
            public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        }
        public GroupItems Items { get; }
        /// <summary>
        /// Both settings are only stored: no group border or caption is drawn here, unlike
        /// DevExpress, where a visible group border frames the items under a caption.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;

        // Side by side when the items' X positions differ; one under the other otherwise.
        internal bool Horizontal {
            get => horizontal ?? (Items.Select(i => i.Location.X).Distinct().Count() > 1);
            set => horizontal = value;
        }
        internal List<BaseLayoutItem> Ordered => Items.OrderBy(i => Horizontal ? i.Location.X : i.Location.Y).ToList();

        // Turns the row into a column (and back), keeping the items' order and sizes.
        public void RotateLayout() {
            bool h = Horizontal;
            foreach (var i in Items) { i.Location = new Point(i.Location.Y, i.Location.X); i.Size = new Size(i.Size.Height, i.Size.Width); }
            Horizontal = !h;
            Owner?.PerformLayout();
        }

        // Reverses the items' order along the row or column.
        public void FlipLayout() {
            bool h = Horizontal;
            int end = Items.Count == 0 ? 0 : Items.Max(i => h ? i.Bounds.Right : i.Bounds.Bottom);
            foreach (var i in Items)
                i.Location = h ? new Point(end - i.Bounds.Right, i.Location.Y) : new Point(i.Location.X, end - i.Bounds.Bottom);
            Owner?.PerformLayout();
        }

        // Splitters keep their thickness; the other shown items share the rest in proportion to their sizes.
        internal void Arrange(Rectangle area) {
            bool h = Horizontal;
            area = new Rectangle(area.X + Padding.Left, area.Y + Padding.Top, Math.Max(0, area.Width - Padding.Left - Padding.Right), Math.Max(0, area.Height - Padding.Top - Padding.Bottom));
            var items = Ordered.Where(i => i.IsShown).ToList();
            if (items.Count(i => !(i is SplitterItem)) < 2) items.RemoveAll(i => i is SplitterItem);
            foreach (var i in Items.Except(items).OfType<LayoutControlItem>()) if (i.Control != null) i.Control.Visible = false;
            int total = h ? area.Width : area.Height;
            int fixedLen = items.OfType<SplitterItem>().Sum(i => Math.Max(1, h ? i.Size.Width : i.Size.Height));
            int weights = items.Where(i => !(i is SplitterItem)).Sum(i => Math.Max(1, h ? i.Size.Width : i.Size.Height));
            int pos = h ? area.X : area.Y, left = Math.Max(0, total - fixedLen);
            var last = items.LastOrDefault(i => !(i is SplitterItem));
            int used = 0;
            foreach (var i in items) {
                int len = h ? i.Size.Width : i.Size.Height;
                if (i is SplitterItem) len = Math.Max(1, len);
                else len = i == last ? left - used : (int)((long)left * Math.Max(1, len) / Math.Max(1, weights));
                if (!(i is SplitterItem)) used += len;
                i.Location = h ? new Point(pos, area.Y) : new Point(area.X, pos);
                i.Size = h ? new Size(len, area.Height) : new Size(area.Width, len);
                pos += len;
                if (i is LayoutControlItem ci && ci.Control != null) {
                    var b = i.Bounds;
                    ci.Control.Bounds = new Rectangle(b.X + i.Padding.Left, b.Y + i.Padding.Top, Math.Max(0, b.Width - i.Padding.Left - i.Padding.Right), Math.Max(0, b.Height - i.Padding.Top - i.Padding.Bottom));
                    ci.Control.Visible = true;
                }
            }
        }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Only stored: this stub has no customization form.
        /// </summary>
        public class CustomizationFormOptions { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
        LayoutControlGroup root;
        SplitterItem dragging;
        int dragStart;
        public LayoutControl() { Root = new LayoutControlGroup(); }
        public CustomizationFormOptions OptionsCustomizationForm { get; } = new CustomizationFormOptions();
        public LayoutControlGroup Root { get => root; set { if (root != null) root.Owner = null; root = value; if (value != null) value.Owner = this; PerformLayout(); } }
        // The root group's items, in the order they were added.
        public BaseItemCollection Items => new BaseItemCollection(root?.Items ?? Enumerable.Empty<BaseLayoutItem>());
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); root?.Arrange(ClientRectangle); }

        SplitterItem SplitterAt(Point p) => root?.Items.OfType<SplitterItem>().FirstOrDefault(s => s.IsShown && s.Bounds.Contains(p));

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            dragging = e.Button == MouseButtons.Left ? SplitterAt(e.Location) : null;
            dragStart = root != null && root.Horizontal ? e.X : e.Y;
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            bool h = root != null && root.Horizontal;
            Cursor = (dragging ?? SplitterAt(e.Location)) != null ? (h ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            if (dragging == null) return;
            var items = root.Ordered.Where(i => i.IsShown).ToList();
            int k = items.IndexOf(dragging);
            if (k <= 0 || k >= items.Count - 1) return;
            BaseLayoutItem before = items[k - 1], after = items[k + 1];
            int delta = (h ? e.X : e.Y) - dragStart;
            int lb = (h ? before.Size.Width : before.Size.Height) + delta, la = (h ? after.Size.Width : after.Size.Height) - delta;
            if (lb < 20 || la < 20) return;
            before.Size = h ? new Size(lb, before.Size.Height) : new Size(before.Size.Width, lb);
            after.Size = h ? new Size(la, after.Size.Height) : new Size(after.Size.Width, la);
            dragStart += delta;
            PerformLayout();
        }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); dragging = null; }

        // Writes the direction, then each root item's visibility, position and size.
        public void SaveLayoutToStream(Stream stream) {
            var w = new BinaryWriter(stream);
            w.Write(root.Horizontal);
            w.Write(root.Items.Count);
            foreach (var i in root.Items) { w.Write((int)i.Visibility); w.Write(i.Location.X); w.Write(i.Location.Y); w.Write(i.Size.Width); w.Write(i.Size.Height); }
            w.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream) {
            var r = new BinaryReader(stream);
            bool h = r.ReadBoolean();
            int n = r.ReadInt32();
            if (n != root.Items.Count) throw new InvalidDataException("The saved layout does not match the items.");
            SuspendLayout();
            foreach (var i in root.Items) {
                i.Visibility = (LayoutVisibility)r.ReadInt32();
                i.Location = new Point(r.ReadInt32(), r.ReadInt32());
                i.Size = new Size(r.ReadInt32(), r.ReadInt32());
            }
            root.Horizontal = h;
            ResumeLayout(true);
        }
    }
}
