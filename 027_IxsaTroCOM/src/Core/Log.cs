using System.Runtime.InteropServices;
using IxsaTro.Core.Interfaces;

namespace IxsaTro.COM.Core
{
    /// <summary>
    /// COM face of IxsaTro.Core.Log. Every instance shares the sinks of that class, so a logger
    /// added here also receives the library's internal log once it is enabled.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6A084E3F-5B77-4782-BFC6-C04987C22006")]
    [ProgId("IxsaTro.COM.Core.Log")]
    public class Log : ILog
    {
        private readonly IxsaTro.Core.Log _log = new IxsaTro.Core.Log();

        internal static IInternalLog Internal => IxsaTro.Core.Log.Internal;

        /// <summary>
        /// Takes the loggers the factory creates; their wrapped logger is what gets registered.
        /// </summary>
        public void AddLogger(ILogger logger) => _log.AddLogger(((LoggerBase)logger).Logger);

        public void RemoveLogger(string loggerId) => _log.RemoveLogger(loggerId);

        public void EnableInternalLog(bool enabled) => _log.EnableInternalLog(enabled);

        public void Debug(string message) => _log.Debug(message);

        public void Error(string message) => _log.Error(message);

        public void Info(string message) => _log.Info(message);

        public void Warning(string message) => _log.Warning(message);
    }
}
