/*
 * Paints a fixed-size icon centred in each cell of one grid column, picking the image from that
 * row's format values and its active flag. DrawCell takes the signature of a grid custom-draw
 * handler, and it reads every value through View, so View and IconColumn must be set before the
 * first paint. The icons for calendar items and contacts inside message containers are loaded on
 * first need and kept in the two bitmap fields for every later cell. Every other image comes from
 * a resource helper on each call.
 */
namespace App.Explorer {
    using System;
    using System.Drawing;
    using DevExpress.XtraGrid.Views.Base;
    using Zaltenor.Mail;
    using Zaltenor.Toys;
    using Activation;
    using App.Resources;

    /// <summary>
    /// Custom paint class of cells that display images.
    /// </summary>
    internal class IconCellPainter : App.MailTools.u {
        #region Fields

        /// <summary>
        /// The target size for every icon, whatever the source image's own size, because DrawImage
        /// scales the image into a rectangle of this size.
        /// </summary>
        private static Size IconSize = new Size(16, 16);

        #endregion

        #region Properties

        /// <summary>
        /// The grid that row values are read from by row handle, so it must be assigned before any
        /// cell is painted.
        /// </summary>
        internal DevExpress.XtraGrid.Views.Grid.GridView View;
        internal DevExpress.XtraGrid.Columns.GridColumn IconColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn SourceColumn;

        /// <summary>
        /// Stays null until the first contact item in a message container is painted, then is
        /// reused for every later contact cell.
        /// </summary>
        internal Bitmap SecondaryIcon;

        /// <summary>
        /// Stays null until the first calendar item in a message container is painted, then is
        /// reused for every later calendar cell.
        /// </summary>
        internal Bitmap PrimaryIcon;

        #endregion

        #region Methods

        /// <summary>
        /// Custom draw event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DrawCell(object sender, RowCellCustomDrawEventArgs e) {
            // Cells outside the icon column are left alone, and because e.Handled stays false the
            // grid draws them the default way.
            if (IconColumn == e.Column) {
                string format = View.GetRowCellValue(e.RowHandle, StringTable.TW()) as string;
                // A row with no format string gets no custom icon and falls back to default
                // drawing.
                if (string.IsNullOrEmpty(format)) {
                    return;
                }

                string additionalFormat = View.GetRowCellValue(e.RowHandle, StringTable.Tw()) as string;  // additional format
                // The unboxing cast needs this cell to hold a non-null bool.
                bool isActive = (bool)View.GetRowCellValue(e.RowHandle, StringTable.TX());
                MailFileFormat fileFormat = (MailFileFormat)Enum.Parse(typeof(MailFileFormat), format);
                // Parsed only for message containers, where the additional format must name a
                // valid MailFileFormat member or Enum.Parse throws.
                MailFileFormat itemFormat = fileFormat == MailFileFormat.MSG_CONTAINER
                    ? (MailFileFormat)Enum.Parse(typeof(MailFileFormat), additionalFormat)
                    : default(MailFileFormat);

                Image image;

                // The format picks the icon family first, and within most families the active flag
                // then chooses between two images.
                if (fileFormat == MailFileFormat.MSG_CONTAINER) {
                    if (itemFormat == MailFileFormat.CALENDAR_ITEM) {
                        if (PrimaryIcon == null) {
                            PrimaryIcon = ExtractIcons.GetAssociated(StringTable.Tx(), false, false).ToBitmap();
                        }

                        image = PrimaryIcon;
                    }
                    else if (itemFormat == MailFileFormat.CONTACT) {
                        if (SecondaryIcon == null) {
                            SecondaryIcon = ExtractIcons.GetAssociated(StringTable.TY(), false, false).ToBitmap();
                        }

                        image = SecondaryIcon;
                    }
                    else {
                        // Message container items that are neither calendar items nor contacts.
                        if (isActive) {
                            image = UiResources.Picture10();
                        }
                        else {
                            image = UiResources.Picture11();
                        }
                    }
                }
                else if (fileFormat == MailFileFormat.INTERNET_MESSAGE) {
                    if (isActive) {
                        image = UiResources.Picture12();
                    }
                    else {
                        image = UiResources.Picture13();
                    }
                }
                else if (fileFormat == MailFileFormat.DBX) {
                    if (isActive) {
                        image = UiResources.Picture28();
                    }
                    else {
                        image = UiResources.Picture29();
                    }
                }
                else if (fileFormat == MailFileFormat.MBOX) {
                    if (isActive) {
                        image = UiResources.Picture26();
                    }
                    else {
                        image = Zaltenor.Forms.Helper.GetImageResource(StringTable.Ty());
                    }
                }
                else if (fileFormat == MailFileFormat.PST) {
                    if (isActive) {
                        image = UiResources.Picture33();
                    }
                    else {
                        image = Zaltenor.Forms.Helper.GetImageResource(StringTable.TZ());
                    }
                }
                else if (fileFormat == MailFileFormat.NSF) {
                    if (isActive) {
                        image = UiResources.Picture32();
                    }
                    else {
                        image = Zaltenor.Forms.Helper.GetImageResource(StringTable.Tz());
                    }
                }
                else if (fileFormat == MailFileFormat.DATABASE_PST) {
                    if (isActive) {
                        image = UiResources.Picture30();
                    }
                    else {
                        image = UiResources.Picture31();
                    }
                }
                else {
                    // Any format not tested above gets one fallback image, whatever the active
                    // flag.
                    image = UiResources.Picture06();
                }

                // The centre uses integer division, so with X=100, Width=40, Y=20, Height=18 the
                // centre is (120,29) and the 16x16 icon starts at (112,21).
                Point location = new Point(e.Bounds.X + e.Bounds.Width / 2,
                    e.Bounds.Y + e.Bounds.Height / 2);
                location.X -= IconSize.Width / 2;
                location.Y -= IconSize.Height / 2;

                e.Graphics.DrawImage(image,
                    new Rectangle(location,
                        IconSize));
                // Marking the event handled stops the grid from painting its own content over the
                // icon.
                e.Handled = true;
            }
        }
        #endregion
    }
}
