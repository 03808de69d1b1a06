/*
 * Appends each log call to a text file as one line, stamped with the time and tagged with its
 * severity. The path is resolved once, at construction.
 */
using System;
using System.IO;

namespace IxsaTro.Core
{
    public class FileLogger : ILogger
    {
        public string Id { get; }

        private string _logFilepath;

        public FileLogger(string loggerId, string logFile)
        {
            Id = loggerId;

            if (logFile.Length <= 0)
                throw new ArgumentException("Value cannot be empty string", nameof(logFile));

            // A relative name is resolved against the directory of the running executable, not the
            // working directory. For example, "logs/app.log" ends up beside the executable, in its
            // logs folder.
            _logFilepath = Path.IsPathRooted(logFile) ? logFile : Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), logFile);
        }

        public void Debug(string message)
        {
            InternalLog("DEBUG", message);
        }

        public void Error(string message)
        {
            InternalLog("ERROR", message);
        }

        public void Info(string message)
        {
            InternalLog("INFO", message);
        }

        public void Warning(string message)
        {
            InternalLog("WARNING", message);
        }

        private void InternalLog(string severity, string message)
        {
            if (_logFilepath == null)
                return;

            // The stored path is itself a format string with the current time as argument 0. A
            // path like "app-{0:yyyyMMdd}.log" therefore starts a new file each day, and any
            // literal braces in the path need doubling.
            File.AppendAllText(string.Format(_logFilepath, DateTime.Now), string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}][{1}] {2}{3}", DateTime.Now, severity, message, Environment.NewLine));
        }
    }
}
