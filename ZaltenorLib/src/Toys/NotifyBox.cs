using System;
using System.Windows.Forms;

namespace Zaltenor.Toys
{
    /// <summary>
    /// Messages to the user: a message box in window mode; in console mode the text goes to the
    /// console and a question is answered with the box's default (first) button.
    /// </summary>
    public static class NotifyBox
    {
        public static DialogResult ShowError(string text, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            // Errors default to the localized error caption; the other kinds default to the
            // product name.
            return ShowMessage(caption ?? Localizer.Error, text, buttons, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarning(string text, string caption = null)
        {
            return ShowMessage(caption ?? Application.ProductName, text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowInfo(string text)
        {
            return ShowMessage(Application.ProductName, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(string text, MessageBoxButtons buttons)
        {
            return ShowQuestion(text, Application.ProductName, buttons);
        }

        public static DialogResult ShowQuestion(string text, string caption, MessageBoxButtons buttons)
        {
            return ShowMessage(caption, text, buttons, MessageBoxIcon.Question);
        }

        public static DialogResult ShowMessage(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (!Context.ConsoleMode)
                return MessageBox.Show(text, caption, buttons, icon);
            (icon == MessageBoxIcon.Error ? Console.Error : Console.Out).WriteLine(string.IsNullOrEmpty(caption) ? text : caption + ": " + text);
            // The answer is the box's first button, so console runs go on as if the user
            // confirmed. OK and OKCancel give OK.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    return DialogResult.Abort;
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                    return DialogResult.Yes;
                case MessageBoxButtons.RetryCancel:
                    return DialogResult.Retry;
                default:
                    return DialogResult.OK;
            }
        }
    }
}
