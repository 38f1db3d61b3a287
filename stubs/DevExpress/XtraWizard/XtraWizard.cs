// Stand-in for the DevExpress WinForms suite (DevExpress.XtraWizard): pages shown one at a time with Back/Next/Finish/Cancel buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        bool allowNext = true;
        public bool AllowNext { get => allowNext; set { allowNext = value; (Parent as WizardControl)?.UpdateButtons(); } }
        public bool AllowBack { get; set; } = true;
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    // Shows its title, introduction and "proceed" text.
    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            var r = new Rectangle(8, 8, Math.Max(0, Width - 16), Math.Max(0, Height - 16));
            using (var bold = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold)) {
                TextRenderer.DrawText(e.Graphics, Text, bold, r, ForeColor, TextFormatFlags.WordBreak);
                r.Y += bold.Height * 2; r.Height -= bold.Height * 2;
            }
            TextRenderer.DrawText(e.Graphics, IntroductionText + Environment.NewLine + Environment.NewLine + ProceedText, Font, r, ForeColor, TextFormatFlags.WordBreak);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }
    }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page) { PrevPage = prevPage; Page = page; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardAppearance
    {
        /// <summary>
        /// This stub uses only the Image of this appearance, drawn at the header's right;
        /// DevExpress also applies its font and colours.
        /// </summary>
        public AppearanceObject PageTitle { get; } = new AppearanceObject();
    }

    public class WizardControl : Control, ISupportInitialize
    {
        public class PageCollection : List<BaseWizardPage>
        {
            readonly WizardControl owner;
            internal PageCollection(WizardControl w) { owner = w; }
            public new void Add(BaseWizardPage page) { base.Add(page); if (page.Parent != owner) owner.Controls.Add(page); owner.ShowPage(owner.SelectedPage ?? page); }
            public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        }

        const int HeaderHeight = 64, FooterHeight = 44;
        readonly Button back = new Button(), next = new Button(), cancel = new Button(), help = new Button();
        BaseWizardPage selected;

        public WizardControl() {
            Pages = new PageCollection(this);
            foreach (var b in new[] { help, back, next, cancel }) { b.Size = new Size(80, 24); b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; Controls.Add(b); }
            help.Visible = false;
            back.Click += (s, e) => Go(-1);
            next.Click += (s, e) => OnNext();
            cancel.Click += (s, e) => OnCancel();
            PreviousText = "< Back"; NextText = "Next >"; FinishText = "Finish"; CancelText = "Cancel"; HelpText = "Help";
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public PageCollection Pages { get; }
        public WizardAppearance Appearance { get; } = new WizardAppearance();
        public string PreviousText { get => back.Text; set => back.Text = value; }
        public string NextText { get; set; }
        public string FinishText { get; set; }
        public string CancelText { get => cancel.Text; set => cancel.Text = value; }
        public string HelpText { get => help.Text; set => help.Text = value; }
        public Image Image { get; set; }
        /// <summary>
        /// This stub only keeps ImageLayout; the welcome image is always stretched over the
        /// ImageWidth strip, whereas DevExpress lays it out by this setting.
        /// </summary>
        public ImageLayout ImageLayout { get; set; }
        public int ImageWidth { get; set; } = 164;
        public BaseWizardPage SelectedPage { get => selected; set => ShowPage(value); }

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;

        public void BeginInit() { }
        public void EndInit() { ShowPage(selected ?? Pages.FirstOrDefault()); }

        bool IsLast => selected != null && Pages.IndexOf(selected) == Pages.Count - 1;

        void OnNext() {
            if (selected == null) return;
            if (IsLast) { OnFinish(); return; }
            var e = new WizardCommandButtonClickEventArgs(selected);
            NextClick?.Invoke(this, e);
            if (!e.Handled) Go(1);
        }

        void Go(int step) {
            int i = Pages.IndexOf(selected) + step;
            if (step < 0) {
                var e = new WizardCommandButtonClickEventArgs(selected);
                PrevClick?.Invoke(this, e);
                if (e.Handled) return;
            }
            if (i >= 0 && i < Pages.Count) ShowPage(Pages[i]);
        }

        // In a modal form, Finish closes it with OK and Cancel with Cancel, unless the event cancels.
        void OnFinish() {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            Form f = FindForm();
            if (!e.Cancel && f != null && f.Modal) f.DialogResult = DialogResult.OK;
        }

        void OnCancel() {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            Form f = FindForm();
            if (!e.Cancel && f != null && f.Modal) f.DialogResult = DialogResult.Cancel;
        }

        void ShowPage(BaseWizardPage page) {
            if (page == null) return;
            var prev = selected;
            selected = page;
            foreach (var p in Pages) p.Visible = p == page;
            LayoutPages();
            UpdateButtons();
            Invalidate();
            if (prev != page && prev != null) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page));
        }

        internal void UpdateButtons() {
            if (selected == null) return;
            int i = Pages.IndexOf(selected);
            back.Enabled = i > 0 && selected.AllowBack;
            next.Enabled = selected.AllowNext;
            next.Text = IsLast ? FinishText : NextText;
        }

        void LayoutPages() {
            int y = ClientSize.Height - FooterHeight + 10, x = ClientSize.Width - 8;
            foreach (var b in new[] { cancel, next, back, help }) { if (!b.Visible) continue; x -= b.Width + 6; b.Location = new Point(x, y); }
            foreach (var p in Pages) {
                bool welcome = p is WelcomeWizardPage;
                int left = welcome && Image != null ? ImageWidth : 0, top = welcome ? 0 : HeaderHeight;
                p.Bounds = new Rectangle(left, top, Math.Max(0, ClientSize.Width - left), Math.Max(0, ClientSize.Height - top - FooterHeight));
            }
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); LayoutPages(); }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - FooterHeight, ClientSize.Width, ClientSize.Height - FooterHeight);
            if (selected is WelcomeWizardPage) {
                if (Image != null) e.Graphics.DrawImage(Image, new Rectangle(0, 0, ImageWidth, ClientSize.Height - FooterHeight));
            } else if (selected is WizardPage wp) {
                e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, HeaderHeight);
                int x = 12;
                if (Appearance.PageTitle.Image != null) { e.Graphics.DrawImage(Appearance.PageTitle.Image, ClientSize.Width - 60, 8, 48, 48); }
                using (var bold = new Font(Font, FontStyle.Bold)) TextRenderer.DrawText(e.Graphics, wp.Text, bold, new Point(x, 10), SystemColors.WindowText);
                TextRenderer.DrawText(e.Graphics, wp.DescriptionText, Font, new Rectangle(x + 12, 30, ClientSize.Width - 90, HeaderHeight - 30), SystemColors.WindowText, TextFormatFlags.WordBreak);
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
            }
        }
    }
}
