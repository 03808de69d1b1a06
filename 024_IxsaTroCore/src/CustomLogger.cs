/*
 * Sends each of the four severity calls to its matching event, so subscribers decide where output
 * goes. Nothing is stored or formatted here.
 */
namespace IxsaTro.Core
{
    public delegate void CustomLoggerActionDelegate(string message);

    public class CustomLogger : ILogger
    {
        public string Id { get; }

        /// <summary>
        /// Handlers are invoked synchronously on the caller's thread. If no handler is attached,
        /// the call is silently dropped.
        /// </summary>
        public event CustomLoggerActionDelegate LogDebug;
        public event CustomLoggerActionDelegate LogError;
        public event CustomLoggerActionDelegate LogInfo;
        public event CustomLoggerActionDelegate LogWarning;

        public CustomLogger(string loggerId)
        {
            Id = loggerId;
        }

        public void Debug(string message)
        {
            LogDebug?.Invoke(message);
        }

        public void Error(string message)
        {
            LogError?.Invoke(message);
        }

        public void Info(string message)
        {
            LogInfo?.Invoke(message);
        }

        public void Warning(string message)
        {
            LogWarning?.Invoke(message);
        }
    }
}
