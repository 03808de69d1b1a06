/*
 * Routes each message to one of several handlers, chosen by the request's application id, and
 * falls back to the next node in the chain. The constructor files handlers under their handler id,
 * ignoring case. Init initialises each of them before the rest of the chain, and disposal disposes
 * those that are disposable before the base disposes Next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WELTERIA.Core;

namespace WELTERIA.Client.MessageHandlers
{
    public class AppDispatcherMessageHandler
        : MessageHandlerNode
    {
        #region <Private Members...>

        private readonly Dictionary<string, IMessageHandler> _messageHandlerLut;

        #endregion

        #region <Constructors...>

        public AppDispatcherMessageHandler(
            IEnumerable<IMessageHandler> messageHandlers)
        {
            // ToDictionary throws when two handlers share an id, ignoring case, so 'App' and 'app'
            // cannot both be passed in.
            _messageHandlerLut = messageHandlers.ToDictionary(
                p => p.GetMessageHandlerId(),
                StringComparer.OrdinalIgnoreCase);
        }

        #endregion

        #region <MessageHandler Overrides...>

        public override void Init(IMessageHandlerRegistrar registrar)
        {
            foreach (var messageHandler in _messageHandlerLut.Values)
            {
                messageHandler.Init(registrar);
            }

            base.Init(registrar);
        }

        public override async Task ProcessMessageAsync(IMessageContext context)
        {
            string appId = context.Request.Headers.GetAppId();

            // A blank or unknown app id is not an error at this point: the request passes to Next,
            // and it gets an error response only when there is no Next.
            if (!string.IsNullOrWhiteSpace(appId) &&
                _messageHandlerLut.TryGetValue(appId, out var handler))
            {
                await handler.ProcessMessageAsync(context);
            }
            else if (Next != null)
            {
                await Next.ProcessMessageAsync(context);
            }
            else
            {
                context.Response = context.Request.ResponseWithError(
                    "No handler suitable to handle request: " + context.InvocationId);
            }
        }

        protected override void OnDispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var messageHandler in _messageHandlerLut.Values)
                {
                    (messageHandler as IDisposable)?.Dispose();
                }
                _messageHandlerLut.Clear();
            }

            base.OnDispose(disposing);
        }

        #endregion
    }
}
