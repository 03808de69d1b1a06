/*
 * Wraps an inner custom logger so COM clients can receive its messages as events. The four events
 * do not store handlers themselves; each add and remove goes straight to the inner logger. The
 * inner logger is created only by the internal constructor, which Factory.CreateCustomLogger
 * calls. The Logger override hands that same inner object to LoggerBase.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.Core
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICustomLoggerEvents))]
    [Guid("C38E06D0-32AB-4278-A5E0-FC11185976D2")]
    [ProgId("IxsaTro.COM.Core.CustomLogger")]
    public class CustomLogger : LoggerBase, ILogger
    {
        private readonly IxsaTro.Core.CustomLogger _logger;
        internal override IxsaTro.Core.ILogger Logger => _logger;

        /// <summary>
        /// Subscribing here attaches the handler to the inner logger's event, so the handler fires
        /// whenever the inner logger raises it. ComSourceInterfaces lets COM clients sink it.
        /// </summary>
        public event IxsaTro.Core.CustomLoggerActionDelegate LogDebug
        {
            add => _logger.LogDebug += value;
            remove => _logger.LogDebug -= value;
        }

        public event IxsaTro.Core.CustomLoggerActionDelegate LogError
        {
            add => _logger.LogError += value;
            remove => _logger.LogError -= value;
        }

        public event IxsaTro.Core.CustomLoggerActionDelegate LogInfo
        {
            add => _logger.LogInfo += value;
            remove => _logger.LogInfo -= value;
        }

        public event IxsaTro.Core.CustomLoggerActionDelegate LogWarning
        {
            add => _logger.LogWarning += value;
            remove => _logger.LogWarning -= value;
        }

        /// <summary>
        /// This constructor exists so the class stays COM-creatable, but it always throws. Any
        /// working instance must therefore come from Factory.
        /// </summary>
        public CustomLogger()
        {
            throw new InvalidOperationException($"{this.GetType().Name} couldn't be instantiated manually. Use Factory instead.");
        }

        internal CustomLogger(string loggerId)
        {
            _logger = new IxsaTro.Core.CustomLogger(loggerId);
        }
    }
}
