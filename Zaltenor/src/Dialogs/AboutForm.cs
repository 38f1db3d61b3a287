/*
 * Fills a borderless about dialog with the version, license state and acknowledgements.
 * UpdateLicense builds the first two labels; it runs on load and again from the
 * _UpdateLocalization override, so the license text follows the current language. The support
 * button, site link and rich-text hyperlinks all open their target with Process.Start and trace
 * any failure instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Zaltenor.Forms;
using Zaltenor.Toys;
using Zaltenor.MV;
using Activation;
using App.Resources;
using Localizer = Zaltenor.MV.Localizer;

namespace Dialogs
{
	internal class AboutForm : BaseForm
	{
		private System.ComponentModel.IContainer components;

		private LabelControl lblProduct;

		private LabelControl lblLicense;

		private LinkLabel lblVisitSiteLink;

		private LabelControl lblCopyright;

		private LabelControl lblProductDescription;

		private SimpleButton cmdContactSupport;

		private SimpleButton cmdCancel;

		private LabelControl lblLicensedTo;

		private RichEditControl reAcknoledgements;

		public AboutForm()
		{
			InitializeComponent();
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			UpdateLicense();
			// The acknowledgements RTF is set only here on load; _UpdateLocalization does not
			// reload it.
			reAcknoledgements.RtfText = UiResources.Label02();
		}

		protected override void _UpdateLocalization()
		{
			UpdateLicense();
			lblVisitSiteLink.Text = Localizer.Form_About_VisitSite + StringTable.ProductSiteLinkText();
			cmdContactSupport.Text = Localizer.Form_About_ContactSupport;
			// Both labels format the same cached string into their own localized pattern.
			lblLicensedTo.Text = string.Format(Localizer.Form_About_Thanks, StringTable.CachedString128());
			lblProductDescription.Text = string.Format(Localizer.Form_About_ProductDescription, StringTable.CachedString128());
		}

		private void UpdateLicense()
		{
			// IntPtr.Size is 8 in a 64-bit process, so that process gets the 64-bit suffix; any
			// other size gets the 32-bit one.
			string text = ((IntPtr.Size == 8) ? StringTable.BitVersion64() : StringTable.BitVersion32());
			string text2 = Localizer.Form_About_Version + StringTable.CachedString129() + Application.ProductVersion + text;
			string text3 = string.Empty;
			// Licensed shows the product name, or the standard type when the name is null or
			// empty. Trial appends GetStatusCode's value as the days left. Any other status shows
			// the expired text.
			LicenseStatus licenseStatus = LicenseService.GetLicenseLevel();
			if (licenseStatus == LicenseStatus.Licensed)
			{
				text3 = Localizer.Form_About_License + StringTable.CachedString129();
				text3 = ((!string.IsNullOrEmpty(LicenseService.GetProductName())) ? (text3 + LicenseService.GetProductName()) : (text3 + StringTable.LicenseTypeStandard()));
			}
			else if (licenseStatus == LicenseStatus.Trial)
			{
				int daysLeftInTrial = LicenseService.GetStatusCode();
				text3 = text3 + Localizer.Form_About_LicTrial + StringTable.CachedString66() + daysLeftInTrial;
			}
			else
			{
				text3 += Localizer.Form_About_LicExpired;
			}
			lblProduct.Text = text2;
			lblLicense.Text = text3;
		}

		private void lblVisitSite_Link_Clicked(object p_Sender, LinkLabelLinkClickedEventArgs p_E)
		{
			try
			{
				// A failed launch, such as a URL with no handler, is traced at Error level and the
				// dialog stays open.
				Process.Start(StringTable.ProductSiteUrl());
			}
			catch (Exception p_Ex)
			{
				Tracer.TraceException(p_Ex, true, ErrorLevel.Error);
			}
		}

		private void exit_Link_Clicked(object p_Sender, LinkLabelLinkClickedEventArgs p_E)
		{
			Close();
		}

		private void _ContactSupport(object p_Sender, EventArgs p_E)
		{
			try
			{
				Process.Start(StringTable.ProductSupportUrl());
			}
			catch (Exception p_Ex)
			{
				Tracer.TraceException(p_Ex, true, ErrorLevel.Error);
			}
		}

		private void _CloseForm(object p_Sender, EventArgs p_E)
		{
			Close();
		}

		private void OnAcknowledgementAcknowledgementsLinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				Process.Start(e.LinkText);
			}
			catch (Exception ex)
			{
				Tracer.TraceException(ex, true, ErrorLevel.Error);
			}
		}

		private void reAcknoledgements_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			try
			{
				// The hyperlink's NavigateUri goes straight to Process.Start.
				Process.Start(e.Hyperlink.NavigateUri);
			}
			catch (Exception ex)
			{
				Tracer.TraceException(ex, true, ErrorLevel.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The form has no border and no control box, so the small top-right cmdCancel is its
		/// visible close; it is also the CancelButton, and CloseByEscape lets Escape close the
		/// form.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProduct = new DevExpress.XtraEditors.LabelControl();
			this.lblLicense = new DevExpress.XtraEditors.LabelControl();
			this.lblVisitSiteLink = new System.Windows.Forms.LinkLabel();
			this.lblCopyright = new DevExpress.XtraEditors.LabelControl();
			this.lblProductDescription = new DevExpress.XtraEditors.LabelControl();
			this.cmdContactSupport = new DevExpress.XtraEditors.SimpleButton();
			this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblLicensedTo = new DevExpress.XtraEditors.LabelControl();
			this.reAcknoledgements = new DevExpress.XtraRichEdit.RichEditControl();
			this.SuspendLayout();
			this.lblProduct.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblProduct.Appearance.Options.UseForeColor = true;
			this.lblProduct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblProduct.Location = new System.Drawing.Point(21, 105);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(395, 18);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "lblProduct";
			this.lblLicense.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblLicense.Appearance.Options.UseForeColor = true;
			this.lblLicense.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblLicense.Location = new System.Drawing.Point(21, 171);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(395, 18);
			this.lblLicense.TabIndex = 1;
			this.lblLicense.Text = "lblLicense";
			this.lblVisitSiteLink.ActiveLinkColor = System.Drawing.Color.White;
			this.lblVisitSiteLink.AutoEllipsis = true;
			this.lblVisitSiteLink.BackColor = System.Drawing.Color.Transparent;
			this.lblVisitSiteLink.ForeColor = System.Drawing.Color.White;
			this.lblVisitSiteLink.LinkColor = System.Drawing.Color.White;
			this.lblVisitSiteLink.Location = new System.Drawing.Point(18, 201);
			this.lblVisitSiteLink.Name = "lblVisitSiteLink";
			this.lblVisitSiteLink.Size = new System.Drawing.Size(408, 18);
			this.lblVisitSiteLink.TabIndex = 3;
			this.lblVisitSiteLink.TabStop = true;
			this.lblVisitSiteLink.Text = "http://www.northwind.example";
			this.lblVisitSiteLink.VisitedLinkColor = System.Drawing.Color.White;
			this.lblVisitSiteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblVisitSite_Link_Clicked);
			this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCopyright.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblCopyright.Appearance.Options.UseForeColor = true;
			this.lblCopyright.Appearance.Options.UseTextOptions = true;
			this.lblCopyright.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.lblCopyright.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblCopyright.Location = new System.Drawing.Point(21, 319);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(219, 19);
			this.lblCopyright.TabIndex = 5;
			this.lblCopyright.Text = "©2024 Northwind Labs";
			this.lblProductDescription.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblProductDescription.Appearance.Options.UseForeColor = true;
			this.lblProductDescription.Appearance.Options.UseTextOptions = true;
			this.lblProductDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblProductDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblProductDescription.Location = new System.Drawing.Point(21, 129);
			this.lblProductDescription.Name = "lblProductDescription";
			this.lblProductDescription.Size = new System.Drawing.Size(405, 36);
			this.lblProductDescription.TabIndex = 6;
			this.lblProductDescription.Text = "lblProductDescription...";
			this.cmdContactSupport.Location = new System.Drawing.Point(21, 227);
			this.cmdContactSupport.Name = "cmdContactSupport";
			this.cmdContactSupport.Size = new System.Drawing.Size(123, 23);
			this.cmdContactSupport.TabIndex = 7;
			this.cmdContactSupport.TabStop = false;
			this.cmdContactSupport.Text = "ContactSupport";
			this.cmdContactSupport.Click += new System.EventHandler(this._ContactSupport);
			this.cmdCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.ImageOptions.Image = UiResources.Picture03();
			this.cmdCancel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.cmdCancel.Location = new System.Drawing.Point(425, 7);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(19, 19);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Click += new System.EventHandler(this._CloseForm);
			this.lblLicensedTo.AllowHtmlString = true;
			this.lblLicensedTo.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblLicensedTo.Appearance.Options.UseForeColor = true;
			this.lblLicensedTo.Appearance.Options.UseTextOptions = true;
			this.lblLicensedTo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblLicensedTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblLicensedTo.Location = new System.Drawing.Point(21, 261);
			this.lblLicensedTo.Name = "lblLicensedTo";
			this.lblLicensedTo.Size = new System.Drawing.Size(417, 18);
			this.lblLicensedTo.TabIndex = 9;
			this.lblLicensedTo.Text = "lblLicensedTo";
			this.reAcknoledgements.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
			this.reAcknoledgements.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
			this.reAcknoledgements.Location = new System.Drawing.Point(21, 282);
			this.reAcknoledgements.Name = "reAcknoledgements";
			this.reAcknoledgements.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
			this.reAcknoledgements.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.reAcknoledgements.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.reAcknoledgements.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.reAcknoledgements.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.reAcknoledgements.ReadOnly = true;
			this.reAcknoledgements.Size = new System.Drawing.Size(417, 37);
			this.reAcknoledgements.TabIndex = 13;
			this.reAcknoledgements.Views.DraftView.BackColor = System.Drawing.SystemColors.Control;
			this.reAcknoledgements.Views.SimpleView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(126)))), ((int)(((byte)(214)))));
			this.reAcknoledgements.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.reAcknoledgements_HyperlinkClick);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
			this.BackgroundImageStore = UiResources.Picture02();
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(450, 350);
			this.CloseByEscape = true;
			this.ControlBox = false;
			this.Controls.Add(this.reAcknoledgements);
			this.Controls.Add(this.lblLicensedTo);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdContactSupport);
			this.Controls.Add(this.lblProductDescription);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblVisitSiteLink);
			this.Controls.Add(this.lblLicense);
			this.Controls.Add(this.lblProduct);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmAbout";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.ResumeLayout(false);
		}
	}
}
