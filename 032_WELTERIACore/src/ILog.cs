using System;

namespace WELTERIA.Core
{
    /// <summary>
    /// A named log; sub-logs add their name to the path shown with each entry and write to the
    /// loggers of the root.
    /// </summary>
    public interface ILog
    {
        ILog Root { get; }

        ILog CreateSubLog<T>();
        ILog CreateSubLog(string name);

        void Debug(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);

        /// <summary>
        /// Error entry with the exception's type and message.
        /// </summary>
        void Exception(Exception ex);
        void Exception(string message, Exception ex);

        /// <summary>
        /// Error entry with the whole exception: stack trace and inner exceptions.
        /// </summary>
        void FullException(string message, Exception ex);
    }
}
