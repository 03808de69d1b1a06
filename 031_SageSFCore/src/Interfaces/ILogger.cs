namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// Log sink handed to a service provider.
    /// </summary>
    public interface ILogger
    {
        void Debug(string msg);

        void Error(string msg);

        void Info(string msg);

        void Warning(string msg);
    }
}
