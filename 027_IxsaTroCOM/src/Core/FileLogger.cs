/*
 * Wraps an inner file logger for COM and hands it to LoggerBase through the Logger override. Only
 * the internal constructor builds it, and Factory.CreateFileLogger passes the logger id and log
 * file path to that constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.Core
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("92425615-920B-4840-9EBB-DE5FB0D8E435")]
    [ProgId("IxsaTro.COM.Core.FileLogger")]
    public class FileLogger : LoggerBase, ILogger
    {
        private readonly IxsaTro.Core.FileLogger _logger;
        internal override IxsaTro.Core.ILogger Logger => _logger;

        /// <summary>
        /// Direct creation always throws, so a COM client that creates this class by ProgId gets an
        /// error, not a logger without an inner logger.
        /// </summary>
        public FileLogger()
        {
            throw new InvalidOperationException($"{this.GetType().Name} couldn't be instantiated manually. Use Factory instead.");
        }

        internal FileLogger(string loggerId, string logFile)
        {
            _logger = new IxsaTro.Core.FileLogger(loggerId, logFile);
        }
    }
}
