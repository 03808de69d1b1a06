/*
 * Logging entry point for a conversion; Program attaches one ILogger per configured factory
 * through AddLogger before any message is written.
 */
namespace AccessDataConverter.Core
{
    public interface ILog
    {
        void AddLogger(ILogger logger);
        ILog CreateSubLog(string name);
        void Debug(string message, params string[] tags);
        void Info(string message, params string[] tags);
        void Warning(string message, params string[] tags);
        void Error(string message, params string[] tags);
    }
}
