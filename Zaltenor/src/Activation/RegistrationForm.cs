/*
 * Shows a modal dialog that registers or releases a product license through LicenseService and
 * mirrors the current license state in its controls. Load applies localized captions and calls
 * UpdateStatus. Enter, release and close clicks act on the license and then call UpdateStatus
 * again to redraw the form. UpdateStatus raises the static activationCompleted callback list,
 * which callers join or leave through the Add/Remove methods. Proxy settings gathered in a child
 * dialog go into the shared application settings.
 */
using App.Resources;
using DevExpress.XtraEditors;
using Zaltenor.Toys;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Activation
{
	internal class RegistrationForm : XtraForm
	{
		public delegate void ActivationCompletedHandler(object sender, EventArgs e);

		/// <summary>
		/// Static, so every form instance shares these handlers, and they stay subscribed after a
		/// form closes until they are removed.
		/// </summary>
		private static ActivationCompletedHandler activationCompleted;

		private string serialKey;

		private IContainer components;

		private SimpleButton enterButton;

		private TextEdit serialKeyEdit;

		private LabelControl serialKeyLabel;

		private LabelControl iconLabel;

		private SimpleButton closeButton;

		private SimpleButton releaseButton;

		private LinkLabel buyLink;

		private CheckEdit companyCheck;

		private LabelControl companyLabel;

		private TextEdit companyEdit;

		private LabelControl userLabel;

		private TextEdit userEdit;

		private MarqueeProgressBarControl progressBar;

		private GroupControl registrationGroup;

		private LabelControl statusLabel;

		private SimpleButton proxyButton;

		private LinkLabel infoLink;

		/// <summary>
		/// Adds without a lock: it builds a combined list from a snapshot and swaps it in only if
		/// the field still holds that snapshot. If another thread changed the field in between, it
		/// retries with the newer value.
		/// </summary>
		public static void AddActivationCompleted(ActivationCompletedHandler handler)
		{
			ActivationCompletedHandler current = activationCompleted;
			ActivationCompletedHandler previous;
			do
			{
				previous = current;
				ActivationCompletedHandler combined = (ActivationCompletedHandler)Delegate.Combine(previous, handler);
				// CompareExchange returns the value it found; when that equals previous, the swap
				// took place and the loop ends.
				current = Interlocked.CompareExchange(ref activationCompleted, combined, previous);
			}
			while ((object)current != previous);
		}

		/// <summary>
		/// Uses the same retry loop as the add method. Removing the last handler leaves the field
		/// null, and removing one that was never added leaves the list unchanged.
		/// </summary>
		public static void RemoveActivationCompleted(ActivationCompletedHandler handler)
		{
			ActivationCompletedHandler current = activationCompleted;
			ActivationCompletedHandler previous;
			do
			{
				previous = current;
				ActivationCompletedHandler remaining = (ActivationCompletedHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref activationCompleted, remaining, previous);
			}
			while ((object)current != previous);
		}

		public RegistrationForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Holds the trimmed key from the last Enter click, or null if Enter was never clicked on
		/// this instance.
		/// </summary>
		public string GetSerialKey()
		{
			return serialKey;
		}

		/// <summary>
		/// Runs after Load and after every enter or release attempt, and raises activationCompleted
		/// each time, whether or not the license state changed.
		/// </summary>
		private void UpdateStatus()
		{
			bool flag = LicenseService.IsLicensed();
			LicenseService.GetCompanyName();
			// flag comes from IsLicensed, which is checked apart from GetLicenseLevel. For
			// example, with level Licensed and flag false, release is enabled, Enter is disabled
			// and both edits are read-only.
			companyCheck.Checked = flag;
			companyEdit.Properties.ReadOnly = !flag;
			companyEdit.Visible = flag;
			userEdit.Visible = flag;
			userLabel.Visible = flag;
			companyLabel.Visible = flag;
			int num = LicenseService.GetStatusCode();
			releaseButton.Enabled = LicenseService.GetLicenseLevel() == LicenseStatus.Licensed && !flag;
			enterButton.Enabled = LicenseService.GetLicenseLevel() != LicenseStatus.Licensed || flag;
			serialKeyEdit.Properties.ReadOnly = LicenseService.GetLicenseLevel() == LicenseStatus.Licensed && !flag;
			// Overrides the ReadOnly value set from flag a few lines above.
			companyEdit.Properties.ReadOnly = LicenseService.GetLicenseLevel() == LicenseStatus.Licensed && !flag;
			buyLink.Visible = LicenseService.GetLicenseLevel() != LicenseStatus.Licensed;
			userEdit.Text = LicenseService.GetUserName();
			if (LicenseService.GetLicenseLevel() == LicenseStatus.Licensed)
			{
				serialKeyEdit.Text = LicenseService.GetProductName();
				companyEdit.Text = LicenseService.GetCompanyName();
				statusLabel.Text = Zaltenor.MV.Localizer.Action_Registration_Success;
				companyCheck.Visible = false;
				registrationGroup.Text = StringTable.CachedString46();
			}
			else
			{
				// Shows the key saved by the last successful Enter click.
				serialKeyEdit.Text = Zaltenor.MV.AppContext.GetSettings().ActivationKey;
				companyEdit.Text = StringTable.CachedString46();
				companyCheck.Visible = true;
				if (LicenseStatus.Expired == LicenseService.GetLicenseLevel())
				{
					statusLabel.Text = string.Format(Zaltenor.LP.Localizer.LP_Form_Evaluation_Message2_1, StringTable.CachedString128());
				}
				else
				{
					// Adds the number from GetStatusCode to the end of the trial message.
					statusLabel.Text = Zaltenor.MV.Localizer.Form_About_LicTrial + StringTable.CachedString129() + Convert.ToString(num);
				}
				registrationGroup.Text = string.Format(Zaltenor.MV.Localizer.BarItemLoc_Registration_Desc, StringTable.CachedString128());
			}
			if (activationCompleted != null)
			{
				activationCompleted(this, new EventArgs());
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void releaseButton_Click(object sender, EventArgs e)
		{
			if (NotifyBox.ShowQuestion(Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicenseSure, Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicense, MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			// DoEvents lets the marquee paint before the blocking license call runs on the UI
			// thread.
			progressBar.Show();
			progressBar.Refresh();
			Application.DoEvents();
			try
			{
				LicenseService.RefreshStatus();
			}
			catch (Exception ex)
			{
				NotifyBox.ShowError(StringTable.CachedString130() + ex.ToString(), StringTable.CachedString131());
			}
			progressBar.Hide();
			UpdateStatus();
		}

		private void buyLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!LicenseService.CanContinue())
			{
				LicenseService.OpenSupportPage();
			}
		}

		private void RegistrationForm_Load(object sender, EventArgs e)
		{
			Text = Zaltenor.MV.Localizer.BarItemLoc_Registration;
			registrationGroup.Text = string.Format(Zaltenor.MV.Localizer.BarItemLoc_Registration_Desc, Application.ProductName);
			serialKeyLabel.Text = Zaltenor.LP.Localizer.LP_Form_Registration_SerialKey;
			releaseButton.Text = Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicense;
			proxyButton.Text = Zaltenor.LP.Localizer.LP_Form_Registration_SetupProxy;
			enterButton.Text = Zaltenor.Toys.Localizer.Enter;
			closeButton.Text = Zaltenor.Toys.Localizer.Close;
			buyLink.Text = Zaltenor.LP.Localizer.LP_Form_Evaluation_BuyLink;
			UpdateStatus();
		}

		private void companyCheck_CheckedChanged(object sender, EventArgs e)
		{
			bool flag = companyCheck.Checked;
			companyEdit.Properties.ReadOnly = !flag;
			companyEdit.Visible = flag;
			userEdit.Visible = flag;
			userLabel.Visible = flag;
			companyLabel.Visible = flag;
		}

		private void enterButton_Click(object sender, EventArgs e)
		{
			// Text longer than 200 characters is cut to 199; a 250-character entry becomes 199
			// characters.
			if (serialKeyEdit.Text.Length > 200)
			{
				serialKeyEdit.Text = serialKeyEdit.Text.Substring(0, 199);
			}
			// serialKey keeps the trimmed copy, but the register calls below receive the box text
			// as it stands.
			serialKey = serialKeyEdit.Text.Trim();
			progressBar.Show();
			progressBar.Refresh();
			Application.DoEvents();
			try
			{
				using (new Log(StringTable.CachedString132()))
				{
					bool flag = companyCheck.Checked;
					// A checked company box routes to the credentials path, which also sends the
					// company name.
					bool flag2 = (flag ? LicenseService.RegisterWithCredentials(serialKeyEdit.Text, companyEdit.Text) : LicenseService.Register(serialKeyEdit.Text));
					if (flag2)
					{
						// Only a true result stores the active flag and the key. A false result
						// gives no message here, and UpdateStatus shows the resulting state.
						LicenseService.SetActive(flag);
						Zaltenor.MV.AppContext.GetSettings().ActivationKey = serialKeyEdit.Text;
					}
				}
			}
			catch (Exception ex)
			{
				NotifyBox.ShowError(StringTable.CachedString133() + ex.ToString(), StringTable.CachedString134());
			}
			progressBar.Hide();
			UpdateStatus();
		}

		private void proxyButton_Click(object sender, EventArgs e)
		{
			ProxySettingsForm proxySettingsForm = new ProxySettingsForm();
			// Proxy values are read straight from the child dialog's controls and are saved only
			// when it closes with OK.
			if (proxySettingsForm.ShowDialog(this) == DialogResult.OK)
			{
				Zaltenor.MV.AppContext.GetSettings().ActivationProxyEnabled = proxySettingsForm.proxyEnableCheck.Checked;
				Zaltenor.MV.AppContext.GetSettings().ActivationProxyHost = proxySettingsForm.proxyServerEdit.Text;
				Zaltenor.MV.AppContext.GetSettings().ActivationProxyUser = proxySettingsForm.proxyUserEdit.Text;
				Zaltenor.MV.AppContext.GetSettings().ActivationProxyPassword = proxySettingsForm.proxyPasswordEdit.Text;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Its default captions are replaced with localized text in
		/// RegistrationForm_Load, and the progress bar starts hidden until a license call shows it.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RegistrationForm));
			enterButton = new SimpleButton();
			serialKeyEdit = new TextEdit();
			serialKeyLabel = new LabelControl();
			iconLabel = new LabelControl();
			closeButton = new SimpleButton();
			releaseButton = new SimpleButton();
			buyLink = new LinkLabel();
			companyCheck = new CheckEdit();
			companyLabel = new LabelControl();
			companyEdit = new TextEdit();
			userLabel = new LabelControl();
			userEdit = new TextEdit();
			progressBar = new MarqueeProgressBarControl();
			registrationGroup = new GroupControl();
			infoLink = new LinkLabel();
			proxyButton = new SimpleButton();
			statusLabel = new LabelControl();
			serialKeyEdit.Properties.BeginInit();
			companyCheck.Properties.BeginInit();
			companyEdit.Properties.BeginInit();
			userEdit.Properties.BeginInit();
			progressBar.Properties.BeginInit();
			((ISupportInitialize)registrationGroup).BeginInit();
			registrationGroup.SuspendLayout();
			SuspendLayout();
			enterButton.Location = new Point(363, 210);
			enterButton.Margin = new Padding(3, 4, 3, 4);
			enterButton.Name = StringTable.CachedString135();
			enterButton.Size = new Size(157, 28);
			enterButton.TabIndex = 1;
			enterButton.Text = StringTable.CachedString136();
			enterButton.Click += enterButton_Click;
			serialKeyEdit.Location = new Point(157, 172);
			serialKeyEdit.Margin = new Padding(3, 4, 3, 4);
			serialKeyEdit.Name = StringTable.CachedString137();
			serialKeyEdit.Size = new Size(363, 22);
			serialKeyEdit.TabIndex = 0;
			serialKeyLabel.Location = new Point(10, 176);
			serialKeyLabel.Margin = new Padding(3, 4, 3, 4);
			serialKeyLabel.Name = StringTable.CachedString138();
			serialKeyLabel.Size = new Size(91, 16);
			serialKeyLabel.TabIndex = 2;
			serialKeyLabel.Text = StringTable.CachedString139();
			iconLabel.Appearance.Image = (Image)UiResources.Picture01();
			iconLabel.Appearance.Options.UseImage = true;
			iconLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			iconLabel.Location = new Point(17, 43);
			iconLabel.Margin = new Padding(3, 4, 3, 4);
			iconLabel.Name = StringTable.CachedString140();
			iconLabel.Size = new Size(37, 39);
			iconLabel.TabIndex = 4;
			closeButton.Location = new Point(426, 409);
			closeButton.Margin = new Padding(3, 4, 3, 4);
			closeButton.Name = StringTable.CachedString141();
			closeButton.Size = new Size(128, 28);
			closeButton.TabIndex = 5;
			closeButton.Text = StringTable.CachedString142();
			closeButton.Click += closeButton_Click;
			releaseButton.Location = new Point(31, 210);
			releaseButton.Margin = new Padding(3, 4, 3, 4);
			releaseButton.Name = StringTable.CachedString143();
			releaseButton.Size = new Size(157, 28);
			releaseButton.TabIndex = 6;
			releaseButton.Text = StringTable.CachedString144();
			releaseButton.Click += releaseButton_Click;
			buyLink.AutoSize = true;
			buyLink.Location = new Point(8, 142);
			buyLink.Name = StringTable.CachedString145();
			buyLink.Size = new Size(300, 16);
			buyLink.TabIndex = 9;
			buyLink.TabStop = true;
			buyLink.Text = StringTable.CachedString146();
			buyLink.LinkClicked += buyLink_LinkClicked;
			companyCheck.Location = new Point(117, 247);
			companyCheck.Margin = new Padding(3, 4, 3, 4);
			companyCheck.Name = StringTable.CachedString147();
			companyCheck.Properties.Caption = StringTable.CachedString148();
			companyCheck.Size = new Size(405, 20);
			companyCheck.TabIndex = 19;
			companyCheck.CheckedChanged += companyCheck_CheckedChanged;
			companyLabel.Location = new Point(21, 316);
			companyLabel.Margin = new Padding(3, 4, 3, 4);
			companyLabel.Name = StringTable.CachedString149();
			companyLabel.Size = new Size(70, 16);
			companyLabel.TabIndex = 18;
			companyLabel.Text = StringTable.CachedString150();
			companyEdit.Location = new Point(119, 313);
			companyEdit.Margin = new Padding(3, 4, 3, 4);
			companyEdit.Name = StringTable.CachedString151();
			companyEdit.Size = new Size(402, 22);
			companyEdit.TabIndex = 17;
			userLabel.Location = new Point(21, 284);
			userLabel.Margin = new Padding(3, 4, 3, 4);
			userLabel.Name = StringTable.CachedString152();
			userLabel.Size = new Size(64, 16);
			userLabel.TabIndex = 16;
			userLabel.Text = StringTable.CachedString153();
			userEdit.Location = new Point(119, 281);
			userEdit.Margin = new Padding(3, 4, 3, 4);
			userEdit.Name = StringTable.CachedString154();
			userEdit.Properties.ReadOnly = true;
			userEdit.Size = new Size(402, 22);
			userEdit.TabIndex = 15;
			progressBar.EditValue = 0;
			progressBar.Location = new Point(119, 350);
			progressBar.Margin = new Padding(3, 4, 3, 4);
			progressBar.Name = StringTable.CachedString155();
			progressBar.Size = new Size(402, 22);
			progressBar.TabIndex = 14;
			progressBar.Visible = false;
			registrationGroup.Controls.Add(infoLink);
			registrationGroup.Controls.Add(proxyButton);
			registrationGroup.Controls.Add(statusLabel);
			registrationGroup.Controls.Add(iconLabel);
			registrationGroup.Controls.Add(companyCheck);
			registrationGroup.Controls.Add(companyLabel);
			registrationGroup.Controls.Add(buyLink);
			registrationGroup.Controls.Add(companyEdit);
			registrationGroup.Controls.Add(serialKeyEdit);
			registrationGroup.Controls.Add(userLabel);
			registrationGroup.Controls.Add(enterButton);
			registrationGroup.Controls.Add(userEdit);
			registrationGroup.Controls.Add(serialKeyLabel);
			registrationGroup.Controls.Add(progressBar);
			registrationGroup.Controls.Add(releaseButton);
			registrationGroup.Location = new Point(14, 15);
			registrationGroup.Margin = new Padding(3, 4, 3, 4);
			registrationGroup.Name = StringTable.CachedString156();
			registrationGroup.Size = new Size(540, 386);
			registrationGroup.TabIndex = 42;
			registrationGroup.Text = StringTable.CachedString157();
			infoLink.Location = new Point(100, 116);
			infoLink.Name = StringTable.CachedString158();
			infoLink.Size = new Size(330, 22);
			infoLink.TabIndex = 22;
			infoLink.TabStop = true;
			infoLink.Text = StringTable.CachedString159();
			proxyButton.Location = new Point(197, 210);
			proxyButton.Margin = new Padding(3, 4, 3, 4);
			proxyButton.Name = StringTable.CachedString160();
			proxyButton.Size = new Size(157, 28);
			proxyButton.TabIndex = 21;
			proxyButton.Text = StringTable.CachedString161();
			proxyButton.Click += proxyButton_Click;
			statusLabel.Appearance.Options.UseTextOptions = true;
			statusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			statusLabel.Location = new Point(106, 34);
			statusLabel.Margin = new Padding(3, 4, 3, 4);
			statusLabel.Name = StringTable.CachedString162();
			statusLabel.Size = new Size(412, 71);
			statusLabel.TabIndex = 20;
			base.AutoScaleDimensions = new SizeF(7f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(554, 450);
			base.Controls.Add(registrationGroup);
			base.Controls.Add(closeButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.IconOptions.Icon = (Icon)componentResourceManager.GetObject(StringTable.CachedString163());
			base.Margin = new Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.CachedString164();
			base.StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.CachedString164();
			Load += RegistrationForm_Load;
			serialKeyEdit.Properties.EndInit();
			companyCheck.Properties.EndInit();
			companyEdit.Properties.EndInit();
			userEdit.Properties.EndInit();
			progressBar.Properties.EndInit();
			((ISupportInitialize)registrationGroup).EndInit();
			registrationGroup.ResumeLayout(false);
			registrationGroup.PerformLayout();
			ResumeLayout(false);
		}
	}
}
