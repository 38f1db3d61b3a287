/*
 * Shows one mail link as caption and value labels: source path, entry id, format and the size of
 * the file at the source path. It follows the same pattern as the header control. Captions are
 * localized on construction and on each localizer update, and the Link setter fills the values
 * through _Deploy or blanks them through _Clear when the link is null.
 */
using System;
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;
using System.IO;

namespace Zaltenor.Mail.Controls
{
    public partial class LinkInfoControl : UserControl
    {
        internal MailLink _link;

        public LinkInfoControl()
        {
            InitializeComponent();
            this._Localize();

            LocalizerContext.EventUpdate += new EventHandler(this._LocalizerContext_EventUpdate);
        }

        #region Properties

        public MailLink Link
        {
            set
            {
                _link = value;
                if (_link != null)
                {
                    this._Deploy();
                }
                else
                {
                    this._Clear();
                }
            }
            get { return _link; }
        }

        #endregion

        #region Form initial deployment, re-deployment on change of link, and localization changes (handled by a context event)

        internal void _Localize()
        {
            this.labelPath.Text = Localizer.Control_LinkInfo_Path;
            this.labelEntryId.Text = Localizer.Control_LinkInfo_EntryId;
            this.labelFormat.Text = Localizer.Control_LinkInfo_Format;
            this.labelFileSize.Text = Localizer.Control_LinkInfo_FileSize;
        }

        internal void _Deploy()
        {
            this.labelPathInfo.Text = Link.SourcePath;
            this.labelEntryIdInfo.Text = Link.EntryId;
            labelFormatInfo.Text = Link.SourceFormat.ToString();

            // The size comes from opening the source file. Any exception from opening or reading
            // it leaves the size label empty, while the path, id and format stay shown.
            try
            {
                using (Stream file = File.OpenRead(this.Link.SourcePath))
                {
                    // "N00" gives a grouped whole number, so 1234567 becomes "1,234,567" under an
                    // English culture, followed by the localized word for bytes.
                    labelFileSizeInfo.Text = file.Length.ToString("N00") + " " + Zaltenor.Toys.Localizer.Bytes;
                }
            }
            catch
            {
                labelFileSizeInfo.Text = string.Empty;
            }
        }
        internal void _Clear()
        {
            labelPathInfo.Text = string.Empty;
            labelEntryIdInfo.Text = string.Empty;
            labelFormatInfo.Text = string.Empty;
            labelFileSizeInfo.Text = string.Empty;
        }

        internal void _LocalizerContext_EventUpdate(object sender, EventArgs e)
        {
            this._Localize();
        }

        #endregion
    }
}
