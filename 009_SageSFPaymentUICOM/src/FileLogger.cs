/*
 * COM-visible logger that appends timestamped Error and Warning lines to a text file once LogFile
 * is set; until then, or after LogFile is set to null, those calls write nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3BE16955-E81C-4BA7-B2E5-6C595FE1D155")]
    [ProgId("Sage.SF.Payment.UI.COM.FileLogger")]
    public class FileLogger : ICOMFileLogger, ICOMLogger
    {
        private string _logFilepath;
        private string _logFile;

        public string LogFile
        {
            get => _logFile;
            // Null clears both fields and switches file output off, while an empty string throws.
            // A relative name is resolved against the directory of the running executable, so with
            // the executable in C:\App the name "pay.log" writes to C:\App\pay.log; a rooted path
            // is used as given.
            set
            {
                if (value == null)
                {
                    _logFile = null;
                    _logFilepath = null;
                    return;
                }
                if (value.Length <= 0)
                    throw new ArgumentException("Value cannot be empty string", nameof(LogFile));
                _logFile = value;
                _logFilepath = Path.IsPathRooted(_logFile) ? _logFile : Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), _logFile);
            }
        }

        public void Debug(string message)
        {
        }

        public void Error(string message) => LogMessage("ERROR", message);

        public void Info(string message)
        {
        }

        public void Warning(string message) => LogMessage("WARNING", message);

        private void LogMessage(string severity, string message)
        {
            if (_logFilepath == null) return;
            File.AppendAllText(_logFilepath, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}][{severity}] {message}{Environment.NewLine}");
        }
    }
}
