/*
 * Fans each message out to every registered logger. The loggers are held in a static dictionary
 * keyed by Id, so every Log instance shares one set. The nested internal log adds a bracketed
 * prefix chain and forwards only while internal logging is enabled. The public methods bypass that
 * switch.
 */
using System.Collections.Generic;
using System.Diagnostics;

using IxsaTro.Core.Interfaces;

namespace IxsaTro.Core
{
    public class Log : ILog
    {
        private class InternalLog : IInternalLog
        {
            private readonly string _prefix;

            public InternalLog(string prefix)
            {
                _prefix = prefix;
            }

            public IInternalLog CreateSubLog(string name)
            {
                // For example, Internal.CreateSubLog("Net") gives the prefix "[INTERNAL][Net]", so
                // a message "up" is sent as "[INTERNAL][Net] up".
                return new InternalLog(_prefix + "[" + name + "]");
            }

            public void Debug(string message)
            {
                // Reads the outer static flag, so calling EnableInternalLog on any Log instance
                // affects all internal logs and sub-logs.
                if (_enableInternalLog)
                    LogDebug(_prefix + " " + message);
            }

            public void Error(string message)
            {
                if (_enableInternalLog)
                    LogError(_prefix + " " + message);
            }

            public void Info(string message)
            {
                if (_enableInternalLog)
                    LogInfo(_prefix + " " + message);
            }

            public void Warning(string message)
            {
                if (_enableInternalLog)
                    LogWarning(_prefix + " " + message);
            }
        }

        public static IInternalLog Internal { get; } = new InternalLog("[INTERNAL]");

        private static Dictionary<string, ILogger> _loggers = new Dictionary<string, ILogger>();
        private static bool _enableInternalLog = false;

        private static void LogDebug(string message)
        {
            // Enumerates the live dictionary. Adding or removing a logger from inside a logger
            // callback throws.
            foreach (var logger in _loggers.Values)
            {
                logger.Debug(message);
            }
        }

        private static void LogError(string message)
        {
            foreach (var logger in _loggers.Values)
            {
                logger.Error(message);
            }
        }

        private static void LogInfo(string message)
        {
            foreach (var logger in _loggers.Values)
            {
                logger.Info(message);
            }
        }

        private static void LogWarning(string message)
        {
            foreach (var logger in _loggers.Values)
            {
                logger.Warning(message);
            }
        }

        public void AddLogger(ILogger logger)
        {
            // Adding a second logger with an existing Id throws, so remove the old one first to
            // replace it.
            _loggers.Add(logger.Id, logger);
        }

        public void RemoveLogger(string loggerId)
        {
            _loggers.Remove(loggerId);
        }

        public void EnableInternalLog(bool enabled)
        {
            _enableInternalLog = enabled;
        }

        public void Debug(string message)
        {
            LogDebug(message);
        }

        public void Error(string message)
        {
            LogError(message);
        }

        public void Info(string message)
        {
            LogInfo(message);
        }

        public void Warning(string message)
        {
            LogWarning(message);
        }
    }
}
