/*
 * Event data that carries one message string, set in the constructor and read through Message.
 */
using System;

namespace Zaltenor.LP
{
    /// <summary>
    /// 
    /// </summary>
    public class ProtectAlertEventArgs : EventArgs
    {        
        /// <summary>
        /// Internal rather than read-only, so code in the same assembly can change the message
        /// after construction.
        /// </summary>
        internal string _message;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public ProtectAlertEventArgs(string message)
        {
            _message = message;
        }        
        /// <summary>
        /// 
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
    }    
}
