/*
 * Copies the application settings into the dialog's controls each time it is shown, and writes
 * them back when Apply or OK is clicked. ShowSettings creates one static instance and shows it
 * modally. Its Shown handler runs _ValuesToForm, which fills the language list and then syncs the
 * delay controls. _ApplyAndNotify writes every control back to AppContext settings, copies the
 * date format to Context, loads the chosen language and raises the settings-changed notification.
 * It then reports a restart if the explorer-tree option or the font family changed. Cancel writes
 * nothing, since only the Apply and OK handlers store values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Text;
using System.IO;
using Zaltenor.Toys;
using Zaltenor.MV;
using DevExpress.Utils;
using Zaltenor;
using Zaltenor.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using App.Resources;
using Localizer = Zaltenor.MV.Localizer;
using AppContext = Zaltenor.MV.AppContext;

namespace Dialogs
{
    /// <summary>
    /// Modal settings dialog. A single instance is reused, and every time it is shown it reloads
    /// its controls from AppContext settings.
    /// </summary>
    internal class SettingsForm : BaseForm
    {
        /// <summary>
        /// Set once by ShowSettings and also read by the Shown handler; nothing in this class sets
        /// it back to null, so later calls reuse the same form.
        /// </summary>
        private static SettingsForm _instance;
        /// <summary>
        /// Recomputed on every Apply: true when the explorer-tree option flipped or a different
        /// font family was saved, and read only by _ShowNeedToRestart.
        /// </summary>
        private bool _needRestart;
        private IContainer components;
        /// <summary>
        /// A label used only to show the header image; it carries no text.
        /// </summary>
        private LabelControl pictureBox1;
        private LabelControl lblTitle;
        private SimpleButton cmdCancel;
        private SimpleButton cmdOK;
        private LabelControl label1;
        /// <summary>
        /// Lists font family names; _ValuesToForm selects the current default family by index, and
        /// _ApplyAndNotify reads EditValue back as a string.
        /// </summary>
        private FontEdit fontEdit1;
        private SimpleButton cmdApply;
        private LabelControl lblTimeout;
        /// <summary>
        /// Delay in milliseconds, limited by its properties to 100–2000; its value is stored only
        /// while checkEdit2 is checked.
        /// </summary>
        private TrackBarControl tbMessageStateDelay;
        private CheckEdit checkEdit2;
        private PanelControl panelControl2;
        private PanelControl panelControl1;
        /// <summary>
        /// Hidden and disabled in the designer, but still loaded and saved, and a change to it sets
        /// the restart flag.
        /// </summary>
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit3;
        /// <summary>
        /// Holds LanguageItem entries built from the localizer's source files; the selected one is
        /// loaded on Apply.
        /// </summary>
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl label2;
        /// <summary>
        /// Holds only the date part of DateFormat; comboBoxEdit3 holds the 12- or 24-hour caption
        /// for the time part.
        /// </summary>
        private ComboBoxEdit comboBoxEdit2;
        private LabelControl label3;
        private LabelControl label4;
        private ComboBoxEdit comboBoxEdit3;
        private CheckEdit checkEdit4;
        private LabelControl label5;
        /// <summary>
        /// Export timeout in seconds; the designer limits it to 1–9999.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private GroupBox groupBox1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        /// <summary>
        /// The three buttons map to export thread counts 1, 15 and 40, in the order radioButton1 to
        /// radioButton3.
        /// </summary>
        private RadioButton radioButton1;
        private CheckEdit checkEdit5;

        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the dialog on first use and keeps it. Unsaved edits from an earlier cancelled
        /// showing are not kept, because the Shown handler reloads every control.
        /// </summary>
        public static DialogResult ShowSettings()
        {
            if (_instance == null)
            {
                _instance = new SettingsForm();
            }

            // Only the OK button returns OK. Apply followed by Cancel returns Cancel even though
            // the settings were already written.
            return _instance.ShowDialog(Context.MainForm);
        }

        protected override void _UpdateLocalization()
        {
            Text = Localizer.Form_Settings_Caption;
            lblTitle.Text = Localizer.Form_Settings_Title;
            label1.Text = Localizer.Form_Settings_AppFont;
            label2.Text = Localizer.Form_Settings_Language;
            label3.Text = Localizer.Form_Settings_DateFormat;
            label4.Text = Localizer.Form_Settings_TimeFormat;
            label5.Text = Localizer.Form_Settings_ExportTimeout;
            checkEdit2.Text = Localizer.Form_Settings_WaitBeforeShow;
            checkEdit1.Text = Localizer.Form_Settings_OpenPSTWithExplorerTree;
            checkEdit3.Text = Localizer.Form_Settings_LoadPSTAtStartup;
            checkEdit5.Text = Localizer.Form_Settings_DisplayRemoteImages;
            checkEdit4.Text = Localizer.Form_Settings_AddSignature;
            // The button captions come from the shared Toys localizer, not from the MV localizer
            // aliased as Localizer above.
            cmdOK.Text = Zaltenor.Toys.Localizer.Ok;
            cmdApply.Text = Zaltenor.Toys.Localizer.Apply;
            cmdCancel.Text = Zaltenor.Toys.Localizer.Cancel;

            groupBox1.Text = Localizer.Form_Settings_ExportSpeed;
            radioButton1.Text = Localizer.Form_Settings_ExportSpeedLow;
            radioButton2.Text = Localizer.Form_Settings_ExportSpeedMedium;
            radioButton3.Text = Localizer.Form_Settings_ExportSpeedHigh;

            // The delay label contains the localized milliseconds unit, so it has to be rebuilt
            // when the language changes.
            _UpdateTimeout();
        }

        private void _FillLanguageList()
        {
            // The list is cleared first because it is rebuilt on every showing; without this, the
            // entries would repeat each time.
            comboBoxEdit1.Properties.Items.Clear();

            List<string> oLanguages = LocalizerContext.GetSourceList();
            foreach (string sLanguageFile in oLanguages)
            {
                // Each item gets the file name with its directory and extension stripped, and the
                // selection loop below compares the stored Language with the item's FileName.
                comboBoxEdit1.Properties.Items.Add(new LanguageItem(Path.GetFileNameWithoutExtension(sLanguageFile)));
            }

            // If the stored language matches no listed file, nothing is selected, and
            // _ApplyLanguage then leaves the language unchanged.
            for (int i = 0; i < comboBoxEdit1.Properties.Items.Count; i++)
            {
                if (((LanguageItem)comboBoxEdit1.Properties.Items[i]).FileName == AppContext.GetSettings().Language)
                {
                    comboBoxEdit1.SelectedIndex = i;
                    break;
                }
            }
        }

        private void _ApplyLanguage()
        {
            // With no selection, the current language setting stays as it is.
            if (comboBoxEdit1.SelectedIndex < 0)
            {
                return;
            }

            // Items are indexed by the selected position, so the item is the one the user sees
            // selected.
            LanguageItem oItem = (LanguageItem)comboBoxEdit1.Properties.Items[comboBoxEdit1.SelectedIndex];
            // The setting is stored only if the file actually loaded, so a failed load never
            // persists a broken language name.
            if (LocalizerContext.LoadLanguage(oItem.FileName))
            {
                AppContext.GetSettings().Language = oItem.FileName;
            }
        }

        private void _ValuesToForm()
        {
            // A stored delay of 0 means waiting is switched off. The trackbar itself only offers
            // 100 to 2000 ms.
            checkEdit2.Checked = AppContext.GetSettings().WaitBeforeExploreTimeout > 0;
            tbMessageStateDelay.Value = AppContext.GetSettings().WaitBeforeExploreTimeout;
            checkEdit1.Checked = AppContext.GetSettings().OpenPSTWithExplorerTree;
            checkEdit3.Checked = AppContext.GetSettings().LoadPSTAtStartUp;
            checkEdit5.Checked = AppContext.GetSettings().DisplayRemoteImages;
            checkEdit4.Checked = AppContext.GetSettings().AddSignature;

            // DateFormat is expected to hold the date part, the separator from CachedString66,
            // then the time part. If the separator is missing, IndexOf returns -1 and Substring(0,
            // -1) throws.
            int iPos = AppContext.GetSettings().DateFormat.IndexOf(StringTable.CachedString66());
            comboBoxEdit2.Text = AppContext.GetSettings().DateFormat.Substring(0, iPos);
            // The time part starts at iPos + 1, so the separator is taken to be one character
            // long. Any time part other than the 12-hour pattern is shown as the 24-hour caption.
            if (AppContext.GetSettings().DateFormat.Substring(iPos + 1, 
                AppContext.GetSettings().DateFormat.Length - iPos - 1) == StringTable.TimeFormat12Pattern())
            {
                comboBoxEdit3.Text = StringTable.TimeFormat12Caption();
            }
            else
            {
                comboBoxEdit3.Text = StringTable.TimeFormat24Caption();
            }

            // The font family currently in effect, which may differ from the stored FontFamilyName
            // if that family could not be created.
            string sFont = AppearanceObject.DefaultFont.FontFamily.Name;

            // If the current default font is not in the list, the index is -1 and nothing is
            // selected.
            int iFontPos = fontEdit1.Properties.Items.IndexOf(sFont);

            fontEdit1.SelectedIndex = iFontPos;

            int seconds = AppContext.GetSettings().ExportTimeout;
            // Values below the control's minimum of 1 second are raised to 1. For example, a
            // stored 0 shows as 1.
            if ((decimal)seconds < numericUpDown1.Minimum)
            {
                numericUpDown1.Value = numericUpDown1.Minimum;
            }
            else
            {
                numericUpDown1.Value = (decimal)seconds;
            }

            // Only 1, 15 and 40 map to a speed. Any other count leaves every radio button
            // unchecked.
            switch (AppContext.GetSettings().ExportThreadsCount)
            {
                // Example: a stored count of 7 checks no button, and a later Apply saves 40,
                // because _ApplyAndNotify treats "none checked" as High.
                case 1:
                    radioButton1.Checked = true;
                    break;

                case 15:
                    radioButton2.Checked = true;
                    break;

                case 40:
                    radioButton3.Checked = true;
                    break;
            }

            // _ShowTimeout must run after checkEdit2 has been set, because it reads the checkbox
            // state.
            _FillLanguageList();
            _ShowTimeout();
            _UpdateTimeout();
        }

        private void _ApplyAndNotify()
        {
            // When waiting is off, 0 is stored rather than the trackbar value, matching how
            // _ValuesToForm reads it back.
            if (!checkEdit2.Checked)
            {
                AppContext.GetSettings().WaitBeforeExploreTimeout = 0;
            }
            else
            {
                AppContext.GetSettings().WaitBeforeExploreTimeout = tbMessageStateDelay.Value;
            }

            string sSecs = StringTable.CachedString46();
            // Any time caption other than the 24-hour one, including empty text, gets the 12-hour
            // suffix.
            if (comboBoxEdit3.Text == StringTable.TimeFormat24Caption())
            {
                sSecs = StringTable.TimeFormat24Suffix();
            }
            else
            {
                sSecs = StringTable.TimeFormat12Suffix();
            }

            // Rebuilds the combined format as date part plus the suffix for the chosen time style,
            // the same layout that _ValuesToForm splits.
            AppContext.GetSettings().DateFormat =
                comboBoxEdit2.Text + sSecs;

            // Also copied to Context, so the running application uses the new format without
            // waiting for the notification.
            Context.DateFormat = AppContext.GetSettings().DateFormat;

            // The old value is compared before it is overwritten. This also clears any restart
            // flag left over from an earlier Apply.
            _needRestart = AppContext.GetSettings().OpenPSTWithExplorerTree != checkEdit1.Checked;
            AppContext.GetSettings().OpenPSTWithExplorerTree = checkEdit1.Checked;
            AppContext.GetSettings().LoadPSTAtStartUp = checkEdit3.Checked;
            AppContext.GetSettings().DisplayRemoteImages = checkEdit5.Checked;
            AppContext.GetSettings().AddSignature = checkEdit4.Checked;

            // Convert.ToString turns a null EditValue into an empty string, so having no font
            // selected skips the font change.
            string sFont = Convert.ToString(fontEdit1.EditValue);
            // The font is saved and a restart is flagged only when the chosen family differs from
            // the current default.
            if (!string.IsNullOrEmpty(sFont) && sFont != AppearanceObject.DefaultFont.FontFamily.Name)
            {
                AppContext.GetSettings().FontFamilyName = sFont;
                // Only the family changes; the current default size is carried over.
                AppearanceObject.DefaultFont = new Font(sFont,
                    AppearanceObject.DefaultFont.Size);
                _needRestart = true;
            }

            // The control already keeps the value within 1–9999, so the cast to int cannot
            // overflow.
            AppContext.GetSettings().ExportTimeout = (int)numericUpDown1.Value;

            // The final else also covers the case where no button is checked, which stores the
            // High count of 40.
            if (radioButton1.Checked)
            {
                AppContext.GetSettings().ExportThreadsCount = 1;
            }
            else if (radioButton2.Checked)
            {
                AppContext.GetSettings().ExportThreadsCount = 15;
            }
            else
            {
                AppContext.GetSettings().ExportThreadsCount = 40;
            }

            // The language is applied before the change notification so that listeners see the new
            // language.
            _ApplyLanguage();

            // Raised only after every setting, including the language, has been written, so
            // listeners read a consistent state.
            AppContext.SettingsChangedNotify();

            // The restart notice comes after the notification, so the settings are already live
            // when the box appears.
            _ShowNeedToRestart();
        }

        private void _ShowNeedToRestart()
        {
            if (_needRestart)
            {
                NotifyBox.ShowInfo(Localizer.Form_Settings_NeedToRestart);
            }
        }

        private void _ShowTimeout()
        {
            // The trackbar and its label are enabled together, following the wait checkbox.
            tbMessageStateDelay.Enabled = checkEdit2.Checked;
            lblTimeout.Enabled = checkEdit2.Checked;
        }

        private void _UpdateTimeout()
        {
            // The label shows the value, the separator string also used in DateFormat, and the
            // localized millisecond unit, for example 500 followed by that separator and the unit.
            lblTimeout.Text = tbMessageStateDelay.Value.ToString() + StringTable.CachedString66() + Zaltenor.Toys.Localizer.ShortMilliseconds;
        }

        private void _OnApplyClick(object sender, EventArgs e)
        {
            _ApplyAndNotify();
        }

        private void _OnOkClick(object sender, EventArgs e)
        {
            // Applied first, so the settings are stored before the dialog closes and ShowDialog
            // returns.
            _ApplyAndNotify();
            // cmdOK also has DialogResult.OK set in the designer. Setting it here closes the
            // dialog only after the settings have been applied.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _OnWaitCheckedChanged(object sender, EventArgs e)
        {
            _ShowTimeout();
        }

        private void _OnTimeoutValueChanged(object sender, EventArgs e)
        {
            _UpdateTimeout();
        }

        private void _OnFormShown(object sender, EventArgs e)
        {
            // Reads and writes go through _instance. This relies on the form only ever being
            // created by ShowSettings.
            if (_instance.DesignMode)
            {
                return;
            }

            _instance._ValuesToForm();
        }

        /// <summary>
        /// Frees the components container only when called from Dispose(true) and the container
        /// exists; the controls themselves go with the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pictureBox1 = new LabelControl();
            lblTitle = new LabelControl();
            cmdCancel = new SimpleButton();
            cmdOK = new SimpleButton();
            label1 = new LabelControl();
            fontEdit1 = new FontEdit();
            cmdApply = new SimpleButton();
            lblTimeout = new LabelControl();
            tbMessageStateDelay = new TrackBarControl();
            checkEdit2 = new CheckEdit();
            panelControl2 = new PanelControl();
            panelControl1 = new PanelControl();
            checkEdit1 = new CheckEdit();
            comboBoxEdit1 = new ComboBoxEdit();
            label2 = new LabelControl();
            checkEdit3 = new CheckEdit();
            comboBoxEdit2 = new ComboBoxEdit();
            label3 = new LabelControl();
            label4 = new LabelControl();
            comboBoxEdit3 = new ComboBoxEdit();
            checkEdit4 = new CheckEdit();
            label5 = new LabelControl();
            numericUpDown1 = new NumericUpDown();
            groupBox1 = new GroupBox();
            radioButton3 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            checkEdit5 = new CheckEdit();

            ((System.ComponentModel.ISupportInitialize)fontEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbMessageStateDelay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbMessageStateDelay.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            pictureBox1.Appearance.Image = (Image)Activation.UiResources.Picture37();
            pictureBox1.Appearance.Options.UseImage = true;
            pictureBox1.AutoSizeMode = LabelAutoSizeMode.None;
            pictureBox1.Location = new System.Drawing.Point(10, 2);
            pictureBox1.Margin = new Padding(4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(65, 49);
            pictureBox1.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            lblTitle.Location = new System.Drawing.Point(83, 18);
            lblTitle.Margin = new Padding(4);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(111, 16);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Settings";
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(363, 17);
            cmdCancel.Margin = new Padding(4);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(104, 28);
            cmdCancel.TabIndex = 4;
            cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            cmdOK.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.Location = new System.Drawing.Point(141, 17);
            cmdOK.Margin = new Padding(4);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(104, 28);
            cmdOK.TabIndex = 5;
            cmdOK.Text = "OK";
            cmdOK.Click += new System.EventHandler(_OnOkClick);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(16, 65);
            label1.Margin = new Padding(4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 16);
            label1.TabIndex = 6;
            label1.Text = "Application Font:";
            // 
            // fontEdit1
            // 
            fontEdit1.Location = new System.Drawing.Point(16, 88);
            fontEdit1.Margin = new Padding(4);
            fontEdit1.Name = "fontEdit1";
            fontEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            fontEdit1.Size = new System.Drawing.Size(447, 22);
            fontEdit1.TabIndex = 7;
            // 
            // cmdApply
            // 
            cmdApply.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            cmdApply.Location = new System.Drawing.Point(252, 17);
            cmdApply.Margin = new Padding(4);
            cmdApply.Name = "cmdApply";
            cmdApply.Size = new System.Drawing.Size(104, 28);
            cmdApply.TabIndex = 8;
            cmdApply.Text = "Apply";
            cmdApply.Click += new System.EventHandler(_OnApplyClick);
            // 
            // lblTimeout
            // 
            lblTimeout.AutoEllipsis = true;
            lblTimeout.AutoSizeMode = LabelAutoSizeMode.None;
            lblTimeout.Location = new System.Drawing.Point(301, 161);
            lblTimeout.Margin = new Padding(4);
            lblTimeout.Name = "lblTimeout";
            lblTimeout.Size = new System.Drawing.Size(162, 23);
            lblTimeout.TabIndex = 14;
            lblTimeout.Text = "999 ms";
            // 
            // tbMessageStateDelay
            // 
            tbMessageStateDelay.EditValue = 100;
            tbMessageStateDelay.Location = new System.Drawing.Point(34, 164);
            tbMessageStateDelay.Margin = new Padding(4);
            tbMessageStateDelay.Name = "tbMessageStateDelay";
            tbMessageStateDelay.Properties.AutoSize = false;
            tbMessageStateDelay.Properties.Maximum = 2000;
            tbMessageStateDelay.Properties.Minimum = 100;
            tbMessageStateDelay.Properties.TickStyle = TickStyle.None;
            tbMessageStateDelay.Size = new System.Drawing.Size(260, 28);
            tbMessageStateDelay.TabIndex = 13;
            tbMessageStateDelay.Value = 100;
            tbMessageStateDelay.EditValueChanged += new EventHandler(_OnTimeoutValueChanged);
            // 
            // checkEdit2
            // 
            checkEdit2.Location = new System.Drawing.Point(14, 130);
            checkEdit2.Margin = new Padding(4);
            checkEdit2.Name = "checkEdit2";
            checkEdit2.Properties.Caption = "Wait before explore mail";
            checkEdit2.Size = new System.Drawing.Size(449, 24);
            checkEdit2.TabIndex = 12;
            checkEdit2.CheckedChanged += new EventHandler(_OnWaitCheckedChanged);
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(cmdApply);
            panelControl2.Controls.Add(cmdCancel);
            panelControl2.Controls.Add(cmdOK);
            panelControl2.Dock = DockStyle.Bottom;
            panelControl2.Location = new System.Drawing.Point(0, 540);
            panelControl2.Margin = new Padding(4);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(481, 62);
            panelControl2.TabIndex = 15;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(lblTitle);
            panelControl1.Controls.Add(pictureBox1);
            panelControl1.Dock = DockStyle.Top;
            panelControl1.Location = new System.Drawing.Point(0, 0);
            panelControl1.Margin = new Padding(4);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(481, 49);
            panelControl1.TabIndex = 16;
            // 
            // checkEdit1
            // 
            checkEdit1.Enabled = false;
            checkEdit1.Location = new System.Drawing.Point(139, 57);
            checkEdit1.Margin = new Padding(4);
            checkEdit1.Name = "checkEdit1";
            checkEdit1.Properties.Caption = "Open new file with Outlook-like MailExplorer";
            checkEdit1.Size = new System.Drawing.Size(300, 24);
            checkEdit1.TabIndex = 17;
            checkEdit1.Visible = false;
            // 
            // comboBoxEdit1
            // 
            comboBoxEdit1.Location = new System.Drawing.Point(16, 299);
            comboBoxEdit1.Margin = new Padding(4);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit1.Size = new System.Drawing.Size(447, 22);
            comboBoxEdit1.TabIndex = 17;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(16, 276);
            label2.Margin = new Padding(4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(67, 16);
            label2.TabIndex = 18;
            label2.Text = "Language:";
            // 
            // checkEdit3
            // 
            checkEdit3.Location = new System.Drawing.Point(14, 206);
            checkEdit3.Margin = new Padding(4);
            checkEdit3.Name = "checkEdit3";
            checkEdit3.Properties.Caption = "Load PST file at StartUp";
            checkEdit3.Size = new System.Drawing.Size(449, 24);
            checkEdit3.TabIndex = 18;
            // 
            // comboBoxEdit2
            // 
            comboBoxEdit2.Location = new System.Drawing.Point(187, 340);
            comboBoxEdit2.Margin = new Padding(4);
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEdit2.Properties.Items.AddRange(new object[] { "MM/dd/yy", "dd/MM/yy", "yy/MM/dd"});
            comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit2.Size = new System.Drawing.Size(173, 22);
            comboBoxEdit2.TabIndex = 19;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(15, 343);
            label3.Margin = new Padding(4);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(80, 16);
            label3.TabIndex = 20;
            label3.Text = "Date Format:";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(15, 375);
            label4.Margin = new Padding(4);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(83, 16);
            label4.TabIndex = 22;
            label4.Text = "Time Format:";
            // 
            // comboBoxEdit3
            // 
            comboBoxEdit3.Location = new System.Drawing.Point(187, 372);
            comboBoxEdit3.Margin = new Padding(4);
            comboBoxEdit3.Name = "comboBoxEdit3";
            comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEdit3.Properties.Items.AddRange(new object[] { "12 hh:mm", "24 hh:mm"});
            comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit3.Size = new System.Drawing.Size(173, 22);
            comboBoxEdit3.TabIndex = 21;
            // 
            // checkEdit4
            // 
            checkEdit4.Location = new System.Drawing.Point(14, 409);
            checkEdit4.Margin = new Padding(4);
            checkEdit4.Name = "checkEdit4";
            checkEdit4.Properties.Caption = "Add signature to e-mails";
            checkEdit4.Size = new System.Drawing.Size(449, 24);
            checkEdit4.TabIndex = 23;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(14, 439);
            label5.Margin = new Padding(4);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(159, 16);
            label5.TabIndex = 24;
            label5.Text = "Timeout during export, sec:";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(387, 437);
            numericUpDown1.Margin = new Padding(4);
            numericUpDown1.Maximum = new decimal(new int[] { 9999, 0, 0, 0});
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(79, 23);
            numericUpDown1.TabIndex = 25;
            numericUpDown1.Value = new decimal(new int[] { 900, 0, 0, 0});
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(radioButton3);
            groupBox1.Controls.Add(radioButton2);
            groupBox1.Controls.Add(radioButton1);
            groupBox1.Location = new System.Drawing.Point(16, 470);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4);
            groupBox1.Size = new System.Drawing.Size(450, 50);
            groupBox1.TabIndex = 29;
            groupBox1.TabStop = false;
            groupBox1.Text = "Export Speed";
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Location = new System.Drawing.Point(285, 21);
            radioButton3.Margin = new Padding(4);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(60, 20);
            radioButton3.TabIndex = 31;
            radioButton3.TabStop = true;
            radioButton3.Text = "High";
            radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(135, 21);
            radioButton2.Margin = new Padding(4);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(80, 20);
            radioButton2.TabIndex = 30;
            radioButton2.TabStop = true;
            radioButton2.Text = "Medium";
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Location = new System.Drawing.Point(10, 21);
            radioButton1.Margin = new Padding(4);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(58, 20);
            radioButton1.TabIndex = 29;
            radioButton1.TabStop = true;
            radioButton1.Text = "Low";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // checkEdit5
            // 
            checkEdit5.Location = new System.Drawing.Point(16, 243);
            checkEdit5.Margin = new Padding(4);
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Caption = "Display remote images";
            checkEdit5.Size = new System.Drawing.Size(449, 24);
            checkEdit5.TabIndex = 30;
            // 
            // Settings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(481, 602);
            Controls.Add(checkEdit5);
            Controls.Add(groupBox1);
            Controls.Add(numericUpDown1);
            Controls.Add(label5);
            Controls.Add(checkEdit4);
            Controls.Add(label4);
            Controls.Add(comboBoxEdit3);
            Controls.Add(label3);
            Controls.Add(comboBoxEdit2);
            Controls.Add(checkEdit3);
            Controls.Add(checkEdit1);
            Controls.Add(label2);
            Controls.Add(comboBoxEdit1);
            Controls.Add(panelControl1);
            Controls.Add(panelControl2);
            Controls.Add(lblTimeout);
            Controls.Add(tbMessageStateDelay);
            Controls.Add(checkEdit2);
            Controls.Add(fontEdit1);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            Margin = new Padding(5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Settings";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Settings";
            Shown += new System.EventHandler(_OnFormShown);
            ((System.ComponentModel.ISupportInitialize)fontEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbMessageStateDelay.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbMessageStateDelay).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkEdit5.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
