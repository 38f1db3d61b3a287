/*
 * Shows one mail header as pairs of caption and value labels. The constructor keeps a date format,
 * builds the designer layout, puts localized text into the captions and subscribes to localizer
 * updates so the captions can be refreshed later. Assigning Header fills the value labels through
 * _Deploy, or blanks them through _Clear when the header is null. Neither of those touches the
 * captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zaltenor.Mail;
using Zaltenor.Toys;

namespace Zaltenor.Mail.Controls
{
    public partial class HeaderInfoControl : UserControl
    {
        /// <summary>
        /// Setting this field directly skips the Header setter, so the labels keep showing the
        /// previous header until _Deploy or _Clear runs.
        /// </summary>
        internal MailHeader _header;
        /// <summary>
        /// Format string applied to the delivery and submit times in _Deploy. It is fixed for the
        /// control's lifetime.
        /// </summary>
        string dateFormat;

        public HeaderInfoControl(string dateFormat)
        {
            this.dateFormat = dateFormat;
            InitializeComponent();
            // Must follow InitializeComponent, since it writes to the labels created there and
            // replaces their underscore placeholder captions.
            this._Localize();

            LocalizerContext.EventUpdate += new EventHandler(this._LocalizerContext_EventUpdate);
        }

        #region Properties

        public MailHeader Header
        {
            set
            {
                _header = value;
                if (_header != null)
                {
                    this._Deploy();
                }
                else
                {
                    this._Clear();
                }
            }
            get { return _header; }
        }

        #endregion

        #region Form initial deployment, re-deployment on change of header, and localization changes (handled by a context event)

        internal void _Localize()
        {
            this.labelSubject.Text = Localizer.Control_HeaderInfo_Subject;
            this.labelFrom.Text = Localizer.Control_HeaderInfo_From;
            this.labelTo.Text = Localizer.Control_HeaderInfo_To;
            this.labelCc.Text = Localizer.Control_HeaderInfo_CC;
            this.labelBCc.Text = Localizer.Control_HeaderInfo_BCC;
            this.labelInternalPath.Text = Localizer.Control_HeaderInfo_InternalPath;
            this.labelDeliveryTime.Text = Localizer.Control_HeaderInfo_DeliveryTime;
            this.labelSubmitTime.Text = Localizer.Control_HeaderInfo_SubmitTime;
        }

        internal void _Deploy()
        {
            // Each address field or path that is null becomes an empty string, so its label is
            // blanked instead of failing on ToString. Subject is passed on as it is.
            string subject = Header.Subject;
            string from = (Header.From != null) ? Header.From.ToString() : string.Empty;
            string to = (Header.To != null) ? Header.To.ToString() : string.Empty;
            string cc = (Header.CC != null) ? Header.CC.ToString() : string.Empty;
            string bcc = (Header.BCC != null) ? Header.BCC.ToString() : string.Empty;
            string internalPath = (Header.InternalPath != null) ? Header.InternalPath.ToString() : string.Empty;

            // A time is shown only when its Has flag is set. Otherwise the label is emptied, so no
            // value from a previously shown header remains.
            if (Header.HasDeliveryTime)
                this.labelDeliveryTimeInfo.Text = Header.DeliveryTime.ToString(dateFormat);
            else
                this.labelDeliveryTimeInfo.Text = string.Empty;

            if (Header.HasSubmitTime)
                this.labelSubmitTimeInfo.Text = Header.SubmitTime.ToString(dateFormat);
            else
                this.labelSubmitTimeInfo.Text = string.Empty;

            this.labelSubjectInfo.Text = Helper.WrapString(subject);
            this.labelFromInfo.Text = Helper.WrapString(from);
            this.labelToInfo.Text = Helper.WrapString(to);
            this.labelCcInfo.Text = Helper.WrapString(cc);
            this.labelBCcInfo.Text = Helper.WrapString(bcc);
            this.labelInternalPathInfo.Text = Helper.WrapString(internalPath);
        }

        internal void _Clear()
        {
            this.labelSubjectInfo.Text = string.Empty;
            this.labelFromInfo.Text = string.Empty;
            this.labelToInfo.Text = string.Empty;
            this.labelCcInfo.Text = string.Empty;
            this.labelBCcInfo.Text = string.Empty;
            this.labelInternalPathInfo.Text = string.Empty;
            this.labelDeliveryTimeInfo.Text = string.Empty;
            this.labelSubmitTimeInfo.Text = string.Empty;
        }

        /// <summary>
        /// Runs on each localizer update and re-applies only the captions, so the value labels keep
        /// their text.
        /// </summary>
        internal void _LocalizerContext_EventUpdate(object sender, EventArgs e)
        {
            this._Localize();
        }

        #endregion

        private void HeaderInfoControl_Load(object sender, EventArgs e)
        {
            // Builds a bold variant of the label's current font when the control loads, so the
            // subject value stands out from the other rows.
            labelSubjectInfo.Font = new Font(labelSubjectInfo.Font, FontStyle.Bold);
        }
    }
}
