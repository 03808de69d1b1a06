/*
 * Adapts the core ILog to IVfpLogger. Each level method forwards the message unchanged, and
 * CreateSubLogger wraps the named sub-log in a new adapter, so sub-loggers can nest to any depth.
 */
using WELTERIA.Core;

namespace WELTERIA.Client.VFP
{
    internal class VfpLogger : IVfpLogger
    {
        private readonly ILog _log;

        public VfpLogger(ILog log)
        {
            _log = log;
        }

        public IVfpLogger CreateSubLogger(string subLoggerName) =>
            new VfpLogger(_log.CreateSubLog(subLoggerName));

        public void LogDebug(string message)
        {
            _log.Debug(message);
        }

        public void LogInfo(string message)
        {
            _log.Info(message);
        }

        public void LogWarning(string message)
        {
            _log.Warning(message);
        }

        public void LogError(string message)
        {
            _log.Error(message);
        }
    }
}
