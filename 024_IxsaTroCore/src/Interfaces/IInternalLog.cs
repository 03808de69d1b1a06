namespace IxsaTro.Core.Interfaces
{
    /// <summary>
    /// The library's own log, written only while the internal log is enabled.
    /// </summary>
    public interface IInternalLog
    {
        IInternalLog CreateSubLog(string name);

        void Debug(string message);

        void Error(string message);

        void Info(string message);

        void Warning(string message);
    }
}
