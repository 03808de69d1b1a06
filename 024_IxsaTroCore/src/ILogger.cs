namespace IxsaTro.Core
{
    /// <summary>
    /// A sink for log lines; Id is the key it is registered and removed under.
    /// </summary>
    public interface ILogger
    {
        string Id { get; }

        void Debug(string message);

        void Error(string message);

        void Info(string message);

        void Warning(string message);
    }
}
