/*
 * Shows one mail item as a header pane stacked above a body pane, below a toolbar of reply and
 * forward buttons. The constructor sets button and toolbar visibility from application settings
 * and subscribes to the header's HTML viewer so layout is recomputed once that viewer has finished
 * deploying. Deploy stores the mail and passes it to the header first, then the body. Each resize
 * or header deploy runs _AdjustLayout, which splits the client height between the two panes. The
 * toolbar handlers build reply or forward actions from the stored mail's Header.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using Zaltenor.Forms;
using Zaltenor.Toys;
using Zaltenor.MV.Ribbon;
using Zaltenor.Mail;
using DevExpress.XtraBars;
using Zaltenor.MV.Actions;

namespace Zaltenor.MV.Controls
{
	/// <summary>
	/// Control that displays a Mail message without using a web-browser - but
	/// builds the display itself.
	/// It also demonstrates the use of accessing Mail properties.
	/// </summary>
	public partial class MailViewerControl : BaseControl, Zaltenor.Forms.INotifiedControl
	{
		/// <summary>
		/// Only Deploy with a non-null mail sets this; Clear does not reset it, so RefreshMessage
		/// and the toolbar handlers keep using the last deployed mail after a Clear.
		/// </summary>
		private MailItem mail = null; // can set only through Deploy
		public MailViewerControl()
		{
			// All setup, including InitializeComponent and the DeployCompleted subscription, runs
			// only when DesignMode is false.
			if (!DesignMode) {
				InitializeComponent();
				if (AppContext.Settings.ReplyEnabled) {
					tsbReply.Visible = true;
					tsbReplyAll.Visible = true;
				} else {
					tsbReply.Visible = false;
					tsbReplyAll.Visible = false;
				}

				if (AppContext.Settings.ForwardEnabled) {
					tsbForward.Visible = true;
				} else {
					tsbForward.Visible = false;
				}

				// The strip is hidden as a whole when neither reply nor forward is enabled, since
				// tsbEditAndForward is already invisible from the designer and no visible button
				// would remain.
				if (!AppContext.Settings.ReplyEnabled && !AppContext.Settings.ForwardEnabled) {
					toolStrip.Visible = false;
				} else {
					toolStrip.Visible = true;
				}

				// The header's preferred size is only known after its HTML viewer finishes, so
				// layout is recalculated then as well as on resize.
				messageHeaderControl.HTMLViewer.DeployCompleted += new EventHandler(HTMLViewer_DeployCompleted);
			}

		}

		
		#region Public Methods - Deploy, Clear
		public void Deploy(MailItem mail)
		{
			// A null mail clears both panes but leaves the stored mail field unchanged.
			if (null == mail)
			{
				Clear();
				return;
			}

            this.mail = mail;
			messageHeaderControl.Deploy(mail);
			messageHeaderControl.Update(); // Give header the chance to size itself
			messageBody.Deploy(mail);
		}
		public void Clear()
		{
			messageHeaderControl.Clear();
			messageBody.Clear();
            Context.ReleaseAllReferences();
		}

        /// <summary>
        /// Redeploys the stored mail from scratch; if no mail was ever deployed, Deploy(null) just
        /// clears again.
        /// </summary>
        public void RefreshMessage()
        {
            Clear();
            Deploy(mail);
        }

		#endregion

		#region Internal - Resizing
		/// <summary>
		/// Gives the header its preferred height, capped at half the client height, and gives the
		/// body the rest. Example: client height 400 gives a cap of 200; a preferred height of 150
		/// with a preferred width wider than the header gets the horizontal scrollbar height added
		/// (say 17, making 167), so the body starts at 167 with height 233. A preferred height of
		/// 300 would be cut to 200.
		/// </summary>
		private void _AdjustLayout()
		{
			int preferedHeight = messageHeaderControl.HTMLViewer.PreferSize.Height;
			int clientHeight = this.ClientSize.Height;

			// Integer arithmetic rounds down, so a client height of 457 gives a cap of 228.
			int maxHeaderHeight = clientHeight * 50 / 100;

			int preferedWidth = messageHeaderControl.HTMLViewer.PreferSize.Width;
			if (preferedWidth > messageHeaderControl.Width)
			{
				// add the height of the scrollbar on the bottom
				preferedHeight += SystemInformation.HorizontalScrollBarHeight;
			}
			if (preferedHeight > maxHeaderHeight)
			{
				preferedHeight = maxHeaderHeight;
			}

			messageHeaderControl.Height = preferedHeight;

			messageBody.Top = preferedHeight;
			messageBody.Height = clientHeight - preferedHeight;
		}
		private void MailView_Resize(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				_AdjustLayout();
			}
		}

		private void HTMLViewer_DeployCompleted(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				_AdjustLayout();
			}
		}
		#endregion

		public bool TrackChanges
		{
			get;
			set;
		}


		public void Deploy()
		{

		}
		public void AcceptChanges()
		{

		}
		/// <summary>
		/// Closes the form hosting this control; the top-level control must be a Form or the cast
		/// throws.
		/// </summary>
		public void RejectChanges()
		{
			// close the view
			((Form)this.TopLevelControl).Close();
		}
		public void DEBUG()
		{
		}

		public void Help()
		{
		}

        /// <summary>
        /// Nothing happens when no mail or no header is present. The second ActionReply argument is
        /// false here and true in tsbReplyAll_Click, which is the only difference between the two
        /// handlers.
        /// </summary>
        private void tsbReply_Click(object sender, EventArgs e)
        {
            if (null != mail && null != mail.Header) {
                ActionReply areply = new ActionReply(mail.Header, false);
                areply.Run();
            }
        }

        private void tsbReplyAll_Click(object sender, EventArgs e)
        {
            if (null != mail && null != mail.Header) {
                ActionReply areply = new ActionReply(mail.Header, true);
                areply.Run();
            }
        }

        /// <summary>
        /// This handler and tsbEditAndForward_Click both run ActionEditAndForward on the stored
        /// header.
        /// </summary>
        private void tsbForward_Click(object sender, EventArgs e)
        {
            if (null != mail && null != mail.Header) {
                ActionEditAndForward aaf = new ActionEditAndForward(mail.Header);
                aaf.Run();
            }
        }

        private void tsbEditAndForward_Click(object sender, EventArgs e)
        {
            if (null != mail && null != mail.Header) {
                ActionEditAndForward aaf = new ActionEditAndForward(mail.Header);
                aaf.Run();
            }
        }

        /// <summary>
        /// Replaces the designer texts, including their mnemonic ampersands, with localized
        /// captions and tooltips.
        /// </summary>
        protected override void _UpdateLocalization()
        {
            tsbReply.Text = Localizer.BarItemLoc_MailReply;
            tsbReply.ToolTipText = Localizer.BarItemLoc_MailReply_Desc;
            tsbReplyAll.Text = Localizer.BarItemLoc_MailReplyAll;
            tsbReplyAll.ToolTipText = Localizer.BarItemLoc_MailReplyAll_Desc;
            tsbForward.Text = Localizer.BarItemLoc_MailForward;
            tsbForward.ToolTipText = Localizer.BarItemLoc_MailForward_Desc;
            tsbEditAndForward.Text = Localizer.BarItemLoc_MailEditAndForward;
            tsbEditAndForward.ToolTipText = Localizer.BarItemLoc_MailEditAndForward_Desc;
        }
    }
}
