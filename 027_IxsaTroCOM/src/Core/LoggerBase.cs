namespace IxsaTro.COM.Core
{
    /// <summary>
    /// Common base of the COM loggers: each member forwards to the wrapped IxsaTro.Core logger,
    /// which Log registers in place of the wrapper.
    /// </summary>
    public abstract class LoggerBase
    {
        internal abstract IxsaTro.Core.ILogger Logger { get; }

        public string Id => Logger.Id;

        public void Debug(string message) => Logger.Debug(message);

        public void Error(string message) => Logger.Error(message);

        public void Info(string message) => Logger.Info(message);

        public void Warning(string message) => Logger.Warning(message);
    }
}
