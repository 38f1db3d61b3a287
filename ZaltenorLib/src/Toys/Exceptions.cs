using System;

namespace Zaltenor.Toys
{
    /// <summary>An error meant for the user; show = false keeps Tracer from showing it.</summary>
    public class ErrorException : Exception
    {
        public ErrorException(string message)
            : base(message)
        {
        }

        public ErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ErrorException(string message, Exception innerException, bool show)
            : base(message, innerException)
        {
            Show = show;
        }

        internal bool Show { get; } = true;
    }

    /// <summary>An error after which the program cannot go on.</summary>
    public class CriticalException : ErrorException
    {
        public CriticalException(string message)
            : base(message)
        {
        }
    }

    public class WarningException : ErrorException
    {
        public WarningException(string message)
            : base(message)
        {
        }

        public WarningException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Unwinds work the user has stopped; Action.Run ends quietly on it.</summary>
    public class CancelException : Exception
    {
        public CancelException()
        {
        }

        public CancelException(string message)
            : base(message)
        {
        }
    }
}
