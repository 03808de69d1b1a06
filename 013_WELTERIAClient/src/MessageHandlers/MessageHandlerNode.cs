/*
 * Serves as the base for handlers linked into a chain through a settable Next. By default Init
 * passes the registrar down the chain. Disposal disposes Next when it is disposable and then
 * clears it, so disposing the head cascades through nodes that follow this pattern.
 */
using System;
using System.Threading.Tasks;

namespace WELTERIA.Client.MessageHandlers
{
    public abstract class MessageHandlerNode
        : IMessageHandler, IDisposable
    {
        #region <Properties...>

        public IMessageHandler Next { get; set; }

        #endregion

        #region <Construction...>

        public MessageHandlerNode()
        {
        }

        public MessageHandlerNode(IMessageHandler next)
        {
            Next = next;
        }

        /// <summary>
        /// The finalizer calls OnDispose(false), which does nothing in this base, and swallows any
        /// exception.
        /// </summary>
        ~MessageHandlerNode()
        {
            try
            {
                OnDispose(false);
            }
            catch
            {
                // Ignore
            }
        }

        #endregion

        public void Dispose()
        {
            try
            {
                // Exceptions from OnDispose are swallowed, so Dispose does not throw.
                OnDispose(true);
            }
            catch
            {
                // Ignore
            }
        }

        #region <IMessageHandler Implementations...>

        public virtual void Init(IMessageHandlerRegistrar registrar)
        {
            Next?.Init(registrar);
        }

        public abstract Task ProcessMessageAsync(IMessageContext context);

        #endregion

        #region <Virtual Methods...>

        /// <summary>
        /// Overrides such as the dispatcher's call base.OnDispose last, so Next is still disposed
        /// after their own cleanup.
        /// </summary>
        protected virtual void OnDispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    (Next as IDisposable)?.Dispose();
                }
                catch
                {
                    // Ignore
                }
                Next = null;
            }
        }

        #endregion
    }
}
