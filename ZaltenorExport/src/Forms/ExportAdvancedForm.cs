using System;
using System.Windows.Forms;
using Zaltenor.Forms;
using System.Drawing;

namespace Zaltenor.Export.Forms
{
    /// <summary>
    /// Расширяет именованные параметры класса BaseForm своими.
    /// Позволяет вставлять UserControl, и работать с ним (ok - accept, cancel - rollback)
    /// Для этого пользовательский контрол должен реализовывать интерфейс INotifiedControl
    /// </summary>
    public partial class ExportAdvancedForm : Zaltenor.Forms.BaseForm
    {
        /// <summary>
        /// Конструктор класса по умолчанию
        /// </summary>
        /// <param name="uctrl">уже находящийся в памяти UserControl</param>
        public ExportAdvancedForm(System.Windows.Forms.Control uctrl, bool fullScreen = false)
        {
            InitializeComponent();
            _userControl = uctrl;
            ShowInTaskbar = true;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;

            this.fullScreen = fullScreen;
        }

        static ExportAdvancedForm()
        {
        }

        /// <summary>
        /// Создает и отображает BaseForm с кнопками OK и Cancel.
        /// </summary>
        /// <param name="uctrl">Вставляемый User Control</param>
        /// <param name="caption">Заголовок окна</param>
        /// <param name="owner">Владелец окна</param>
        /// <param name="okString">Текст кнопки 'OK'</param>
        /// <param name="cancelString">Текст кнопки 'Отмена'</param>
        /// <returns></returns>
        public static DialogResult ShowUserControl(UserControl uctrl,
            string caption, IWin32Window owner, string okString, string cancelString)
        {
            // Modal variant. The form is disposed once ShowDialog returns. An empty or null OK or
            // Cancel text hides that button instead of showing the designer placeholder.
            using (ExportAdvancedForm f = new ExportAdvancedForm(uctrl))
            {
                if(!string.IsNullOrEmpty(okString)) f.btnOK.Text = okString;
                else f.btnOK.Visible = false;
                if(!string.IsNullOrEmpty(cancelString)) f.btnCancel.Text = cancelString;
                else f.btnCancel.Visible = false;
                uctrl.Text = caption;
                f.Text = caption;
                f.CenterToScreen();
                return f.ShowDialog(owner);
            }
        } // ShowUserControl

        /// <summary>
        /// Modal variant that first gives the hosted control the width and height that are
        /// positive (-1 keeps its own).
        /// </summary>
        public static DialogResult ShowUserControl(UserControl uctrl,
            string caption, IWin32Window owner, string okString, string cancelString, int width, int height)
        {
            if (width > 0) uctrl.Width = width;
            if (height > 0) uctrl.Height = height;
            return ShowUserControl(uctrl, caption, owner, okString, cancelString);
        }
    	
        /// <summary>
        /// Non-modal variant. The form is not disposed here and stays open until the user closes
        /// it. Its bounds come from the static fields shared by every instance of this form.
        /// </summary>
        public static void ShowUserControl(UserControl uctrl,
            string caption, IWin32Window owner, string okString, string cancelString, FormBorderStyle borderStyle, bool fullScreen = false)
        {
            // All four values are still zero until some instance has been closed or resized, so
            // the first window opens maximized.
            if(PositionX == 0 && PositionY == 0 && FormWidth == 0 && FormHeight == 0)
            {
                fullScreen = true;
            }

            ExportAdvancedForm f = new ExportAdvancedForm(uctrl, fullScreen);

            f.FormBorderStyle = borderStyle;

            if(!string.IsNullOrEmpty(okString)) f.btnOK.Text = okString;
            else f.btnOK.Visible = false;
            if(!string.IsNullOrEmpty(cancelString)) f.btnCancel.Text = cancelString;
            else f.btnCancel.Visible = false;
            uctrl.Text = caption;
            f.Text = caption;
            f.TopMost = true;
            // The form is shown fully transparent because the stored bounds can only be applied
            // after Show. Show runs Load, which resizes the form to fit the hosted control.
            f.Opacity = 0;
            f.Show();

            if(!fullScreen)
            {
                // Set after Load, so these bounds override the size Load computed. A width or
                // height below the MinimumSize set in Load is raised to it.
                f.Left = PositionX;
                f.Top = PositionY;
                f.Width = FormWidth;
                f.Height = FormHeight;
            }

            f.Opacity = 1;

        } // ShowUserControl

        /// <summary>
        /// Обработчик загрузки формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAdvancedForm_Load(object sender, EventArgs e)
        {
            _userControl.Dock = DockStyle.Fill;
            _userControl.TabIndex = 0;
            _userControl.TabStop = true;

            if(fullScreen)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // sizing и layout формы под размер вставляемого контрола

                int borderSize =
                    Size.Width - splitContainer1.Panel1.Width;
                // Both values are the outer form size minus the control area. The height part also
                // covers the title bar and the button strip below. For example, a form 387 wide
                // with Panel1 371 wide gives a border of 16, so a 459-wide control gets a 475-wide
                // form.
                int captionSize =
                    Size.Height - splitContainer1.Panel1.Height;

                Size newFormSize =
                    new Size(_userControl.Size.Width + borderSize,
                    _userControl.Size.Height + captionSize);

                Size = newFormSize;
                // Keeps the user from shrinking the form below the control's own size.
                MinimumSize = newFormSize;
            }

            // Deploy runs only after the control is parented and docked. Controls without
            // INotifiedControl are hosted but get no Deploy, Accept, Reject or Help calls.
            splitContainer1.Panel1.Controls.Add(_userControl);
            INotifiedControl userControl = _userControl as INotifiedControl;

            if (userControl != null)
                userControl.Deploy();

        } // ExportAdvancedForm_Load


        /// <summary>
        /// Обработчик обновления локализованных строк в ресурсах
        /// </summary>
        protected override void _UpdateLocalization()
        {
            //не обрабатывает
        }

        /// <summary>
        /// Обработчик нажатия на кнопку "OK"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs before the button's DialogResult closes the modal dialog.
            INotifiedControl userControl = _userControl as INotifiedControl;

            if (userControl != null)
                userControl.AcceptChanges();
        } // btnOK_Click

        /// <summary>
        /// Обработчик нажатия на кнопку "Cancel"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            INotifiedControl userControl = _userControl as INotifiedControl;

            if (userControl != null)
                userControl.RejectChanges();
        } // btnCancel_Click

        /// <summary>
        /// Обработчик нажатия на кнопку "Question"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuestion_Click(object sender, EventArgs e)
        {
            INotifiedControl userControl = _userControl as INotifiedControl;

            if (userControl != null)
                userControl.Help();
        } // btnQuestion_Click

        /// <summary>
        /// Обработчик нажатия на кнопку "DEBUG"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDebug_Click(object sender, EventArgs e)
        {
            INotifiedControl userControl = _userControl as INotifiedControl;

            if(userControl != null)
                userControl.DEBUG();
        } // btnDebug_Click

        /// <summary>
        /// Сохранение параметров формы, пока заглушка
        /// </summary>
        private void SaveLayout()
        {
        }

        /// <summary>
        /// Загрузка параметров формы, пока заглушка
        /// </summary>
        /// <returns></returns>
        private bool LoadLayout()
        {
            bool bRet = false;
            return bRet;
        }

        /// <summary>
        /// Обработчик события, связанного с закрытием формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAdvancedForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while an ILoader control reports Loaded as false. A loaded one is
            // disposed here, so the caller must not reuse it after the form closes.
            bool cancel = false;
            if(_userControl != null)
                if(_userControl is ILoader)
                {
                    if(!(_userControl as ILoader).Loaded)
                        cancel = true;
                    else
                        _userControl.Dispose();
                }

            e.Cancel = cancel;
        }

        private void ExportAdvancedForm_FormClosed(object sender, FormClosedEventArgs e)
        {            
            // Saved on close and after each resize so the next non-modal ShowUserControl reopens
            // with these bounds. Modal instances update the same static values.
            SavePosition();
        }

        private void SavePosition()
        {
            Rectangle bounds = WindowState == FormWindowState.Minimized ? RestoreBounds : Bounds;
            PositionX = bounds.Left;
            PositionY = bounds.Top;
            FormWidth = bounds.Width;
            FormHeight = bounds.Height;
        }

        private void ExportAdvancedForm_ResizeEnd(object sender, EventArgs e)
        {
            SavePosition();
        }
    }

    /// <summary>
    /// OnPaint never calls the base method, so these containers do no painting of their own and
    /// never raise Paint.
    /// </summary>
    class SplitContainerNoPaint : System.Windows.Forms.SplitContainer
    {
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        { }

    }
}
