/*
 * Logs lines tagged with a timestamp and a level to the .NET trace listeners. When LogFile holds a
 * path, it appends the same line to that file under a lock. Every TraceException overload funnels
 * into one that logs the exception with an optional message. If asked to notify, that method shows
 * a box whose kind depends on the level, unless the exception is an ErrorException whose Show is
 * false.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Zaltenor.Toys
{
    public enum ErrorLevel
    {
        Undefined,
        Debug,
        Info,
        Notify,
        Warning,
        Error,
        Low,
        Medium,
        High
    }

    /// <summary>
    /// Writes trace lines to the debug trace and, once LogFile is set, appends them to that file.
    /// A traced exception is shown to the user when notify is true.
    /// </summary>
    public static class Tracer
    {
        private static readonly object fileLock = new object();

        public static string LogFile { get; set; }

        public static void TraceDebug(string message)
        {
            Write(ErrorLevel.Debug, message);
        }

        public static void TraceLine(string message)
        {
            Write(ErrorLevel.Info, message);
        }

        public static void TraceException(Exception ex, ErrorLevel level)
        {
            TraceException(ex, null, false, level);
        }

        public static void TraceException(Exception ex, bool notify, ErrorLevel level = ErrorLevel.Error)
        {
            TraceException(ex, null, notify, level);
        }

        public static void TraceException(Exception ex, string message = null, bool notify = false, ErrorLevel level = ErrorLevel.Error)
        {
            Write(level, (string.IsNullOrEmpty(message) ? string.Empty : message + Environment.NewLine) + ex);
            ErrorException error = ex as ErrorException;
            // Logging already happened above, so a suppressed box still leaves the full exception
            // text in the log.
            if (!notify || (error != null && !error.Show))
                return;
            string text = string.IsNullOrEmpty(message) ? ex.Message : message + Environment.NewLine + ex.Message;
            // Low groups with Warning, while Medium, High, Error and Undefined fall to the error
            // box.
            switch (level)
            {
                case ErrorLevel.Debug:
                case ErrorLevel.Info:
                case ErrorLevel.Notify:
                    NotifyBox.ShowInfo(text);
                    break;
                case ErrorLevel.Warning:
                case ErrorLevel.Low:
                    NotifyBox.ShowWarning(text);
                    break;
                default:
                    NotifyBox.ShowError(text);
                    break;
            }
        }

        private static void Write(ErrorLevel level, string message)
        {
            // The level prints by its enum name, for example " [Warning] ", between the
            // millisecond timestamp and the message.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message;
            Trace.WriteLine(line);
            // LogFile is read once into a local, so a concurrent change cannot swap the path
            // between the check and the write.
            string file = LogFile;
            if (string.IsNullOrEmpty(file))
                return;
            lock (fileLock)
                File.AppendAllText(file, line + Environment.NewLine);
        }
    }
}
