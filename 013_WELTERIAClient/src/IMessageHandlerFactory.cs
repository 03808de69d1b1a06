/*
 * Declares a factory that builds a message handler from a log, an application configuration and
 * string arguments.
 */
using WELTERIA.Core;
using WELTERIA.Core.Configuration;

namespace WELTERIA.Client
{
    public interface IMessageHandlerFactory
    {
        IMessageHandler Create(ILog log, AppConfig config, string[] args);
    }
}
