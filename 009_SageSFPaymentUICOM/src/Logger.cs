/*
 * COM-visible logger that writes nothing itself: each severity method raises the matching event
 * with the message, and the ComSourceInterfaces attribute exposes those events so a COM client can
 * sink them.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICOMLoggerEvents))]
    [Guid("4097E702-AB12-4234-92F6-7F371865613A")]
    [ProgId("Sage.SF.Payment.UI.COM.Logger")]
    public class Logger : ICOMLogger
    {
        public event LoggerActionDelegate LogDebug;
        public event LoggerActionDelegate LogError;
        public event LoggerActionDelegate LogInfo;
        public event LoggerActionDelegate LogWarning;

        /// <summary>
        /// With no subscriber the null-conditional call drops the message without error.
        /// </summary>
        public void Debug(string message)
        {
            LogDebug?.Invoke(message);
        }

        public void Error(string message)
        {
            LogError?.Invoke(message);
        }

        public void Info(string message)
        {
            LogInfo?.Invoke(message);
        }

        public void Warning(string message)
        {
            LogWarning?.Invoke(message);
        }
    }
}
