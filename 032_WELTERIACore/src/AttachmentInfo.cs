namespace WELTERIA.Core
{
    /// <summary>
    /// An attachment of a message, carried in its Attachments header; the data itself is streamed
    /// under the streaming id.
    /// </summary>
    public class AttachmentInfo
    {
        public string StreamingId { get; set; }
    }
}
