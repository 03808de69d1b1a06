/*
 * Gives each handler an id: an app handler's AppId, otherwise its type's full name.
 */
using WELTERIA.Client.MessageHandlers;

namespace WELTERIA.Client
{
    public static class MessageHandlerExtension
    {
        public static string GetMessageHandlerId(this IMessageHandler messageHandler)
        {
            return (messageHandler is AppMessageHandler appMessageHandler) ? appMessageHandler.AppId : messageHandler.GetType().FullName;
        }
    }
}
