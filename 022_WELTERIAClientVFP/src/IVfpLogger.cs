/*
 * A logger with debug, info, warning and error levels that can create a named sub-logger.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpLogger
    {
        IVfpLogger CreateSubLogger(string subLoggerName);
        void LogDebug(string message);
        void LogInfo(string message);
        void LogWarning(string message);
        void LogError(string message);
    }
}
