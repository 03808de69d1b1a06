namespace IxsaTro.Core
{
    /// <summary>
    /// Hands each line to every registered sink.
    /// </summary>
    public interface ILog
    {
        void AddLogger(ILogger logger);

        void RemoveLogger(string loggerId);

        void EnableInternalLog(bool enabled);

        void Debug(string message);

        void Error(string message);

        void Info(string message);

        void Warning(string message);
    }
}
