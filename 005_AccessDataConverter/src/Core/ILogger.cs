/*
 * Sink behind ILog, with one write method per level and optional tags; Program gets instances from
 * logger factories.
 */
namespace AccessDataConverter.Core
{
    public interface ILogger
    {
        void WriteDebug(string message, params string[] tags);
        void WriteInfo(string message, params string[] tags);
        void WriteWarning(string message, params string[] tags);
        void WriteError(string message, params string[] tags);
    }
}
