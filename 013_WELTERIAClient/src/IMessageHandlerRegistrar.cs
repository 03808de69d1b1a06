/*
 * Declares the sink through which handlers register client application descriptions, as
 * AppMessageHandler.Init does.
 */
using WELTERIA.Core;

namespace WELTERIA.Client
{
    public interface IMessageHandlerRegistrar
    {
        void RegisterApplication(ClientAppInfo appInfo);
    }
}
