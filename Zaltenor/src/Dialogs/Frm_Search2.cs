/*
 * Holds WinForms and DevExpress helpers for a mail tool: grid status menus, backstage panels, a
 * zoom slider, string encryption, an embedded browser dialog, a list-size cap, and background jobs
 * that open or export mail. The open jobs share one pattern. Each `Run` starts a stopwatch,
 * reports 0% on the `BackgroundWorker`, and sends each path either to `HandleMailsST` (when it
 * parses as a `MailContainerPath`) or to `incomingFile`. `OpenFolder` hands plain directories to
 * `DirectoryScanner`, which finds mail files on a pool thread and feeds them back to the caller's
 * thread through a locked queue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Activation;
using App.Resources;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Dialogs;
using Zaltenor.Forms;
using Zaltenor.MV;
using Zaltenor.MV.Jobs;
using Zaltenor.MV.Mail;
using Zaltenor.Toys;
using Localizer = Zaltenor.MV.Localizer;


namespace Dialogs {
	/// <summary>
	/// Context menu that shows and sets a 0/1/2 status on the selected `MailListEntry` rows of a
	/// grid view, with one check-style item per status value.
	/// </summary>
	class ColumnPopupMenu : PopupMenu {
		private DevExpress.XtraGrid.Views.Grid.GridView view;

		private DevExpress.XtraBars.BarButtonItem firstStatusItem;

		private DevExpress.XtraBars.BarButtonItem secondStatusItem;

		private DevExpress.XtraBars.BarButtonItem thirdStatusItem;

		public ColumnPopupMenu(BarManager barManager, DevExpress.XtraGrid.Views.Grid.GridView gridView, Image firstGlyph, Image thirdGlyph)
			: base(barManager) {
			view = gridView;
			firstStatusItem = new BarButtonItem(barManager, StringTable.CachedString135());
			firstStatusItem.Glyph = firstGlyph;
			secondStatusItem = new BarButtonItem(barManager, StringTable.CachedString149());
			thirdStatusItem = new BarButtonItem(barManager, StringTable.CachedString114());
			thirdStatusItem.Glyph = thirdGlyph;
			ItemLinks.AddRange(new BarItem[3] { firstStatusItem, secondStatusItem, thirdStatusItem });
			firstStatusItem.ItemClick += OnFirstStatusClick;
			secondStatusItem.ItemClick += OnSecondStatusClick;
			thirdStatusItem.ItemClick += OnThirdStatusClick;
			// Check style lets `OnBeforePopup` mark the status shared by the selection by setting
			// `Down`.
			firstStatusItem.ButtonStyle = BarButtonStyle.Check;
			secondStatusItem.ButtonStyle = BarButtonStyle.Check;
			thirdStatusItem.ButtonStyle = BarButtonStyle.Check;
		}

		/// <summary>
		/// Finds the status common to all selected data rows. It stays -1 when nothing valid is
		/// selected or when two rows differ, and then no item is checked. For example, statuses
		/// {1,1} check the second item, while {0,2} check none.
		/// </summary>
		protected override void OnBeforePopup(CancelEventArgs e) {
			base.OnBeforePopup(e);
			int status = -1;
			int[] selectedRows = view.GetSelectedRows();
			foreach (int rowHandle in selectedRows) {
				// Negative handles are group rows, which carry no entry.
				if (rowHandle >= 0) {
					MailListEntry entry = view.GetRow(rowHandle) as MailListEntry;
					if (status == -1) {
						status = entry.GetStatus();
					}
					if (status != entry.GetStatus()) {
						status = -1;
						break;
					}
				}
			}
			firstStatusItem.Down = status == 0;
			secondStatusItem.Down = status == 1;
			thirdStatusItem.Down = status == 2;
		}

		/// <summary>
		/// Applies the status to every selected data row. It then forces a relayout so the grid
		/// redraws the changed values, and scrolls the focused row back into view.
		/// </summary>
		private void SetSelectedStatus(int status) {
			int[] selectedRows = view.GetSelectedRows();
			foreach (int rowHandle in selectedRows) {
				if (rowHandle >= 0) {
					((MailListEntry)view.GetRow(rowHandle)).SetStatus(status);
				}
			}
			view.LayoutChanged();
			view.MakeRowVisible(view.FocusedRowHandle);
		}

		private void OnThirdStatusClick(object sender, ItemClickEventArgs e) {
			SetSelectedStatus(2);
		}

		private void OnSecondStatusClick(object sender, ItemClickEventArgs e) {
			SetSelectedStatus(1);
		}

		private void OnFirstStatusClick(object sender, ItemClickEventArgs e) {
			SetSelectedStatus(0);
		}
	}
}
namespace App.MailTools {
	/// <summary>
	/// Backstage page control whose background follows its host client control instead of its own
	/// `BackColor`.
	/// </summary>
	internal class BackstagePanel : ThemeAwareControl {
		private System.ComponentModel.IContainer components;

		public override Color BackColor {
			get {
				// Any value given to the setter is stored in the base but never returned here.
				return GetParentBackColor();
			}
			set {
				base.BackColor = value;
			}
		}

		public BackstagePanel() {
			InitializeComponent();
		}

		/// <summary>
		/// Returns `Transparent` when the panel is not hosted directly in a
		/// `BackstageViewClientControl`.
		/// </summary>
		private Color GetParentBackColor() {
			DevExpress.XtraBars.Ribbon.BackstageViewClientControl backstageViewClientControl = base.Parent as DevExpress.XtraBars.Ribbon.BackstageViewClientControl;
			if (backstageViewClientControl == null) {
				return Color.Transparent;
			}
			return backstageViewClientControl.GetBackgroundColor();
		}

		/// <summary>
		/// The backstage view is expected two levels up: panel → client control → view. Otherwise
		/// this returns null.
		/// </summary>
		public DevExpress.XtraBars.Ribbon.BackstageViewControl BackstageView {
			get {
				if (base.Parent == null) {
					return null;
				}
				return base.Parent.Parent as DevExpress.XtraBars.Ribbon.BackstageViewControl;
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// The backstage image is drawn only when the panel sits inside a backstage view.
			if (BackstageView != null) {
				DevExpress.XtraBars.Ribbon.Drawing.BackstageViewPainter.DrawBackstageViewImage(e, this, BackstageView);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			SuspendLayout();
			base.ForeColor = Color.Transparent;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Name = StringTable.BackstagePanelName();
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Joins the zoom controller to the bar manager's active editor and to the content shown by the
	/// page loader.
	/// </summary>
	internal class ZoomHostAdapter : ZoomHostBase {
		private BarManager barManager;

		private NavGroupPageLoader pageLoader;

		internal ZoomHostAdapter(BarManager manager, NavGroupPageLoader loader) {
			barManager = manager;
			pageLoader = loader;
		}

		DevExpress.XtraEditors.ZoomTrackBarControl ZoomHostBase.GetActiveZoomBar() {
			// Returns null when there is no manager, no active editor, or the active editor is not
			// a zoom track bar.
			return (barManager?.ActiveEditor) as DevExpress.XtraEditors.ZoomTrackBarControl;
		}

		void ZoomHostBase.SetZoomFactor(double factor) {
			// The factor is a fraction, so 1.5 means 150%.
			pageLoader.CurrentContent().SetZoomFactor(factor);
		}
	}
}
namespace Dialogs {
	/// <summary>
	/// Maps a zoom track bar onto zoom percentages. Slider values up to 10 mean value×10 percent.
	/// Values above 10 index into `zoomSteps`, offset by 10.
	/// </summary>
	internal class ZoomMenuController {
		private DevExpress.XtraEditors.ZoomTrackBarControl zoomTrackBar;

		private int zoomPercent;

		private BarEditItem zoomItem;

		private ZoomHostBase zoomHost;

		/// <summary>
		/// Index 0 (100%) is slider value 10, so both ranges agree at 100%. The last step, 500%, is
		/// slider value 20.
		/// </summary>
		private List<int> zoomSteps = new List<int> { 
			100, 115, 130, 150, 200, 250, 300, 350, 400, 450,
			500
		};

		public ZoomMenuController(ZoomHostBase host, BarEditItem item) {
			zoomHost = host;
			zoomItem = item;
			zoomItem.HiddenEditor += new ItemClickEventHandler(OnHiddenEditor);
			zoomItem.ShownEditor += new ItemClickEventHandler(OnShownEditor);
		}

		private DevExpress.XtraEditors.ZoomTrackBarControl GetTrackBar() {
			return zoomTrackBar;
		}

		public int GetZoomPercent() {
			return zoomPercent;
		}

		/// <summary>
		/// Updates the caption, the slider position and the host zoom in turn. A percent found in
		/// `zoomSteps` maps to 10+index, so 150 gives 13. Any other percent maps to percent/10 with
		/// integer division, so 75 gives 7.
		/// </summary>
		public void SetZoomPercent(int percent) {
			zoomPercent = percent;
			zoomItem.Caption = string.Format(StringTable.ZoomCaptionFormat(), GetZoomPercent());
			int stepIndex = zoomSteps.IndexOf(GetZoomPercent());
			if (stepIndex == -1) {
				zoomItem.EditValue = GetZoomPercent() / 10;
			}
			else {
				zoomItem.EditValue = 10 + stepIndex;
			}
			zoomHost.SetZoomFactor((double)GetZoomPercent() / 100.0);
		}

		public void SetCaption(string caption) {
			zoomItem.Caption = caption;
		}

		/// <summary>
		/// The track bar only exists while the bar editor is shown. This handler subscribes to it
		/// and applies its current value at once.
		/// </summary>
		private void OnShownEditor(object sender, ItemClickEventArgs e) {
			zoomTrackBar = zoomHost.GetActiveZoomBar();
			if (GetTrackBar() != null) {
				((DevExpress.XtraEditors.TrackBarControl)GetTrackBar()).ValueChanged += new System.EventHandler(OnTrackBarValueChanged);
				OnTrackBarValueChanged(GetTrackBar(), System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Unsubscribes before dropping the reference, so a hidden editor no longer drives the
		/// zoom.
		/// </summary>
		private void OnHiddenEditor(object sender, ItemClickEventArgs e) {
			if (GetTrackBar() != null) {
				((DevExpress.XtraEditors.TrackBarControl)GetTrackBar()).ValueChanged -= new System.EventHandler(OnTrackBarValueChanged);
			}
			zoomTrackBar = null;
		}

		/// <summary>
		/// Turns slider value into percent: 7 gives 70, 10 gives 100, and 13 gives `zoomSteps[3]`,
		/// which is 150.
		/// </summary>
		private void OnTrackBarValueChanged(object sender, System.EventArgs e) {
			int percent = ((DevExpress.XtraEditors.TrackBarControl)GetTrackBar()).Value * 10;
			if (((DevExpress.XtraEditors.TrackBarControl)GetTrackBar()).Value > 10) {
				percent = zoomSteps[((DevExpress.XtraEditors.TrackBarControl)GetTrackBar()).Value - 10];
			}
			SetZoomPercent(percent);
		}
	}

	/// <summary>
	/// AES-CBC helpers with a PBKDF2 key (`Rfc2898DeriveBytes`). When the caller passes no salt or
	/// IV, the defaults from the string table are used.
	/// </summary>
	internal static class AesCrypto {
		private static byte[] defaultSalt;

		private static byte[] defaultIv;

		static AesCrypto() {
			defaultSalt = System.Text.Encoding.UTF8.GetBytes(StringTable.DefaultSalt());
			defaultIv = System.Text.Encoding.UTF8.GetBytes(StringTable.DefaultIv());
		}

		/// <summary>
		/// Ciphertext is returned as Base64 text. `DecryptFromBase64` is the counterpart.
		/// </summary>
		public static string EncryptToBase64(string plainText, string password, string salt = null, string iv = null) {
			return Convert.ToBase64String(EncryptStringToBytes(plainText, password, salt, iv));
		}

		public static byte[] EncryptStringToBytes(string plainText, string password, string salt = null, string iv = null) {
			return EncryptBytes(System.Text.Encoding.UTF8.GetBytes(plainText), password, salt, iv);
		}

		public static byte[] EncryptBytes(byte[] data, string password, string salt = null, string iv = null) {
			int keySize = 256;
			byte[] ivBytes = (string.IsNullOrEmpty(iv) ? defaultIv : System.Text.Encoding.UTF8.GetBytes(iv));
			byte[] saltBytes = (string.IsNullOrEmpty(salt) ? defaultSalt : System.Text.Encoding.UTF8.GetBytes(salt));
			// 256 / 8 = 32 bytes, an AES-256 key derived from the password and salt.
			byte[] keyBytes = new System.Security.Cryptography.Rfc2898DeriveBytes(password, saltBytes).GetBytes(keySize / 8);
			using (System.Security.Cryptography.RijndaelManaged rijndaelManaged = new System.Security.Cryptography.RijndaelManaged()) {
				rijndaelManaged.Mode = System.Security.Cryptography.CipherMode.CBC;
				using (System.Security.Cryptography.ICryptoTransform transform = rijndaelManaged.CreateEncryptor(keyBytes, ivBytes))
				using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
				using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, transform, System.Security.Cryptography.CryptoStreamMode.Write)) {
					cryptoStream.Write(data, 0, data.Length);
					// Writes the final padded block before the buffer is read.
					cryptoStream.FlushFinalBlock();
					return memoryStream.ToArray();
				}
			}
		}

		public static string DecryptFromBase64(string cipherText, string password, string salt = null, string iv = null) {
			// Spaces are turned back into '+' before Base64 decoding, and trailing NUL characters
			// are cut from the plaintext.
			return DecryptBytesToString(Convert.FromBase64String(cipherText.Replace(' ', '+')), password, salt, iv).TrimEnd('\0');
		}

		public static string DecryptBytesToString(byte[] data, string password, string salt = null, string iv = null) {
			int keySize = 256;
			byte[] ivBytes = (string.IsNullOrEmpty(iv) ? defaultIv : System.Text.Encoding.UTF8.GetBytes(iv));
			byte[] saltBytes = (string.IsNullOrEmpty(salt) ? defaultSalt : System.Text.Encoding.UTF8.GetBytes(salt));
			byte[] keyBytes = new System.Security.Cryptography.Rfc2898DeriveBytes(password, saltBytes).GetBytes(keySize / 8);
			// The plaintext is never longer than the ciphertext, so a buffer of the input's length
			// is enough.
			byte[] buffer = new byte[data.Length];
			using (System.Security.Cryptography.RijndaelManaged rijndaelManaged = new System.Security.Cryptography.RijndaelManaged()) {
				rijndaelManaged.Mode = System.Security.Cryptography.CipherMode.CBC;
				using (System.Security.Cryptography.ICryptoTransform transform = rijndaelManaged.CreateDecryptor(keyBytes, ivBytes))
				using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
				using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(stream, transform, System.Security.Cryptography.CryptoStreamMode.Read)) {
					// The result is decoded from exactly the bytes this single `Read` returned.
					int count = cryptoStream.Read(buffer, 0, buffer.Length);
					return System.Text.Encoding.UTF8.GetString(buffer, 0, count);
				}
			}
		}
	}

	/// <summary>
	/// Maximized dialog that loads a page into a `WebBrowser`. It shows a status label until the
	/// page is ready and a timeout text if loading takes 30 seconds.
	/// </summary>
	internal class BrowserForm : Form {
		/// <summary>
		/// Set by a Backspace key press so that the next navigation is cancelled.
		/// </summary>
		private bool suppressNavigation;

		private int primaryValue;

		private int secondaryValue;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.WebBrowser webBrowser;

		private System.Windows.Forms.Label statusLabel;

		private System.Windows.Forms.Timer loadTimer;

		private string urlFormat = StringTable.BrowserUrlFormat();

		/// <summary>
		/// The first completed document triggers a button action. Only a later completion reveals
		/// the browser.
		/// </summary>
		private bool firstLoad = true;

		public BrowserForm() {
			primaryValue = 1;
			secondaryValue = 1;
			InitializeComponent();
		}

		/// <summary>
		/// Starts with the browser hidden and docked full size behind the status label.
		/// </summary>
		public BrowserForm(int primary, int secondary) {
			primaryValue = primary;
			secondaryValue = secondary;
			InitializeComponent();
			webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			webBrowser.Visible = false;
			statusLabel.Visible = true;
		}

		private void OnFormLoad(object sender, System.EventArgs e) {
			webBrowser.Visible = false;
			webBrowser.ScriptErrorsSuppressed = true;
			webBrowser.IsWebBrowserContextMenuEnabled = false;
			string page = StringTable.CachedString46();
			int value = 1;
			value = primaryValue;
			// `secondaryValue` decides both the page and the number put into the URL. For example,
			// (3,7) uses the extended page with 7, and (0,2) uses the standard page with 0, which
			// is then raised to 1.
			if (secondaryValue >= 5) {
				page = StringTable.BrowserExtendedPage();
				value = secondaryValue;
			}
			else {
				page = StringTable.BrowserStandardPage();
				value = primaryValue;
			}
			if (value < 1) {
				value = 1;
			}
			// The timer starts before navigation, so a page that never finishes still gets the
			// timeout text.
			loadTimer.Start();
			string url = string.Format(urlFormat, page, value);
			webBrowser.Navigate(url);
		}

		private void OnDocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) {
			// On the first load it looks up the element by id and invokes an action on it. The
			// null-conditional calls skip this when the document or element is missing.
			if (firstLoad) {
				firstLoad = false;
				((System.Windows.Forms.WebBrowser)sender).Document?.GetElementById(StringTable.BrowserButtonId())?.InvokeMember(StringTable.BrowserButtonAction());
			}
			else {
				// A later completion ends the wait: the timer stops and the browser takes the
				// label's place.
				loadTimer.Stop();
				statusLabel.Visible = false;
				webBrowser.Visible = true;
			}
		}

		/// <summary>
		/// Any key other than Backspace clears the flag, so only a navigation right after Backspace
		/// is blocked.
		/// </summary>
		private void OnBrowserPreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e) {
			if (e.KeyCode == System.Windows.Forms.Keys.Back) {
				suppressNavigation = true;
			}
			else {
				suppressNavigation = false;
			}
		}

		/// <summary>
		/// Cancels one navigation and resets the flag, so later navigations go through.
		/// </summary>
		private void OnBrowserNavigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e) {
			if (suppressNavigation) {
				e.Cancel = true;
				suppressNavigation = false;
			}
		}

		private void OnLoadTimerTick(object sender, System.EventArgs e) {
			statusLabel.Text = StringTable.BrowserTimeoutText();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BrowserForm));
			webBrowser = new System.Windows.Forms.WebBrowser();
			statusLabel = new System.Windows.Forms.Label();
			loadTimer = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			webBrowser.Location = new System.Drawing.Point(0, 0);
			webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			webBrowser.Name = StringTable.BrowserControlName();
			webBrowser.Size = new System.Drawing.Size(284, 37);
			webBrowser.TabIndex = 0;
			webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
			webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(OnBrowserNavigating);
			webBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(OnBrowserPreviewKeyDown);
			statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			statusLabel.Font = new System.Drawing.Font(StringTable.StatusLabelFontName(), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			statusLabel.Location = new System.Drawing.Point(0, 0);
			statusLabel.Name = StringTable.StatusLabelName();
			statusLabel.Size = new System.Drawing.Size(434, 691);
			statusLabel.TabIndex = 1;
			statusLabel.Text = StringTable.StatusLabelText();
			statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			loadTimer.Interval = 30000;
			loadTimer.Tick += new System.EventHandler(OnLoadTimerTick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(434, 691);
			base.Controls.Add(statusLabel);
			base.Controls.Add(webBrowser);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringTable.BrowserFormIconKey());
			base.Name = StringTable.BrowserFormName();
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Text = StringTable.BrowserFormTitle();
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			base.Load += new System.EventHandler(OnFormLoad);
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Caps lists at `MaxItems` entries, keeping the first 50 and dropping the rest.
	/// </summary>
	internal class ListLimiter {
		public const int MaxItems = 50;

		public static void TrimToLimit<T>(ref System.Collections.Generic.List<T> items) {
			if (items.Count > 50) {
				items.RemoveRange(50, items.Count - 50);
			}
		}

		/// <summary>
		/// Trims only when the license level is non-zero and the list is longer than 50, and warns
		/// the user first. At level 0 the list is left untouched.
		/// </summary>
		public static void TrimWithWarning<T>(ref System.Collections.Generic.List<T> items) {
			if (LicenseService.GetLicenseLevel() != 0 && items.Count > 50) {
				NotifyBox.ShowWarning(Localizer.Action_ExportMails_Only50);
				TrimToLimit(ref items);
			}
		}
	}
}
namespace App.MailTools {
	/// <summary>
	/// Background job that exports the given mail headers with an export profile and passes
	/// progress and cancellation between the worker and the `ExportManager`.
	/// </summary>
	internal class ExportJob : Zaltenor.MV.Jobs.IJob {
		private List<Zaltenor.Mail.MailHeader> headers;

		private Zaltenor.Export.ExportProfile profile;

		private System.ComponentModel.BackgroundWorker worker;

		private Zaltenor.Export.ExportManager exportManager;

		public System.Action onCompleted;

		public ExportJob(Zaltenor.Export.ExportProfile exportProfile, List<Zaltenor.Mail.MailHeader> mailHeaders) {
			headers = mailHeaders;
			profile = exportProfile;
		}

		/// <summary>
		/// Does nothing until `Run` has created the manager.
		/// </summary>
		public void Stop() {
			if (exportManager != null) {
				exportManager.StopExport(this, new System.EventArgs());
			}
		}

		public bool Run(System.ComponentModel.BackgroundWorker bgw) {
			bool result = false;
			worker = bgw;
			// The manager is created once and reused by later runs. Its progress handler is
			// attached only then, so it is not subscribed twice.
			if (exportManager == null) {
				exportManager = new Zaltenor.Export.ExportManager(Zaltenor.MV.AppContext.DateFormat, Zaltenor.MV.AppContext.ExportTimeout, Zaltenor.MV.AppContext.ExportThreadsCount);
				exportManager.ExportProgress += new System.EventHandler<ProgressStatusEventArgs>(OnExportProgress);
			}
			try {
				System.Collections.Generic.ICollection<Zaltenor.Mail.IMailItem> mailCollectionFromHeaders = Zaltenor.Mail.Helper.GetMailCollectionFromHeaders(headers);
				exportManager.DoExport(mailCollectionFromHeaders, profile);
				// Reaching this line means `DoExport` returned without throwing, which is the only
				// way `Run` reports success.
				result = true;
				Zaltenor.Toys.Context.ReleaseAllReferences();
			}
			catch (CancelException) {
				result = false;
			}
			catch (Exception ex) {
				Tracer.TraceException(ex, true, ErrorLevel.Error);
				result = false;
			}
			finally {
				// The completion callback fires on success, cancellation and error alike.
				onCompleted?.Invoke();
			}
			worker = null;
			return result;
		}

		/// <summary>
		/// Progress reaches the UI only through the worker, and only while `Run` is active.
		/// </summary>
		private void OnExportProgress(object sender, ProgressStatusEventArgs e) {
			if (worker != null) {
				// A pending cancel stops the export and marks the event cancelled instead of
				// reporting progress.
				if (worker.CancellationPending) {
					if (exportManager != null) {
						exportManager.StopExport(this, new System.EventArgs());
						e.Canceled = true;
					}
				}
				else {
					worker.ReportProgress(e.Status.Percent, e);
				}
			}
		}
	}
}
namespace App.Explorer {
	/// <summary>
	/// Opens a fixed list of paths. Container paths are read non-recursively and every other path
	/// is treated as a single file.
	/// </summary>
	internal class PathListOpenJob : OpenFolder {
		private System.Collections.Generic.ICollection<string> paths;

		public PathListOpenJob(System.Collections.Generic.ICollection<string> pathList)
			: base(null, recursively: false) {
			paths = pathList;
		}

		public override void Stop() {
		}

		public override bool Run(System.ComponentModel.BackgroundWorker bgw) {
			bool result = true;
			stopWatch = System.Diagnostics.Stopwatch.StartNew();
			bgWorker = bgw;
			begin = System.DateTime.Now;
			bgWorker.ReportProgress(0, Localizer.Action_EnumFiles_Name);
			Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW file = default(Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW);
			// `dwReserved0` carries the total path count to `incomingFile`, in the same way
			// `DirectoryScanner` passes its file count.
			file.dwReserved0 = paths.Count;
			foreach (string item in paths) {
				if (Zaltenor.Toys.MailContainerPath.TryParse(item, out Zaltenor.Toys.MailContainerPath path)) {
					path.Recursively = false;
					HandleMailsST(path);
				}
				else {
					incomingFile(item, file);
				}
			}
			bgWorker.ReportProgress(100, StringTable.CachedString46());
			return result;
		}
	}

	/// <summary>
	/// Opens mail links grouped by container through `CollectList`, so each container is visited
	/// once for its listed entries.
	/// </summary>
	internal class MailLinkOpenJob : OpenFolder {
		private System.Collections.Generic.ICollection<Zaltenor.Mail.MailLink> links;

		private Zaltenor.Mail.Classes.CollectPath currentPath;

		public MailLinkOpenJob(System.Collections.Generic.ICollection<Zaltenor.Mail.MailLink> mailLinks, bool recursively = true)
			: base(null, recursively) {
			links = mailLinks;
		}

		public override void Stop() {
		}

		public override bool Run(System.ComponentModel.BackgroundWorker bgw) {
			bool result = true;
			stopWatch = System.Diagnostics.Stopwatch.StartNew();
			bgWorker = bgw;
			begin = System.DateTime.Now;
			bgWorker.ReportProgress(0, Localizer.Action_EnumFiles_Name);
			Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW file = default(Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW);
			file.dwReserved0 = links.Count;
			Zaltenor.Mail.Classes.CollectList collectList = new Zaltenor.Mail.Classes.CollectList();
			foreach (Zaltenor.Mail.MailLink link in links) {
				collectList.Add(link);
			}
			foreach (Zaltenor.Mail.Classes.CollectPath collectPath in collectList) {
				if (Zaltenor.Toys.MailContainerPath.TryParse(collectPath.Path, out Zaltenor.Toys.MailContainerPath path)) {
					// `currentPath` is set only while `HandleMailsST` runs, so that
					// `EnumerateReader` knows which entries to read.
					currentPath = collectPath;
					HandleMailsST(path);
					currentPath = null;
				}
				else {
					incomingFile(collectPath.Path, file);
				}
			}
			bgWorker.ReportProgress(100, StringTable.CachedString46());
			return result;
		}

		protected override bool ProcessContainers => true;

		/// <summary>
		/// When a container is not marked `LoadAll`, only the listed entries are read and each
		/// header is passed on. It stops early if the worker is cancelled. Otherwise the base
		/// enumeration runs.
		/// </summary>
		internal override void EnumerateReader(Zaltenor.MailDex.Lib.Readers.IReader reader, MailHeaderHandler handler, bool recursive, string folderPath = "", bool notify = true) {
			if (currentPath != null && !currentPath.LoadAll) {
				foreach (string entry in currentPath.Entries) {
					Zaltenor.Mail.IMailItem mailItem = null;
					mailItem = new MessageMailItem(reader.ReadMessage(entry), reader.FilePath);
					if (mailItem != null) {
						Zaltenor.Mail.MailHeader header = mailItem.Header;
						handler(header, true);
					}
					if (bgWorker != null && bgWorker.CancellationPending) {
						break;
					}
				}
			}
			else {
				base.EnumerateReader(reader, handler, recursive, StringTable.CachedString46());
			}
		}
	}
}
namespace Zaltenor.MV.Jobs {
	/// <summary>
	/// Opens one path. A container path goes to `HandleMailsST`, an existing directory is scanned
	/// for mail files, and an existing Exchange store or PST file is opened at a fixed folder.
	/// </summary>
	public class OpenFolder : OpenFolderBase {
		private string folderPath;

		public OpenFolder(string path, bool recursively) {
			folderPath = path;
			recursively_ = recursively;
			OpenAttachment = false;
		}

		public override bool Run(System.ComponentModel.BackgroundWorker bgw) {
			bool result = true;
			stopWatch = System.Diagnostics.Stopwatch.StartNew();
			bgWorker = bgw;
			begin = System.DateTime.Now;
			bgWorker.ReportProgress(0, Localizer.Action_EnumFiles_Name);
			if (Zaltenor.Toys.MailContainerPath.TryParse(folderPath, out Zaltenor.Toys.MailContainerPath path)) {
				path.Recursively = recursively_;
				HandleMailsST(path);
			}
			else if (System.IO.File.Exists(folderPath) || System.IO.Directory.Exists(folderPath)) {
				bool isDirectory = false;
				try {
					System.IO.FileAttributes fileAttributes = System.IO.File.GetAttributes(folderPath);
					if ((fileAttributes & System.IO.FileAttributes.Directory) != 0) {
						// `FirstFile` is handled ahead of the directory scan, except when opening
						// an attachment or a request from another app.
						if (!string.IsNullOrEmpty(FirstFile) && !OpenAttachment && !OpenFromAnotherApp) {
							incomingFileImpl(FirstFile, default(Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW));
						}
						isDirectory = true;
						folderScanner = new DirectoryScanner();
						// For a request from another app the scanner is created but no scan runs.
						if (!OpenFromAnotherApp) {
							folderScanner.ScanFolder(folderPath, incomingFile, recursively_, ProcessContainers);
						}
						bgWorker.ReportProgress(100, StringTable.CachedString46());
					}
				}
				catch (System.Exception ex) {
					Zaltenor.Toys.Tracer.TraceException(ex, StringTable.OpenFolderErrorCaption(), true, Zaltenor.Toys.ErrorLevel.Error);
					result = false;
				}
				// Only files, not directories, are checked by extension for the two store formats.
				if (!isDirectory && (Zaltenor.Mail.Helper.GetFileTypeByExtension(folderPath) == Zaltenor.Mail.MailFileFormat.ExchangeStore || Zaltenor.Mail.Helper.GetFileTypeByExtension(folderPath) == Zaltenor.Mail.MailFileFormat.PstOutlook13)) {
					HandleMailsST(new Zaltenor.Toys.MailContainerPath(folderPath, StringTable.ExchangeStoreFolder(), recursively_));
				}
			}
			// Headers collected before a cancel are discarded.
			if (bgWorker.CancellationPending) {
				pendingHeaders.Clear();
			}
			bgWorker = null;
			return result;
		}
	}
}
namespace Dialogs {
	/// <summary>
	/// Scans a directory on a thread-pool thread and queues every mail file it finds. `ScanFolder`
	/// runs on the calling thread and takes files off the queue, passing each to the handler.
	/// `syncLock` guards the queue, and a `Pulse` wakes the waiting consumer.
	/// </summary>
	internal class DirectoryScanner {
		public readonly object syncLock = new object();

		/// <summary>
		/// Cleared when a handler returns false, which ends both the producer and the consumer.
		/// </summary>
		public volatile bool scanning = true;

		private volatile bool recursive;

		private volatile bool processContainers;

		private int fileCount;

		private System.Collections.Generic.Queue<string> pendingFiles = new System.Collections.Generic.Queue<string>();

		/// <summary>
		/// Returning `scanning` lets `ScanDir` stop early once scanning is off. Subfolders are
		/// entered only when scanning is recursive.
		/// </summary>
		private bool OnDirectory(string path, Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW data) {
			if (scanning && recursive) {
				Zaltenor.Toys.DirHelper.ScanDir(path, OnFile, OnDirectory);
			}
			return scanning;
		}

		private bool OnFile(string path, Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW data) {
			// The short (8.3) name is tested when present, and otherwise the file name from the
			// path.
			if (Zaltenor.Mail.Helper.IsMailFile(string.IsNullOrEmpty(data.cAlternateFileName) ? System.IO.Path.GetFileName(path) : data.cAlternateFileName) && scanning) {
				lock (syncLock) {
					// `fileCount` is a running total, so the handler sees how many files have been
					// found so far, not a final count.
					System.Threading.Interlocked.Increment(ref fileCount);
					pendingFiles.Enqueue(path);
					System.Threading.Monitor.Pulse(syncLock);
				}
			}
			return scanning;
		}

		/// <summary>
		/// The handler is called on this thread in discovery order. A false return from it stops
		/// the scan.
		/// </summary>
		public void ScanFolder(string rootPath, Zaltenor.Toys.DirHelper.FileHandler handler, bool recursively, bool withContainers) {
			bool done = false;
			scanning = true;
			pendingFiles.Clear();
			fileCount = 0;
			recursive = recursively;
			processContainers = withContainers;
			System.Threading.ThreadPool.QueueUserWorkItem(delegate {
				Zaltenor.Toys.DirHelper.ScanDir(rootPath, OnFile, OnDirectory);
				// `done` tells the consumer loop that the producer has finished.
				done = true;
			});
			Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW file = default(Zaltenor.Toys.DirHelper.WIN32_FIND_DATAW);
			while (scanning && !done) {
				string text = null;
				lock (syncLock) {
					bool signaled;
					// Waits in 100 ms slices so that `done` and `scanning` are rechecked even
					// without a pulse.
					do {
						signaled = System.Threading.Monitor.Wait(syncLock, 100);
						if (!scanning) {
							return;
						}
					}
					while (!done && !signaled);
					// At most one file is taken per wake-up. Files left over when `done` is set
					// are drained after the loop.
					if (pendingFiles.Count > 0) {
						text = pendingFiles.Dequeue();
					}
				}
				if (text != null) {
					file.dwReserved0 = fileCount;
					if (!handler(text, file)) {
						scanning = false;
						return;
					}
				}
			}
			// Drains files that were queued but not yet handled when the producer finished.
			foreach (string item in pendingFiles) {
				file.dwReserved0 = fileCount;
				if (!handler(item, file)) {
					scanning = false;
					return;
				}
			}
			pendingFiles.Clear();
		}
	}
}
