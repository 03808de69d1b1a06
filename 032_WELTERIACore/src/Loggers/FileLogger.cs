using System;
using System.IO;
using System.Linq;

namespace WELTERIA.Core.Loggers
{
    /// <summary>
    /// Appends each entry as a line to a file whose path is a format pattern of the date, e.g.
    /// "Log-{0:yyyyMMdd}.txt" gives one file a day. Only the chosen types are written.
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly string _filepathPattern;
        private readonly string[] _types;

        public FileLogger(string filepathPattern, string[] types)
        {
            _filepathPattern = filepathPattern;
            _types = types;
        }

        public void Write(string type, string[] tags, string message)
        {
            if (_types != null && !_types.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return;
            }
            File.AppendAllText(string.Format(_filepathPattern, DateTime.Now), Log.FormatEntry(type, tags, message) + Environment.NewLine);
        }

        public void Dispose()
        {
        }

        public class Factory
        {
            /// <summary>
            /// The config is "path&gt;types", e.g. "Log-{0:yyyyMMdd}.txt&gt;NFO+WRN+ERR"; without
            /// "&gt;types" every type is written.
            /// </summary>
            public ILogger Create(string config)
            {
                var parts = config.Split(new[] { '>' }, 2);
                var types = parts.Length > 1 ? parts[1].Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray() : null;
                return new FileLogger(parts[0].Trim(), types);
            }
        }
    }
}
