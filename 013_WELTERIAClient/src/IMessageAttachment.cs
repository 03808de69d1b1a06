/*
 * Declares access to a message's attachments. Incoming attachments are addressed by index and read
 * as streams along with their info, and outgoing ones are sent from a stream with caller-supplied
 * info.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Core;

namespace WELTERIA.Client
{
    public interface IMessageAttachment
    {
        int IncomingAttachmentCount { get; }
        AttachmentInfo GetIncomingAttachmentInfo(int index);
        Task<Stream> ReadAttachmentAsync(int index, out AttachmentInfo attachmentInfo, CancellationToken cancellationToken = default);
        Task SendAttachmentAsync(Stream uploadStream, AttachmentInfo attachmentInfo, CancellationToken cancellationToken = default);
    }
}
