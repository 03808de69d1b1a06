/*
 * Declares what a handler sees for one invocation: its id, the incoming request, a settable
 * response, and access to attachments and streams.
 */
using WELTERIA.Core;

namespace WELTERIA.Client
{
    public interface IMessageContext
    {
        string InvocationId { get; }
        MessageRequest Request { get; }
        MessageResponse Response { get; set; }
        IMessageAttachment Attachment { get; }
        IStreamIO StreamIO { get; }

        // To extend or restart timeout span.
        void RequestTimeoutExtensionAsync();
    }
}
