/*
 * Shows and changes the program's license state through a dialog. On load it localizes the
 * captions and calls RegistrationUpdate, which reads LicManager to decide which controls are
 * visible, read-only and enabled. The Register and Release buttons each show the progress bar,
 * call LicManager to activate or deactivate, report any exception in a message box, then call
 * RegistrationUpdate again so the dialog shows the new state. The proxy button copies values from
 * SetupProxyDialog into the application settings, but only when that dialog returns OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zaltenor.Toys;
using Zaltenor.MessageViewer.License;

namespace Zaltenor.MessageViewer.GUI
{
    public partial class RegistrationForm : XtraForm
    {
        public delegate void LicenseChangeHandler(object sender, EventArgs args);
        /// <summary>
        /// Static, so handlers stay attached across every instance of the form; it is raised at the
        /// end of every RegistrationUpdate call, including the first one from Load, whether or not
        /// the license changed.
        /// </summary>
        public static event LicenseChangeHandler LicenseChanged;
        /// <summary>
        /// Set only by a Register click, to the trimmed key text; it stays null until then and is
        /// read through RegistrationKey.
        /// </summary>
        private string _reg_key;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        public string RegistrationKey
        {
            get
            {
                return _reg_key;
            }
        }

        /// <summary>
        /// Rebuilds the whole dialog from LicManager. For example, a Permanent license without
        /// manual activation gives a read-only key box, Register disabled, Release enabled and the
        /// buy link hidden; a trial license gives Register enabled, Release disabled and the buy
        /// link shown.
        /// </summary>
        private void RegistrationUpdate()
        {
            //Перерисуем поля
            bool manualActivation = LicManager.ManualActivation;
            string pcKey = LicManager.PcKey;

            checkEditManualActivation.Checked = manualActivation;

            // блокируем для набора pc-id, если не manualKey
            this.textEditPcKey.Properties.ReadOnly = !manualActivation;
            this.textEditPcKey.Visible = manualActivation;
            this.textEditPcId.Visible = manualActivation;
            this.labelControlMachineId.Visible = manualActivation;
            this.labelControlMachineKey.Visible = manualActivation;

            int daysLeft = LicManager.DaysLeft;

            // Кнопка освобождения лицензии
            this.simpleButtonRelease.Enabled = (LicManager.License == LicType.Permanent) && !manualActivation;

            // Кнопка "Enter" активны если : пользоватеть имеет уже действительную лицензию или если режим ручной активации
            this._bt_registration.Enabled = (LicManager.License != LicType.Permanent) || manualActivation;

            // блокируем строку ввода серийного кода, если лицензия Permanent и не manualKey
            this._key_edit.Properties.ReadOnly = ((LicManager.License == LicType.Permanent) && !manualActivation);
            // This runs after the ReadOnly set above, so its value is the one that holds: the
            // machine key box is read-only only for a Permanent license without manual activation.
            this.textEditPcKey.Properties.ReadOnly = ((LicManager.License == LicType.Permanent) && !manualActivation);

            // ссылка для покупки видна, если лицензия не Permanent
            this.linkLabelBuy.Visible = LicManager.License != LicType.Permanent;

            this.textEditPcId.Text = LicManager.PcId;

            // For a Permanent license the form shows the stored serial and machine key, hides the
            // manual activation check box and clears the group caption.
            if (LicManager.License == LicType.Permanent)
            {
                this._key_edit.Text = LicManager.SerialKey;
                this.textEditPcKey.Text = LicManager.PcKey;

                // если permanent (our) - выводим серийный номер, текст ярлыка в заголовке 
                this.label1.Text = MV.Localizer.Action_Registration_Success;
                this.checkEditManualActivation.Visible = false;
                this.groupControl2.Text = string.Empty;
            }
            else
            {
                // либо пробная, либо любая другая версия для which requires registration
                this._key_edit.Text = MV.AppContext.Settings.ActivationKey;
                this.textEditPcKey.Text = String.Empty;

                // показываем кнпоки выбора активации
                this.checkEditManualActivation.Visible = true;

                // причина того, почему программа не активна. expired - пробный закончился, если оставшиеся 
                if (LicType.Expired == LicManager.License)
                {
                    this.label1.Text = Zaltenor.LP.Localizer.LP_Form_Evaluation_Message2_1;
                }
                else    // остались дни.
                {
                    // The trial message ends with the days left. For example, with daysLeft 12 the
                    // label ends in the system name, a period, a space and then 12.
                    this.label1.Text = MV.Localizer.Form_About_LicTrial + SystemName.Name + ". " +
                        Convert.ToString(daysLeft);
                }
                
                // вывод подсказки серийника. Демо или триал.
                this.groupControl2.Text = String.Format(MV.Localizer.BarItemLoc_Registration_Desc, SystemName.Name);
            }
            // The null check keeps the method from throwing when no handler is attached.
            if (null != LicenseChanged)
            {
                LicenseChanged(this, new EventArgs());
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that a caller using ShowDialog receives Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void simpleButtonRelease_Click(object sender, EventArgs e)
        {
            DialogResult areyoushure = XtraMessageBox.Show(Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicenseSure, Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicense, MessageBoxButtons.YesNo);
            if (areyoushure == System.Windows.Forms.DialogResult.No) return;

            progress.Show();
            progress.Refresh();
            // DoEvents lets the form paint the progress bar before the call that follows blocks
            // the UI thread.
            Application.DoEvents();

            // An error is shown with the full exception text. Control then still reaches Hide and
            // RegistrationUpdate, so the progress bar is not left visible.
            try
            {
                LicManager.Deactivate();
            }
            catch (Exception expt)
            {
                XtraMessageBox.Show(this, MV.Localizer.BarItemLoc_Registration_Failed + expt.ToString(),
                   Zaltenor.LP.Localizer.LP_Form_Registration_ActivateFailed);
            }

            progress.Hide();
            RegistrationUpdate();
        }

        /// <summary>
        /// LinkLabelBuy has been clicked. Open link.
        /// </summary>
        private void linkLabelBuy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The purchase URL is opened only when UpdateOldLicense returns false.
            if (!LicManager.UpdateOldLicense())
                LicManager.OpenBuyNowURL();
        }

        /// <summary>
        /// RegistrationUpdate, called at the end, sets the group caption again, and clears it for a
        /// Permanent license.
        /// </summary>
        private void RegistrationForm_Load(object sender, EventArgs e)
        {
            Text = MV.Localizer.BarItemLoc_Registration;
            groupControl2.Text = String.Format(MV.Localizer.BarItemLoc_Registration_Desc, SystemName.Name);

            this._lb_caption.Text = Zaltenor.LP.Localizer.LP_Form_Registration_SerialKey;
            this.simpleButtonRelease.Text = Zaltenor.LP.Localizer.LP_Form_Registration_ReleaseLicense;
            this.simpleButtonProxy.Text = Zaltenor.LP.Localizer.LP_Form_Registration_SetupProxy;
            this._bt_registration.Text = Zaltenor.Toys.Localizer.Enter;
            this.simpleButton1.Text = Zaltenor.Toys.Localizer.Close;

            linkLabelBuy.Text = String.Format(Zaltenor.LP.Localizer.LP_Form_Evaluation_BuyLink, SystemName.Name);

            RegistrationUpdate();
        }

        /// <summary>
        /// Only the machine ID and key fields change here. LicManager.ManualActivation is saved
        /// only after a successful Register click.
        /// </summary>
        private void checkEditManualActivation_CheckedChanged(object sender, EventArgs e)
        {
            bool manualActivation = checkEditManualActivation.Checked;

            // блокируем для набора pc-id, если не manualKey
            textEditPcKey.Properties.ReadOnly = !manualActivation;
            textEditPcKey.Visible = manualActivation;
            textEditPcId.Visible = manualActivation;
            labelControlMachineId.Visible = manualActivation;
            labelControlMachineKey.Visible = manualActivation;
        }

        private void _bt_registration_Click(object sender, EventArgs e)
        {
            // A key longer than 200 characters is cut to its first 199; for example, 250
            // characters become 199. A key of exactly 200 characters is kept as it is.
            if (_key_edit.Text.Length > 200)
                _key_edit.Text = _key_edit.Text.Substring(0, 199);

            // Activation and the saved setting below use the untrimmed text from the box, not this
            // trimmed copy.
            _reg_key = _key_edit.Text.Trim();

            progress.Show();
            progress.Refresh();
            Application.DoEvents();

            try
            {
                bool ok = false;
                bool manualActivation = checkEditManualActivation.Checked;

                if (manualActivation)
                {
                    ok = LicManager.Activate(_key_edit.Text, textEditPcKey.Text);
                }
                else
                {
                    ok = LicManager.Activate(_key_edit.Text);
                }

                // The activation mode and key are saved only when Activate returns true. A false
                // return shows no message; the dialog is only refreshed.
                if (ok)
                {
                    LicManager.ManualActivation = manualActivation;
                    MV.AppContext.Settings.ActivationKey = _key_edit.Text;
                }
            }
            catch (Exception expt)
            {
                XtraMessageBox.Show(this, MV.Localizer.BarItemLoc_Registration_Failed + expt.ToString(),
                   Zaltenor.LP.Localizer.LP_Form_Registration_ActivateFailed);
            }

            progress.Hide();
            RegistrationUpdate();
        }

        private void simpleButtonProxy_Click(object sender, EventArgs e)
        {
            // The proxy values are read directly from the dialog's controls after it closes.
            // Nothing is saved when the dialog does not return OK.
            SetupProxyDialog dlg = new SetupProxyDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                MV.AppContext.Settings.ActivationProxyEnabled = dlg.checkEditUseProxy.Checked;
                MV.AppContext.Settings.ActivationProxyHost = dlg.textEditProxyServer.Text;
                MV.AppContext.Settings.ActivationProxyUser = dlg.textEditProxyUser.Text;
                MV.AppContext.Settings.ActivationProxyPassword = dlg.textEditProxyPassword.Text;
            }
        }
    }
}
