/*
 * An incoming message with source and target node ids, headers and content.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpMessageRequest
    {
        string SourceNodeId { get; }
        string TargetNodeId { get; }
        IVfpMessageHeaders Headers { get; }
        object Content { get; }
    }
}
