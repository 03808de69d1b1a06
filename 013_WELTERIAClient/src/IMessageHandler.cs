/*
 * Declares a handler with an initialisation step that takes a registrar and an asynchronous step
 * that processes each message.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IMessageHandler
    {
        void Init(IMessageHandlerRegistrar registrar);
        Task ProcessMessageAsync(IMessageContext context);
    }
}
