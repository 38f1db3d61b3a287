/*
 * Holds the settings for showing an activation-required message: the message text, whether it is
 * an additional message only, a cancel-send mode, and an optional auto-close with its timeout.
 * Every constructor funnels into init, so all five fields are assigned together, and the
 * properties then let each one be changed afterwards.
 */
namespace QLM
{
    public class ActivationRequiredShowingOptions
    {
        private string _Message;
        private bool _AdditionalMessageOnly;
        private bool _CancelSendMode;
        private bool _AutoCloseWindow;
        private int _AutoCloseWindowTimeout;

        /// <summary>
        /// Defaults: an empty message, every flag false and a timeout of 0.
        /// </summary>
        public ActivationRequiredShowingOptions() { init(string.Empty, false, false, false, 0); }
        public ActivationRequiredShowingOptions(string message, bool additionalMessageOnly) { init(message, additionalMessageOnly, false, false, 0); }
        public ActivationRequiredShowingOptions(string message, bool additionalMessageOnly, bool cancelSendMode) { init(message, additionalMessageOnly, cancelSendMode, false, 0); }
        /// <summary>
        /// Unlike the shorter overloads, this one sets the timeout to 10 rather than 0, so new(msg,
        /// false, false, true) yields AutoCloseWindow true with AutoCloseWindowTimeout 10.
        /// </summary>
        public ActivationRequiredShowingOptions(string message, bool additionalMessageOnly, bool cancelSendMode, bool autoCloseWindow) { init(message, additionalMessageOnly, cancelSendMode, autoCloseWindow, 10); }
        /// <summary>
        /// There is no range check: any int, including zero or a negative value, is stored as
        /// given.
        /// </summary>
        public ActivationRequiredShowingOptions(string message, bool additionalMessageOnly, bool cancelSendMode, bool autoCloseWindow, int autoCloseWindowTimeout) { init(message, additionalMessageOnly, cancelSendMode, autoCloseWindow, autoCloseWindowTimeout); }

        private void init(string message, bool additionalMessageOnly, bool cancelSendMode, bool autoCloseWindow, int autoCloseWindowTimeout)
        {
            _Message = message;
            _AdditionalMessageOnly = additionalMessageOnly;
            _CancelSendMode = cancelSendMode;
            _AutoCloseWindow = autoCloseWindow;
            _AutoCloseWindowTimeout = autoCloseWindowTimeout;
        }

        public string Message { get { return _Message; } set { _Message = value; } }
        public bool AdditionalMessageOnly { get { return _AdditionalMessageOnly; } set { _AdditionalMessageOnly = value; } }
        public bool CancelSendMode { get { return _CancelSendMode; } set { _CancelSendMode = value; } }
        public bool AutoCloseWindow { get { return _AutoCloseWindow; } set { _AutoCloseWindow = value; } }
        public int AutoCloseWindowTimeout { get { return _AutoCloseWindowTimeout; } set { _AutoCloseWindowTimeout = value; } }
    }
}
