/*
 * Shows an About form embedded in the right half of a split panel, beside a gallery of links. The
 * form becomes a non-top-level child and is re-centred on each panel resize. A gallery click
 * formats the item's Tag into a location and launches it when the result is non-empty.
 */
using System;
using System.Windows.Forms;
using Activation;
using App.MailTools;
using App.Resources;
using DevExpress.XtraBars.Ribbon;
using ProductResources = global::AppResources;

namespace App.Explorer {
    partial class AboutPanel : BackstagePanel {
        private Form _form;
        public AboutPanel()
            : base() {
            InitializeComponent();

            _form = new DevExpress.Utils.AboutForm12(new DevExpress.Utils.About.ProductInfo(
                string.Empty, typeof(ProductResources),
                (DevExpress.Utils.About.ProductKind)562949953421329L,
                (DevExpress.Utils.About.ProductInfoStage)2
                ));
            _form.TopLevel = false;
            _form.Parent = splitContainer1.Panel2;
            _form.Show();

            splitContainer1.Panel2.Resize += new EventHandler(OnSplitterResize);
        }

        void OnSplitterResize(object sender, EventArgs e) {
            var panel = sender as Panel;
            // Centres by halving the slack on each axis: an 800×600 panel with a 400×300 form
            // gives (200, 150), and a panel smaller than the form gives negative coordinates.
            _form.Location = new System.Drawing.Point((panel.Width - _form.Width) / 2, (panel.Height - _form.Height) / 2);
        }

        private void OnGalleryItemClick(object sender, GalleryItemClickEventArgs e) {
            var sLocation = String.Format(StringTable.CachedString645(), e.Item.Tag);
            if (!String.IsNullOrEmpty(sLocation)) {
                ProcessLauncher.StartProcess(sLocation);
            }
        }
    }
}
