/*
 * Tag-scoped logging in which every sub-log shares the root's list of loggers. CreateSubLog
 * returns a new Log that points at the same root with one more tag appended. Debug, Info and the
 * other writers on any sub-log therefore fan out to every logger the root holds, under the lock on
 * that list. Dispose acts only on the root, disposing and clearing the loggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELTERIA.Core
{
    /// <summary>
    /// Root log: holds the loggers. A new Log has none, so it writes nowhere until AddLogger.
    /// Writes after Dispose are dropped.
    /// </summary>
    public class Log : ILog, IDisposable
    {
        /// <summary>
        /// The root points at itself; all writes and AddLogger calls from sub-logs go through it.
        /// </summary>
        private readonly Log _root;
        private readonly string[] _tags;
        private readonly List<ILogger> _loggers = new List<ILogger>();

        public Log()
        {
            _root = this;
            _tags = new string[0];
        }

        private Log(Log root, string[] tags)
        {
            _root = root;
            _tags = tags;
        }

        public ILog Root => _root;

        public void AddLogger(ILogger logger)
        {
            // AddLogger on a sub-log still adds to the root, so the new logger affects every log
            // in the tree.
            lock (_root._loggers)
            {
                _root._loggers.Add(logger);
            }
        }

        public void Dispose()
        {
            // Disposing a sub-log does nothing and leaves the shared loggers alive.
            if (_root != this)
            {
                return;
            }
            lock (_loggers)
            {
                foreach (var logger in _loggers)
                {
                    logger.Dispose();
                }
                _loggers.Clear();
            }
        }

        public ILog CreateSubLog<T>() => CreateSubLog(typeof(T).Name);

        /// <summary>
        /// Tags accumulate: root.CreateSubLog("A").CreateSubLog("B") writes with the tags [A][B].
        /// </summary>
        public ILog CreateSubLog(string name) => new Log(_root, _tags.Concat(new[] { name }).ToArray());

        public void Debug(string message) => Write("DBG", message);

        public void Info(string message) => Write("NFO", message);

        public void Warning(string message) => Write("WRN", message);

        public void Error(string message) => Write("ERR", message);

        /// <summary>
        /// Writes only the exception type and message; FullException writes the whole ToString,
        /// including the stack trace.
        /// </summary>
        public void Exception(Exception ex) => Write("ERR", $"{ex.GetType().Name}: {ex.Message}");

        public void Exception(string message, Exception ex) => Write("ERR", $"{message}: {ex.GetType().Name}: {ex.Message}");

        public void FullException(string message, Exception ex) => Write("ERR", $"{message}: {ex}");

        /// <summary>
        /// For example "[2024-01-31 09:05:07.123][NFO][ClientService][PipeHost] Started".
        /// </summary>
        internal static string FormatEntry(string type, string[] tags, string message)
        {
            // Uses local time, not UTC.
            return $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}][{type}]{string.Concat(tags.Select(t => $"[{t}]"))} {message}";
        }

        private void Write(string type, string message)
        {
            // The lock is held while each logger writes, so writes from all threads run one at a
            // time and a slow logger delays every caller.
            lock (_root._loggers)
            {
                foreach (var logger in _root._loggers)
                {
                    // A failing logger must not stop the caller.
                    try
                    {
                        logger.Write(type, _tags, message);
                    }
                    catch { }
                }
            }
        }
    }
}
