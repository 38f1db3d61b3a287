/*
 * Small interface pieces for dialogs and the explorer. ThemeAwareControl ties a subclass hook to
 * look-and-feel changes: it calls RefreshAppearance at load and on every style change, and unhooks
 * on dispose. ItemToolTipController fills tooltips from the hovered mail summary.
 * ColumnContextMenu builds header-menu buttons and registers each with a filter manager for one
 * column. ExportForm shows a gallery of export formats. A click sets the save dialog filter from
 * the item's tag, renders the host form's component through a printing system and exports it by
 * matching the same tag again.
 */
namespace Dialogs {
    using System;
    using DevExpress.XtraEditors;
    using App.Resources;

    /// <summary>
    /// Bold heading label.
    /// </summary>
    internal class BoldLabel : DevExpress.XtraEditors.LabelControl {
        #region Constructor

        /// <summary>
        /// The font is 9.75 pt bold in points with an explicit charset byte. Horizontal auto-size
        /// makes the width follow the text, and the bottom line is drawn without a shadow.
        /// </summary>
        public BoldLabel() {
            Appearance.Font = new System.Drawing.Font(StringTable.Kw(), 9.75F,
                    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                    ((byte)(204)));
            AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            LineVisible = true;
            ShowLineShadow = false;
        }

        #endregion
    }
}
namespace Dialogs {
    using System;
    using Zaltenor.Forms;

    /// <summary>
    /// A base control that refreshes its appearance when the look and feel style changes.
    /// </summary>
    internal class ThemeAwareControl : Zaltenor.Forms.BaseControl {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ThemeAwareControl() {
            // Subscribing only outside design mode matches the same check in Dispose, so every
            // handler added at run time has a matching removal.
            if (!DevExpress.Utils.Design.DesignTimeTools.IsDesignMode) {
                this.LookAndFeel.ActiveLookAndFeel.StyleChanged += new EventHandler(OnStyleChanged);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// When we are loaded we refresh our color scheme.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e) {
            // The base load runs before the first refresh, so subclasses restyle a control that is
            // already loaded.
            base.OnLoad(e);

            if (!DevExpress.Utils.Design.DesignTimeTools.IsDesignMode) {
                RefreshAppearance();
            }
        }

        /// <summary>
        /// We need to release event handlers to ensure that our GC
        /// doesn't hold us up forever.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Removing a new delegate instance still detaches the one added in the constructor,
            // because delegate removal matches on target and method.
            if (disposing && !DevExpress.Utils.Design.DesignTimeTools.IsDesignMode) {
                this.LookAndFeel.ActiveLookAndFeel.StyleChanged -=
                    new EventHandler(OnStyleChanged);

            }

            // The base class is disposed after the handler is removed, so the shared look-and-feel
            // object no longer refers to this control.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the look and feel style change by refreshing the appearance.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnStyleChanged(object sender, EventArgs e) {
            // Runs on every style change of the active look and feel, so overrides must cope with
            // repeated calls.
            RefreshAppearance();
        }

        /// <summary>
        /// Virtual method that must be overridden by
        /// child classes derived from this base.
        /// </summary>
        protected virtual void RefreshAppearance() {
        }

        #endregion
    }
}
namespace App.MailTools {
    using System;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using Activation;
    using Dialogs;

    /// <summary>
    /// Custom inplace mail tooltip controller for PST Viewer app.
    /// </summary>
    internal class ItemToolTipController : ToolTipHelper {
        private const int ThumbnailWidth = 120;
        /// <summary>
        /// Passed as both width and height, so a thumbnail is resized to 120 by 120.
        /// </summary>
        private const int ThumbnailSize = 120;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">control</param>
        public ItemToolTipController(Control control)
            : base(control) {
        }

        /// <summary>
        /// Retrieve data for what the user just hovered over with the mouse pointer.
        /// </summary>
        private MailSummary CurrentSummary() {
            // Returns null whenever the hovered object is not a MailSummary, because the as
            // operator is used.
            return base.CurrentObject as MailSummary;
        }

        /// <summary>
        /// Retrieve data for the current item the user is hovering over with the mouse pointer.
        /// </summary>
        /// <param name="item">current tooltip item</param>
        protected override void ConfigureItem(ToolTipItem item) {
            // With nothing suitable under the pointer, the item is left exactly as it was passed
            // in.
            if (CurrentSummary() == null) {
                return;
            }

            // The image is set only when a thumbnail exists. GetThumbnail is called once for the
            // test and again for the resize.
            if (CurrentSummary().GetThumbnail() != null) {
                item.Image = ImageScaler.ResizeImage(CurrentSummary().GetThumbnail(), ItemToolTipController.ThumbnailSize,
                    ItemToolTipController.ThumbnailSize);
            }

            // The text is set whenever a summary exists, with or without a thumbnail.
            item.Text = CurrentSummary().ToDisplayString();
        }
    }
}
namespace Dialogs {
    using System;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Views.Grid;
    using App.Resources;

    /// <summary>
    /// Custom popup menu for right click on column header in PST viewer app.
    /// </summary>
    internal class ColumnContextMenu : PopupMenu {
        private GridView gridView;
        private ColumnFilterManager filterManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">bar Manager</param>
        /// <param name="view">grid view</param>
        /// <param name="columnFilterManager">custom header control</param>
        public ColumnContextMenu(BarManager manager, GridView view, ColumnFilterManager columnFilterManager)
            : base(manager) {
            // Both fields must be assigned before the AddItem calls below, because AddItem reads
            // them.
            gridView = view;
            filterManager = columnFilterManager;

            // The buttons appear in the order of these calls, and each tag goes both onto the
            // button and to the filter manager.
            AddItem(Strings.Bk(), StringTable.KX());
            AddItem(Strings.BL(), StringTable.Kx());
            AddItem(Strings.BJ(), StringTable.KY());
            AddItem(Strings.BK(), StringTable.Ky());
            AddItem(Strings.Bi(), StringTable.KZ());
            AddItem(Strings.Bj(), StringTable.Kz());
        }

        /// <summary>
        /// Utility method to Create the bar button item
        /// </summary>
        /// <param name="caption">display text</param>
        /// <param name="tag">tag name</param>
        private void AddItem(string caption, string tag) {
            BarButtonItem button = new BarButtonItem(Manager,
                caption);
            button.Tag = tag;
            // Leaving the menu open after a click lets several entries be chosen in one visit.
            button.CloseSubMenuOnClick = false;
            ItemLinks.Add(button);
            // Every button is registered against the same grid column, found by its name.
            filterManager.AddColumnButton(button, gridView.Columns[StringTable.CachedString341()], tag);
        }
    }
}
namespace App.Explorer {
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using DevExpress.Drawing;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraPrinting;
    using Zaltenor.Toys;
    using App.MailTools;
    using App.Resources;
    using Dialogs;

    /// <summary>
    /// Task links control for main view.
    /// </summary>
    internal class ExportForm : BackstagePanel {
        /// <summary>
        /// Holds designer components and is disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private BoldLabel headerLabel;
        private GalleryControl galleryControl;
        private GalleryControlClient galleryControlClient;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private LabelControl separatorLabel;
        /// <summary>
        /// Entry i is the format of the dialog's filter entry i + 1 (FilterIndex is 1-based). The
        /// order must match the order of entries in the image filter string.
        /// </summary>
        private List<ImageFormat> imageFormats = new List<ImageFormat>() {
            ImageFormat.Bmp,
            ImageFormat.Gif,
            ImageFormat.Jpeg,
            ImageFormat.Png,
            ImageFormat.Tiff,
            ImageFormat.Emf,
            ImageFormat.Wmf,
            ImageFormat.Png
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public ExportForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Utility method to save the current view based on the button pressed in the task links gallery.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnGalleryItemClick(object sender, GalleryItemClickEventArgs e) {
            // The clicked item's Tag is formatted into a template, and both the filter choice and
            // the export choice test this string with Contains.
            string fileType = String.Format(StringTable.Gk(), e.Item.Tag);
            // The panel can export only when hosted in a form of this type, and a click anywhere
            // else does nothing.
            App.MailTools.r form = FindForm() as App.MailTools.r;
            if (form == null) {
                return;
            }

            // Tags are matched by substring and the first match wins, so a tag that contains
            // another tag, such as xlsx containing xls, must be tested before the tag it contains.
            if (fileType.Contains(StringTable.tA())) // pdf
            {
                saveFileDialog.Filter = Strings.CI();
            }
            else if (fileType.Contains(StringTable.ta())) // html
            {
                saveFileDialog.Filter = Strings.Bf();
            }
            else if (fileType.Contains(StringTable.tB())) // mht
            {
                saveFileDialog.Filter = Strings.BZ();
            }
            else if (fileType.Contains(StringTable.tb())) // rtf
            {
                saveFileDialog.Filter = Strings.CV();
            }
            else if (fileType.Contains(StringTable.tc())) // xlsx
            {
                saveFileDialog.Filter = Strings.DA();
            }
            else if (fileType.Contains(StringTable.tC())) // xls
            {
                saveFileDialog.Filter = Strings.cz();
            }
            else if (fileType.Contains(StringTable.tD())) // csv
            {
                saveFileDialog.Filter = Strings.v();
            }
            else if (fileType.Contains(StringTable.GM())) // text
            {
                saveFileDialog.Filter = Strings.cq();
            }
            else if (fileType.Contains(StringTable.td())) // image
            {
                saveFileDialog.Filter = Strings.Bg();
            }
            // A further part is appended after the format-specific filter, so the dialog offers
            // that entry as well.
            saveFileDialog.Filter += StringTable.np() + Strings.D();
            saveFileDialog.FilterIndex = 0;
            // The suggested file name comes from the host form.
            saveFileDialog.FileName = form.ahg();
            // Cancelling the dialog returns before any printing system is built.
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Each export builds a new printing system whose link renders the form's component.
            // CreateDocument must run before ExportDocument, because the export writes the pages
            // that CreateDocument produced.
            PrintingSystem printingSystem = new PrintingSystem();
            PrintableComponentLink link = new PrintableComponentLink(printingSystem);
            link.Component = form.q();

            link.CreateDocument();
            ExportDocument(fileType, saveFileDialog.FileName,
                printingSystem);
        }

        /// <summary>
        /// Handle exceptions when saving files such as file locked.
        /// </summary>
        private static void ShowSaveError() {
            NotifyBox.ShowError(Strings.aL(),
                Strings.ak());
        }

        /// <summary>
        /// Utility method to export the container of the form to a file using print services.
        /// </summary>
        /// <param name="fileType">file type selected</param>
        /// <param name="fileName">file name to save</param>
        /// <param name="printingSystem">printing system holding the document to export</param>
        private void ExportDocument(String fileType, String fileName, PrintingSystem printingSystem) {
            // An empty file name skips the whole export, the question and the cursor changes.
            if (!String.IsNullOrEmpty(fileName)) {
                try {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The tests run in the same order as in OnGalleryItemClick, so a given tag
                    // picks the same format for the filter and for the export.
                    if (fileType.Contains(StringTable.tA())) {
                        printingSystem.ExportToPdf(fileName);
                    }
                    else if (fileType.Contains(StringTable.ta())) {
                        printingSystem.ExportToHtml(fileName);
                    }
                    else if (fileType.Contains(StringTable.tB())) {
                        printingSystem.ExportToMht(fileName);
                    }
                    else if (fileType.Contains(StringTable.tb())) {
                        printingSystem.ExportToRtf(fileName);
                    }
                    else if (fileType.Contains(StringTable.tc())) {
                        printingSystem.ExportToXlsx(fileName);
                    }
                    else if (fileType.Contains(StringTable.tC())) {
                        printingSystem.ExportToXls(fileName);
                    }
                    else if (fileType.Contains(StringTable.tD())) {
                        printingSystem.ExportToCsv(fileName);
                    }
                    else if (fileType.Contains(StringTable.GM())) {
                        printingSystem.ExportToText(fileName);
                    }
                    else if (fileType.Contains(StringTable.td())) {
                        // The selected filter picks the format. FilterIndex 1 gives
                        // imageFormats[0], Bmp, and FilterIndex 4 gives Png.
                        printingSystem.ExportToImage(fileName, (DXImageFormat)imageFormats[saveFileDialog.FilterIndex - 1]);
                    }

                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    // The open question is asked only after the export returns without throwing.
                    if (NotifyBox.ShowQuestion(Strings.bq(), Strings.ak(),
                        System.Windows.Forms.MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.Yes) {
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        try {
                            process.StartInfo.FileName = saveFileDialog.FileName;
                            // A failure to open the saved file is swallowed here, so it never
                            // reaches the outer catch or shows the save error.
                            process.Start();
                        } catch  {
                        }
                    }
                }
                catch  {
                    // Any exception from the export, such as a locked file, ends in the same error
                    // message.
                    ExportForm.ShowSaveError();
                }
                finally {
                    // The cursor is reset on every path, including failure.
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }

        }

        /// <summary>
        /// Disposes the designer components and then the base panel.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                          new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup group = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem pdfItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem htmlItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem mhtItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem rtfItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem xlsItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem xlsxItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem csvItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem textItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem imageItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.galleryControl = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.headerLabel = new BoldLabel();
            this.separatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).BeginInit();
            this.galleryControl.SuspendLayout();
            this.SuspendLayout();
            //
            // splitContainerControl1
            //
            this.splitContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer, StringTable.tE());
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = StringTable.tE();
            //
            // splitContainerControl1.Panel1
            //
            this.splitContainer.Panel1.Controls.Add(this.galleryControl);
            this.splitContainer.Panel1.Controls.Add(this.headerLabel);
            resources.ApplyResources(this.splitContainer.Panel1, StringTable.te());
            //
            // splitContainerControl1.Panel2
            //
            this.splitContainer.Panel2.Controls.Add(this.separatorLabel);
            //
            // galleryControl1
            //
            this.galleryControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryControl.Controls.Add(this.galleryControlClient);
            this.galleryControl.DesignGalleryGroupIndex = 0;
            this.galleryControl.DesignGalleryItemIndex = 0;
            resources.ApplyResources(this.galleryControl, StringTable.tF());
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl.Gallery.AutoFitColumns = false;
            this.galleryControl.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.None;
            this.galleryControl.Gallery.BackColor = System.Drawing.Color.Transparent;
            this.galleryControl.Gallery.CheckDrawMode = DevExpress.XtraBars.Ribbon.Gallery.CheckDrawMode.None;
            this.galleryControl.Gallery.ColumnCount = 1;
            this.galleryControl.Gallery.FixedImageSize = false;
            resources.ApplyResources(group, StringTable.tf());
            resources.ApplyResources(pdfItem, StringTable.tG()); // pdf
            pdfItem.Image = (System.Drawing.Image)Strings.an();
            pdfItem.Tag = StringTable.tA(); // pdf
            resources.ApplyResources(htmlItem, StringTable.tg()); // html
            htmlItem.Image = (System.Drawing.Image)Strings.aM();
            htmlItem.Tag = StringTable.ta(); // html
            resources.ApplyResources(mhtItem, StringTable.tH()); // mht
            mhtItem.Image = (System.Drawing.Image)Strings.aN();
            mhtItem.Tag = StringTable.tB(); // mht
            resources.ApplyResources(rtfItem, StringTable.th()); // rtf
            rtfItem.Image = (System.Drawing.Image)Strings.aO();
            rtfItem.Tag = StringTable.tb(); // rtf
            resources.ApplyResources(xlsItem, StringTable.tI()); // xls
            xlsItem.Image = (System.Drawing.Image)Strings.aP();
            xlsItem.Tag = StringTable.tC(); // xls
            resources.ApplyResources(xlsxItem, StringTable.ti()); // xlsx
            xlsxItem.Image = (System.Drawing.Image)Strings.ap();
            xlsxItem.Tag = StringTable.tc(); // xlsx
            resources.ApplyResources(csvItem, StringTable.tJ()); // csv
            csvItem.Image = (System.Drawing.Image)Strings.al();
            csvItem.Tag = StringTable.tD(); // csv
            resources.ApplyResources(textItem, StringTable.tj()); // text
            textItem.Image = (System.Drawing.Image)Strings.ao();
            textItem.Tag = StringTable.GM(); // text
            resources.ApplyResources(imageItem, StringTable.tK()); // image
            imageItem.Image = (System.Drawing.Image)Strings.am();
            imageItem.Tag = StringTable.td(); // image
            group.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            pdfItem,
            htmlItem,
            mhtItem,
            rtfItem,
            xlsItem,
            xlsxItem,
            csvItem,
            textItem,
            imageItem});
            this.galleryControl.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            group});
            this.galleryControl.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Top;
            this.galleryControl.Gallery.ShowGroupCaption = false;
            this.galleryControl.Gallery.ShowItemText = true;
            this.galleryControl.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryControl.Gallery.StretchItems = true;
            this.galleryControl.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.OnGalleryItemClick);
            this.galleryControl.Name = StringTable.tF();
            //
            // galleryControlClient1
            //
            this.galleryControlClient.GalleryControl = this.galleryControl;
            resources.ApplyResources(this.galleryControlClient, StringTable.tk());
            //
            // labelControl1
            //
            this.headerLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.tL())));
            resources.ApplyResources(this.headerLabel, StringTable.tl());
            this.headerLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.headerLabel.LineVisible = true;
            this.headerLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.headerLabel.Name = StringTable.tl();
            this.headerLabel.ShowLineShadow = false;
            //
            // labelControl2
            //
            resources.ApplyResources(this.separatorLabel, StringTable.kT());
            this.separatorLabel.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.separatorLabel.LineVisible = true;
            this.separatorLabel.Name = StringTable.kT();
            //
            // saveFileDialog1
            //
            resources.ApplyResources(this.saveFileDialog, StringTable.tM());
            //
            // TaskLinks
            //
            resources.ApplyResources(this, StringTable.se());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = StringTable.tm();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).EndInit();
            this.galleryControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
