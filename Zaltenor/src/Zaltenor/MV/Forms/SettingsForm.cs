/*
 * A modal settings dialog that copies values from AppContext.Settings into its controls and writes
 * them back when the user confirms. The constructor builds the controls and then calls _Retrieve,
 * which fills them, loads the language list and sets which controls are enabled. Apply and OK both
 * run _Apply, which saves every control, stores the language, calls
 * AppContext.SettingsChangedNotify and then shows a restart notice if _needRestart was set along
 * the way. Cancel has no handler, so it only closes the dialog, and anything saved by an earlier
 * Apply stays saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Zaltenor.Forms;
using Zaltenor.Toys;

namespace Zaltenor.MV.Forms
{
	public class SettingsForm : BaseForm
	{

		#region Declarations

		/// <summary>
		/// Created on the first Show and kept for the session, so the same control state is what
		/// the dialog shows the next time it opens.
		/// </summary>
		private static SettingsForm _form;
		/// <summary>
		/// Written only in _Apply and read at its end by _ApplyOnlyAfterRestart. The tree-view
		/// comparison replaces the earlier value and the font change can only set it.
		/// </summary>
		private Boolean _needRestart;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.FontEdit fontEdit1;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.TrackBarControl trackBarControl2;
		private DevExpress.XtraEditors.CheckEdit checkEdit2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEdit3;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ComboBoxEdit cbeDateFormat;
		private DevExpress.XtraEditors.LabelControl lcDateFormat;
		private DevExpress.XtraEditors.LabelControl lcTimeFormat;
		private DevExpress.XtraEditors.ComboBoxEdit cbeTimeFormat;
		private DevExpress.XtraEditors.CheckEdit ceAddSignature;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl laExportTimeout;
		/// <summary>
		/// The range of 1 to 9999 and the start value of 900 come from InitializeComponent, and
		/// _Retrieve replaces the value when it runs.
		/// </summary>
		private NumericUpDown nudExportTimeout;
		private GroupBox gbExportSpeed;
		private RadioButton rbExportSpeedHigh;
		private RadioButton rbExportSpeedMedium;
		private RadioButton rbExportSpeedLow;

		#endregion

		#region Constructors

		public SettingsForm()
		{
			InitializeComponent();
			// When DesignMode is true, settings are not read and the controls keep their
			// InitializeComponent values.
			if (!DesignMode)
			{
				_Retrieve();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// One instance is reused for the whole session. _Retrieve runs only in the constructor, so
		/// reopening the dialog shows the controls as they were left, not the stored settings.
		/// </summary>
		public static DialogResult Show()
		{
			if (_form == null)
			{
				_form = new SettingsForm();
			}
			// Modal over the main form. OK returns DialogResult.OK, while the Cancel button or
			// closing the window returns another result.
			return _form.ShowDialog(Toys.Context.MainForm);
		}
		protected override void _UpdateLocalization()
		{
			Text = Localizer.Form_Settings_Caption;
			labelControl2.Text = Localizer.Form_Settings_Title;
			labelControl5.Text = Localizer.Form_Settings_AppFont;
			labelControl3.Text = Localizer.Form_Settings_Language;
			lcDateFormat.Text = Localizer.Form_Settings_DateFormat;
			lcTimeFormat.Text = Localizer.Form_Settings_TimeFormat;
			laExportTimeout.Text = Localizer.Form_Settings_ExportTimeout;

			checkEdit2.Text = Localizer.Form_Settings_WaitBeforeShow;
			checkEdit1.Text = Localizer.Form_Settings_OpenPSTWithExplorerTree;
			checkEdit3.Text = Localizer.Form_Settings_LoadPSTAtStartup;
			ceAddSignature.Text = Localizer.Form_Settings_AddSignature;

			simpleButton2.Text = Zaltenor.Toys.Localizer.Ok;
			simpleButton3.Text = Zaltenor.Toys.Localizer.Apply;
			simpleButton1.Text = Zaltenor.Toys.Localizer.Cancel;

			gbExportSpeed.Text = Localizer.Form_Settings_ExportSpeed;
			rbExportSpeedLow.Text = Localizer.Form_Settings_ExportSpeedLow;
			rbExportSpeedMedium.Text = Localizer.Form_Settings_ExportSpeedMedium;
			rbExportSpeedHigh.Text = Localizer.Form_Settings_ExportSpeedHigh;

			// The delay label includes a localized unit, so it is rebuilt here.
			_UpdateValues();
		}
		private void _LoadAllLanguages()
		{
			List<String> xSourceList = LocalizerContext.GetSourceList();

			// Items are only ever added here, and this runs once per instance through _Retrieve,
			// so the list is never filled twice. A source file "English.xml" becomes an item named
			// "English".
			foreach (String xFile in xSourceList)
			{
				comboBoxEdit1.Properties.Items.Add(new LanguageItem(Path.GetFileNameWithoutExtension(xFile)));
			}

			for (int i = 0; i < comboBoxEdit1.Properties.Items.Count; i++)
			{
				LanguageItem xItem = (LanguageItem)comboBoxEdit1.Properties.Items[i];
				// Items are named by file name without extension. If none matches the saved
				// language, nothing is selected.
				if (xItem.FileName == AppContext.Settings.Language)
				{
					comboBoxEdit1.SelectedIndex = i;
					break;
				}
			}

		}
		private void _SaveLanguage()
		{
			// With no language selected, nothing is loaded or saved.
			if (comboBoxEdit1.SelectedIndex < 0) return;
			LanguageItem xItem = (LanguageItem)comboBoxEdit1.Properties.Items[comboBoxEdit1.SelectedIndex];

			// The language is stored only if it loads. With no selection, the setting stays as it
			// was.
			if (LocalizerContext.LoadLanguage(xItem.FileName))
			{
				AppContext.Settings.Language = xItem.FileName;
			}
		}
		private void _Retrieve()
		{
			// A timeout of 0 means the wait is off.
			checkEdit2.Checked = AppContext.Settings.WaitBeforeExploreTimeout > 0;
			// The raw timeout is written even when it is 0, because the check box and not the bar
			// marks the wait as off.
			trackBarControl2.Value = AppContext.Settings.WaitBeforeExploreTimeout;
			checkEdit1.Checked = AppContext.Settings.OpenPSTWithExplorerTree;
			checkEdit3.Checked = AppContext.Settings.LoadPSTAtStartUp;
			ceAddSignature.Checked = AppContext.Settings.AddSignature;

			// DateFormat holds the date and time patterns split at the first space, so it must
			// contain one. For example, "dd/MM/yyyy HH:mm" gives "dd/MM/yyyy" and "HH:mm", which
			// shows as "hh:mm".
			Int32 i = AppContext.Settings.DateFormat.IndexOf(' ');
			cbeDateFormat.Text = AppContext.Settings.DateFormat.Substring(0, i);
			String xTimeFormat = AppContext.Settings.DateFormat.Substring(i + 1,
			                                                              AppContext.Settings.DateFormat.Length - i - 1);
			// Only the exact time parts "tt" and "hh:mm tt" select the 12-hour entry; every other
			// time part shows as "hh:mm".
			if (xTimeFormat == @"tt" || xTimeFormat == @"hh:mm tt")
			{
				cbeTimeFormat.Text = @"hh:mm tt";
			}
			else
			{
				cbeTimeFormat.Text = @"hh:mm";
			}


			// If the current family is not in the font list, IndexOf gives -1 and that value is
			// assigned as it is.
			String xFont = AppearanceObject.DefaultFont.FontFamily.Name;
			Int32 xFontIndex = fontEdit1.Properties.Items.IndexOf(xFont);
			fontEdit1.SelectedIndex = xFontIndex;

			Int32 exportTimeout = AppContext.Settings.ExportTimeout;
			// Values below the control's minimum of 1 are raised to it before being shown.
			if (exportTimeout < this.nudExportTimeout.Minimum)
			{
				this.nudExportTimeout.Value = this.nudExportTimeout.Minimum;
			}
			else
			{
				this.nudExportTimeout.Value = exportTimeout;
			}

			// The saved number of export threads, matched against the three speed levels below.
			Int32 xxx = AppContext.Settings.ExportThreadsCount;
			// Only 1, 15 and 40 check a button. Any other count leaves all three unchecked, and
			// _Apply then saves 40.
			switch (xxx)
			{
				case 1:
					rbExportSpeedLow.Checked = true;
					break;
				case 1*15:
					rbExportSpeedMedium.Checked = true;
					break;
				case 1*40:
					rbExportSpeedHigh.Checked = true;
					break;				
			}


			// Runs last so that the enabled state and the delay label match the values just
			// loaded.
			_LoadAllLanguages();
			_UpdateEnabled();
			_UpdateValues();
		}

		private void _Apply()
		{
			// Unchecked saves 0. Checked saves the bar value, which the bar's range keeps between
			// 100 and 2000.
			if (!checkEdit2.Checked)
			{
				AppContext.Settings.WaitBeforeExploreTimeout = 0;
			}
			else
			{
				AppContext.Settings.WaitBeforeExploreTimeout = trackBarControl2.Value;
			}
			String xTimeFormat = String.Empty;
			// This inverts the mapping in _Retrieve: "hh:mm" is saved as "HH:mm", and anything
			// else is saved as "hh:mm tt".
			if (cbeTimeFormat.Text == @"hh:mm")
			{
				xTimeFormat = @"HH:mm";
			}
			else
			{
				xTimeFormat = @"hh:mm tt";
			}
			// For example, the date "MM/dd/yyyy" with the time "hh:mm" saves "MM/dd/yyyy HH:mm".
			// The single space is what lets _Retrieve split it again, and the value is also copied
			// into Toys.Context.
			AppContext.Settings.DateFormat = cbeDateFormat.Text + ' ' + xTimeFormat;
			Toys.Context.DateFormat = AppContext.Settings.DateFormat;

			// This compares against the old setting before it is overwritten on the next line. It
			// replaces any earlier flag value, and the font check below can only raise it.
			_needRestart = !(AppContext.Settings.OpenPSTWithExplorerTree == checkEdit1.Checked);
			AppContext.Settings.OpenPSTWithExplorerTree = checkEdit1.Checked;
			AppContext.Settings.LoadPSTAtStartUp = checkEdit3.Checked;
			AppContext.Settings.AddSignature = ceAddSignature.Checked;

			// The text of EditValue is the chosen family name, compared with the family of the
			// font now in use.
			String xNewFont = fontEdit1.EditValue.ToString();
			// Only a real change of font family saves the setting and asks for a restart. The
			// current default size is kept.
			if (!String.IsNullOrEmpty(xNewFont) && !xNewFont.Equals(AppearanceObject.DefaultFont.FontFamily.Name))
			{
				AppContext.Settings.FontFamilyName = xNewFont;
				AppearanceObject.DefaultFont = new Font(xNewFont, AppearanceObject.DefaultFont.Size);
				_needRestart = true;
			}


			// The decimal is cast to an int, and the control's range keeps it between 1 and 9999.
			AppContext.Settings.ExportTimeout = (Int32)nudExportTimeout.Value;

			// Low saves 1 thread and Medium saves 15. The else branch covers both High and the
			// case with no button checked.
			if (rbExportSpeedLow.Checked)
			{
				AppContext.Settings.ExportThreadsCount = 1;
			}
			else if (rbExportSpeedMedium.Checked)
			{
				AppContext.Settings.ExportThreadsCount = 1 * 15;
			}
			else 
			{
				AppContext.Settings.ExportThreadsCount = 1 * 40;
			}


			// Saved after the other settings but before the notification, so listeners already see
			// the new language.
			_SaveLanguage();

			// notify the world
			AppContext.SettingsChangedNotify();

			// The restart notice comes after the notification, so every setting is already stored
			// when it appears.
			_ApplyOnlyAfterRestart();
		}



		private void _ApplyOnlyAfterRestart()
		{
			if (_needRestart)
			{
				NotifyBox.ShowInfo(Localizer.Form_Settings_NeedToRestart);
			}
		}

		private void _UpdateEnabled()
		{
			// The bar and its value label are usable only while the wait check box is checked.
			// This runs from _Retrieve and whenever the box changes.
			trackBarControl2.Enabled = checkEdit2.Checked;
			labelControl7.Enabled = checkEdit2.Checked;
		}
		private void _UpdateValues()
		{
			// For example, a bar value of 500 gives "500 " followed by the localized millisecond
			// unit.
			labelControl7.Text = trackBarControl2.Value + @" " + Zaltenor.Toys.Localizer.ShortMilliseconds;
		}

		#endregion

		#region Events

		private void _ApplyButton_Click(object sender, EventArgs e)
		{
			_Apply();
		}
		/// <summary>
		/// Saves exactly as Apply does, then closes with OK. Apply saves but leaves the dialog
		/// open.
		/// </summary>
		private void _OkButton_Click(object sender, EventArgs e)
		{
			_Apply();
			DialogResult = DialogResult.OK;
			Close();
		}
		private void _ShowWaitCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			_UpdateEnabled();
		}
		private void _ShowWaitTrackBarControl_EditValueChanged(object sender, EventArgs e)
		{
			_UpdateValues();
		}

		#endregion

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. It wires the OK, Apply, wait check box and track bar events. checkEdit1
		/// is hidden and disabled here, yet _Apply still reads and saves it.
		/// </summary>
		private void InitializeComponent()
		{
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			fontEdit1 = new DevExpress.XtraEditors.FontEdit();
			simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			trackBarControl2 = new DevExpress.XtraEditors.TrackBarControl();
			checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
			panelControl1 = new DevExpress.XtraEditors.PanelControl();
			panelControl2 = new DevExpress.XtraEditors.PanelControl();
			checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
			cbeDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			lcDateFormat = new DevExpress.XtraEditors.LabelControl();
			lcTimeFormat = new DevExpress.XtraEditors.LabelControl();
			cbeTimeFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			ceAddSignature = new DevExpress.XtraEditors.CheckEdit();
			laExportTimeout = new DevExpress.XtraEditors.LabelControl();
			nudExportTimeout = new NumericUpDown();
			gbExportSpeed = new GroupBox();
			rbExportSpeedHigh = new RadioButton();
			rbExportSpeedMedium = new RadioButton();
			rbExportSpeedLow = new RadioButton();
			((ISupportInitialize)(fontEdit1.Properties)).BeginInit();
			((ISupportInitialize)(trackBarControl2)).BeginInit();
			((ISupportInitialize)(trackBarControl2.Properties)).BeginInit();
			((ISupportInitialize)(checkEdit2.Properties)).BeginInit();
			((ISupportInitialize)(panelControl1)).BeginInit();
			panelControl1.SuspendLayout();
			((ISupportInitialize)(panelControl2)).BeginInit();
			panelControl2.SuspendLayout();
			((ISupportInitialize)(checkEdit1.Properties)).BeginInit();
			((ISupportInitialize)(comboBoxEdit1.Properties)).BeginInit();
			((ISupportInitialize)(checkEdit3.Properties)).BeginInit();
			((ISupportInitialize)(cbeDateFormat.Properties)).BeginInit();
			((ISupportInitialize)(cbeTimeFormat.Properties)).BeginInit();
			((ISupportInitialize)(ceAddSignature.Properties)).BeginInit();
			((ISupportInitialize)(nudExportTimeout)).BeginInit();
			gbExportSpeed.SuspendLayout();
			SuspendLayout();
			// 
			// labelControl1
			// 
			labelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelControl1.Appearance.Image = Properties.Resources.settings;
			labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl1.Location = new System.Drawing.Point(9, 3);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(56, 40);
			labelControl1.TabIndex = 0;
			// 
			// labelControl2
			// 
			labelControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelControl2.Location = new System.Drawing.Point(71, 20);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(94, 13);
			labelControl2.TabIndex = 1;
			labelControl2.Text = "System Options:";
			// 
			// simpleButton1
			// 
			simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			simpleButton1.DialogResult = DialogResult.Cancel;
			simpleButton1.Location = new System.Drawing.Point(311, 14);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new System.Drawing.Size(89, 23);
			simpleButton1.TabIndex = 4;
			simpleButton1.Text = "&Cancel";
			// 
			// simpleButton2
			// 
			simpleButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			simpleButton2.DialogResult = DialogResult.OK;
			simpleButton2.Location = new System.Drawing.Point(121, 14);
			simpleButton2.Name = "simpleButton2";
			simpleButton2.Size = new System.Drawing.Size(89, 23);
			simpleButton2.TabIndex = 5;
			simpleButton2.Text = "&OK";
			simpleButton2.Click += new System.EventHandler(_OkButton_Click);
			// 
			// labelControl5
			// 
			labelControl5.Location = new System.Drawing.Point(14, 77);
			labelControl5.Name = "labelControl5";
			labelControl5.Size = new System.Drawing.Size(85, 13);
			labelControl5.TabIndex = 6;
			labelControl5.Text = "Default Font Type";
			// 
			// fontEdit1
			// 
			fontEdit1.Location = new System.Drawing.Point(14, 96);
			fontEdit1.Name = "fontEdit1";
			fontEdit1.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			fontEdit1.Size = new System.Drawing.Size(383, 20);
			fontEdit1.TabIndex = 7;
			// 
			// simpleButton3
			// 
			simpleButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			simpleButton3.Location = new System.Drawing.Point(216, 14);
			simpleButton3.Name = "simpleButton3";
			simpleButton3.Size = new System.Drawing.Size(89, 23);
			simpleButton3.TabIndex = 8;
			simpleButton3.Text = "&Apply";
			simpleButton3.Click += new System.EventHandler(_ApplyButton_Click);
			// 
			// labelControl7
			// 
			labelControl7.AutoEllipsis = true;
			labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl7.Location = new System.Drawing.Point(258, 155);
			labelControl7.Name = "labelControl7";
			labelControl7.Size = new System.Drawing.Size(139, 19);
			labelControl7.TabIndex = 14;
			labelControl7.Text = "labelControl7";
			// 
			// trackBarControl2
			// 
			trackBarControl2.EditValue = 100;
			trackBarControl2.Location = new System.Drawing.Point(29, 158);
			trackBarControl2.Name = "trackBarControl2";
			trackBarControl2.Properties.AutoSize = false;
			trackBarControl2.Properties.Maximum = 2000;
			trackBarControl2.Properties.Minimum = 100;
			trackBarControl2.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
			trackBarControl2.Size = new System.Drawing.Size(223, 23);
			trackBarControl2.TabIndex = 13;
			trackBarControl2.Value = 100;
			trackBarControl2.EditValueChanged += new System.EventHandler(_ShowWaitTrackBarControl_EditValueChanged);
			// 
			// checkEdit2
			// 
			checkEdit2.Location = new System.Drawing.Point(12, 130);
			checkEdit2.Name = "checkEdit2";
			checkEdit2.Properties.Caption = "Wait before explore mail item";
			checkEdit2.Size = new System.Drawing.Size(385, 19);
			checkEdit2.TabIndex = 12;
			checkEdit2.CheckedChanged += new System.EventHandler(_ShowWaitCheckEdit_CheckedChanged);
			// 
			// panelControl1
			// 
			panelControl1.Controls.Add(simpleButton3);
			panelControl1.Controls.Add(simpleButton1);
			panelControl1.Controls.Add(simpleButton2);
			panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelControl1.Location = new System.Drawing.Point(0, 439);
			panelControl1.Name = "panelControl1";
			panelControl1.Size = new System.Drawing.Size(412, 50);
			panelControl1.TabIndex = 15;
			// 
			// panelControl2
			// 
			panelControl2.Controls.Add(labelControl2);
			panelControl2.Controls.Add(labelControl1);
			panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
			panelControl2.Location = new System.Drawing.Point(0, 0);
			panelControl2.Name = "panelControl2";
			panelControl2.Size = new System.Drawing.Size(412, 53);
			panelControl2.TabIndex = 16;
			// 
			// checkEdit1
			// 
			checkEdit1.Enabled = false;
			checkEdit1.Location = new System.Drawing.Point(119, 71);
			checkEdit1.Name = "checkEdit1";
			checkEdit1.Properties.Caption = "Open PST Folders in Outlook Explorer Tree View";
			checkEdit1.Size = new System.Drawing.Size(257, 19);
			checkEdit1.TabIndex = 17;
			checkEdit1.Visible = false;
			// 
			// comboBoxEdit1
			// 
			comboBoxEdit1.Location = new System.Drawing.Point(14, 243);
			comboBoxEdit1.Name = "comboBoxEdit1";
			comboBoxEdit1.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			comboBoxEdit1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			comboBoxEdit1.Size = new System.Drawing.Size(383, 20);
			comboBoxEdit1.TabIndex = 17;
			// 
			// labelControl3
			// 
			labelControl3.Location = new System.Drawing.Point(14, 224);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(57, 13);
			labelControl3.TabIndex = 18;
			labelControl3.Text = "Language";
			// 
			// checkEdit3
			// 
			checkEdit3.Location = new System.Drawing.Point(12, 195);
			checkEdit3.Name = "checkEdit3";
			checkEdit3.Properties.Caption = "Load last opened .PST file at startup";
			checkEdit3.Size = new System.Drawing.Size(385, 19);
			checkEdit3.TabIndex = 18;
			// 
			// cbeDateFormat
			// 
			cbeDateFormat.Location = new System.Drawing.Point(160, 276);
			cbeDateFormat.Name = "cbeDateFormat";
			cbeDateFormat.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			cbeDateFormat.Properties.Items.AddRange(new object[]
			                                        	{
			                                        		@"dd/MM/yyyy",
			                                        		@"MM/dd/yyyy",
			                                        		@"yyyy/MM/dd"
			                                        	});
			cbeDateFormat.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			cbeDateFormat.Size = new System.Drawing.Size(148, 20);
			cbeDateFormat.TabIndex = 19;
			// 
			// lcDateFormat
			// 
			lcDateFormat.Location = new System.Drawing.Point(13, 279);
			lcDateFormat.Name = "lcDateFormat";
			lcDateFormat.Size = new System.Drawing.Size(68, 13);
			lcDateFormat.TabIndex = 20;
			lcDateFormat.Text = "Date Format:";
			// 
			// lcTimeFormat
			// 
			lcTimeFormat.Location = new System.Drawing.Point(13, 305);
			lcTimeFormat.Name = "lcTimeFormat";
			lcTimeFormat.Size = new System.Drawing.Size(67, 13);
			lcTimeFormat.TabIndex = 22;
			lcTimeFormat.Text = "Time Format:";
			// 
			// cbeTimeFormat
			// 
			cbeTimeFormat.Location = new System.Drawing.Point(160, 302);
			cbeTimeFormat.Name = "cbeTimeFormat";
			cbeTimeFormat.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			cbeTimeFormat.Properties.Items.AddRange(new object[]
			                                        	{
			                                        		@"hh:mm tt",
			                                        		@"hh:mm"
			                                        	});
			cbeTimeFormat.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			cbeTimeFormat.Size = new System.Drawing.Size(148, 20);
			cbeTimeFormat.TabIndex = 21;
			// 
			// ceAddSignature
			// 
			ceAddSignature.Location = new System.Drawing.Point(12, 332);
			ceAddSignature.Name = "ceAddSignature";
			ceAddSignature.Properties.Caption = "Automatically add the signature to the message";
			ceAddSignature.Size = new System.Drawing.Size(385, 19);
			ceAddSignature.TabIndex = 23;
			// 
			// laExportTimeout
			// 
			laExportTimeout.Location = new System.Drawing.Point(12, 357);
			laExportTimeout.Name = "laExportTimeout";
			laExportTimeout.Size = new System.Drawing.Size(133, 13);
			laExportTimeout.TabIndex = 24;
			laExportTimeout.Text = "Export attachment to in sec:";
			// 
			// nudExportTimeout
			// 
			nudExportTimeout.Location = new System.Drawing.Point(332, 355);
			nudExportTimeout.Maximum = new decimal(new[] {9999, 0, 0, 0});
			nudExportTimeout.Minimum = new decimal(new[] {1, 0, 0, 0});
			nudExportTimeout.Name = "nudExportTimeout";
			nudExportTimeout.Size = new System.Drawing.Size(68, 21);
			nudExportTimeout.TabIndex = 25;
			nudExportTimeout.Value = new decimal(new[] {900, 0, 0, 0});
			// 
			// gbExportSpeed
			// 
			gbExportSpeed.Controls.Add(rbExportSpeedHigh);
			gbExportSpeed.Controls.Add(rbExportSpeedMedium);
			gbExportSpeed.Controls.Add(rbExportSpeedLow);
			gbExportSpeed.Location = new System.Drawing.Point(14, 382);
			gbExportSpeed.Name = "gbExportSpeed";
			gbExportSpeed.Size = new System.Drawing.Size(386, 41);
			gbExportSpeed.TabIndex = 29;
			gbExportSpeed.TabStop = false;
			gbExportSpeed.Text = "Export speed";
			// 
			// rbExportSpeedHigh
			// 
			rbExportSpeedHigh.AutoSize = true;
			rbExportSpeedHigh.Location = new System.Drawing.Point(244, 17);
			rbExportSpeedHigh.Name = "rbExportSpeedHigh";
			rbExportSpeedHigh.Size = new System.Drawing.Size(52, 17);
			rbExportSpeedHigh.TabIndex = 31;
			rbExportSpeedHigh.TabStop = true;
			rbExportSpeedHigh.Text = "High";
			rbExportSpeedHigh.UseVisualStyleBackColor = true;
			// 
			// rbExportSpeedMedium
			// 
			rbExportSpeedMedium.AutoSize = true;
			rbExportSpeedMedium.Location = new System.Drawing.Point(116, 17);
			rbExportSpeedMedium.Name = "rbExportSpeedMedium";
			rbExportSpeedMedium.Size = new System.Drawing.Size(67, 17);
			rbExportSpeedMedium.TabIndex = 30;
			rbExportSpeedMedium.TabStop = true;
			rbExportSpeedMedium.Text = "Medium";
			rbExportSpeedMedium.UseVisualStyleBackColor = true;
			// 
			// rbExportSpeedLow
			// 
			rbExportSpeedLow.AutoSize = true;
			rbExportSpeedLow.Location = new System.Drawing.Point(9, 17);
			rbExportSpeedLow.Name = "rbExportSpeedLow";
			rbExportSpeedLow.Size = new System.Drawing.Size(50, 17);
			rbExportSpeedLow.TabIndex = 29;
			rbExportSpeedLow.TabStop = true;
			rbExportSpeedLow.Text = "Low";
			rbExportSpeedLow.UseVisualStyleBackColor = true;
			// 
			// SettingsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = simpleButton1;
			ClientSize = new System.Drawing.Size(412, 489);
			Controls.Add(gbExportSpeed);
			Controls.Add(nudExportTimeout);
			Controls.Add(laExportTimeout);
			Controls.Add(ceAddSignature);
			Controls.Add(lcTimeFormat);
			Controls.Add(cbeTimeFormat);
			Controls.Add(lcDateFormat);
			Controls.Add(cbeDateFormat);
			Controls.Add(checkEdit3);
			Controls.Add(checkEdit1);
			Controls.Add(labelControl3);
			Controls.Add(comboBoxEdit1);
			Controls.Add(panelControl2);
			Controls.Add(panelControl1);
			Controls.Add(labelControl7);
			Controls.Add(trackBarControl2);
			Controls.Add(checkEdit2);
			Controls.Add(fontEdit1);
			Controls.Add(labelControl5);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SettingsForm";
			ShowIcon = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "SettingsForm";
			((ISupportInitialize)(fontEdit1.Properties)).EndInit();
			((ISupportInitialize)(trackBarControl2.Properties)).EndInit();
			((ISupportInitialize)(trackBarControl2)).EndInit();
			((ISupportInitialize)(checkEdit2.Properties)).EndInit();
			((ISupportInitialize)(panelControl1)).EndInit();
			panelControl1.ResumeLayout(false);
			((ISupportInitialize)(panelControl2)).EndInit();
			panelControl2.ResumeLayout(false);
			panelControl2.PerformLayout();
			((ISupportInitialize)(checkEdit1.Properties)).EndInit();
			((ISupportInitialize)(comboBoxEdit1.Properties)).EndInit();
			((ISupportInitialize)(checkEdit3.Properties)).EndInit();
			((ISupportInitialize)(cbeDateFormat.Properties)).EndInit();
			((ISupportInitialize)(cbeTimeFormat.Properties)).EndInit();
			((ISupportInitialize)(ceAddSignature.Properties)).EndInit();
			((ISupportInitialize)(nudExportTimeout)).EndInit();
			gbExportSpeed.ResumeLayout(false);
			gbExportSpeed.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
