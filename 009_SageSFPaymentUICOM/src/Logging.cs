using System;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    // This code tells the COM client how to send logging information
    // back to the parent application.

    /// <summary>
    /// COM-visible delegate for handlers of <see cref="ICOMLogger"/> interface events.
    /// </summary>
    /// <param name="message">Logging message.</param>
    public delegate void LoggerActionDelegate(string message);

    /// <summary>
    /// COM-visible logging events interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("A9C6BD8F-8B07-4094-B76C-7A496B651B48")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMLoggerEvents
    {
        /// <summary>
        /// Send a debug log message back to the client.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200030)]
        void LogDebug(string message);

        /// <summary>
        /// Send an error log message back to the client.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200031)]
        void LogError(string message);

        /// <summary>
        /// Send an info log message back to the client.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200032)]
        void LogInfo(string message);

        /// <summary>
        /// Send a warning log message back to the client.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200033)]
        void LogWarning(string message);
    }

    /// <summary>
    /// COM-visible file logger object.
    /// </summary>
    [ComVisible(true)]
    [Guid("7777E885-B695-41DC-A057-A803D5FA4D83")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMFileLogger
    {
        /// <summary>
        /// Log file path.
        /// </summary>
        [DispId(0x7F200020)]
        string LogFile { get; set; }

        /// <summary>
        /// Log a debug message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200021)]
        void Debug(string message);

        /// <summary>
        /// Log an error message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200022)]
        void Error(string message);

        /// <summary>
        /// Log an info message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200023)]
        void Info(string message);

        /// <summary>
        /// Log a warning message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200024)]
        void Warning(string message);
    }

    /// <summary>
    /// COM-visible logger object.
    /// </summary>
    [ComVisible(true)]
    [Guid("8DCE4B04-4877-45C8-9CD6-EB5AF16F019C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMLogger
    {
        /// <summary>
        /// Log a debug message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200010)]
        void Debug(string message);

        /// <summary>
        /// Log an error message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200011)]
        void Error(string message);

        /// <summary>
        /// Log an info message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200012)]
        void Info(string message);

        /// <summary>
        /// Log a warning message.
        /// </summary>
        /// <param name="message">Logging message.</param>
        [DispId(0x7F200013)]
        void Warning(string message);
    }
}
