/*
 * ILogger that appends each message as one line to a fixed file. Each line starts with the local
 * time, a three-letter level and the tags, each in brackets. The nested factory builds a logger
 * from a config string that is the file path itself.
 */
using AccessDataConverter.Core;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AccessDataConverter.Loggers
{
    public class FileLogger : ILogger
    {

        private readonly string _logFilepath;


        /// <summary>
        /// A blank path is rejected at construction, so writes never have to check it.
        /// </summary>
        public FileLogger(string logFilepath)
        {
            if (String.IsNullOrWhiteSpace(logFilepath))
                throw new ArgumentException($"'{nameof(logFilepath)}' cannot be null or whitespace.", nameof(logFilepath));

            _logFilepath = logFilepath;

        }


        #region ILogger

        public void WriteDebug(string message, params string[] tags)
        {
            this.WriteToFile("DBG", tags, message);
        }


        public void WriteInfo(string message, params string[] tags)
        {
            this.WriteToFile("NFO", tags, message);
        }


        public void WriteWarning(string message, params string[] tags)
        {
            this.WriteToFile("WRN", tags, message);
        }


        public void WriteError(string message, params string[] tags)
        {
            this.WriteToFile("ERR", tags, message);
        }


        #endregion

        /// <summary>
        /// The file is opened, appended and closed once per message. Any failure, such as a locked
        /// file or a missing folder, is swallowed, so logging never throws to callers. With tags
        /// {"IMP.PHR"} and message "Done", the line reads "[&lt;time&gt;][DBG][IMP.PHR] Done".
        /// </summary>
        private void WriteToFile(string type, string[] tags, string message)
        {
            try
            {
                File.AppendAllText(this._logFilepath, $"[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}][{type}]{String.Join("", tags.Select(p => $"[{p}]"))} {message}{Environment.NewLine}");
            }
            catch { }
        }


        public class FileLoggerFactory : ILoggerFactory
        {

            public string Id
            {
                get
                {
                    return "FileLogger";
                }
            }


            /// <summary>
            /// Only null or "" is rejected here. A whitespace-only string passes this check and is
            /// then rejected by the constructor.
            /// </summary>
            public ILogger Create(string configString)
            {
                if (String.IsNullOrEmpty(configString))
                    throw new ArgumentException($"'{nameof(configString)}' cannot be null or empty.", nameof(configString));

                return new FileLogger(configString);
            }


        }

    }
}
