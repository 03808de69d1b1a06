/*
 * Watches the handler chain for RPC requests whose JSON object content has a Type field equal to
 * Document.Received, and raises a fixed notification through an optional callback. The message is
 * then forwarded to Next whenever Next is set, because any exception from detection or from the
 * callback is logged and swallowed.
 */
using System;
using System.Threading.Tasks;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.MessageHandlers
{
    public class DocumentReceivedNotifier
        : MessageHandlerNode
    {
        public const string DocumentReceivedType = "Document.Received";

        private readonly ILog? _log;
        private readonly Action<DocumentReceivedNotification>? _onDocumentReceived;

        public DocumentReceivedNotifier(
            ILog? log,
            IMessageHandler? next,
            Action<DocumentReceivedNotification>? onDocumentReceived)
            : base(next)
        {
            // A sub log is created only when a log is given, and every later log call tolerates
            // null.
            _log = log?.CreateSubLog<DocumentReceivedNotifier>();
            _onDocumentReceived = onDocumentReceived;
        }

        public override async Task ProcessMessageAsync(IMessageContext context)
        {
            // Notification runs before forwarding, so the callback has fired even if a later
            // handler fails.
            TryNotifyDocumentReceived(context?.Request);

            if (Next != null)
            {
                await Next.ProcessMessageAsync(context!);
            }
        }

        private void TryNotifyDocumentReceived(MessageRequest? request)
        {
            try
            {
                if (request is null || !request.IsRemoteCall())
                {
                    return;
                }

                var jsonObject = request.Content as JsonObject;
                if (jsonObject is null)
                {
                    return;
                }

                // A missing Type field ends detection, as does any other value. The match is exact
                // and case-sensitive, so 'document.received' is ignored.
                if (!jsonObject.TryGetString("Type", out var messageType)
                    || messageType != DocumentReceivedType)
                {
                    return;
                }

                var notification = new DocumentReceivedNotification
                {
                    Title = "Document Received",
                    Message = "A new document has been received."
                };

                _log?.Info("Document.Received webhook detected.");
                _onDocumentReceived?.Invoke(notification);
            }
            catch (Exception ex)
            {
                _log?.Error($"Failed to raise Document.Received notification: {ex}");
            }
        }
    }
}
