/*
 * Read-only view of an incoming request. Content is converted once in the constructor, so later
 * reads return that same mapped snapshot.
 */
using WELTERIA.Core;

namespace WELTERIA.Client.VFP
{
    internal class VfpMessageRequest : IVfpMessageRequest
    {
        private readonly MessageRequest _request;

        public string SourceNodeId => _request.SourceNodeId;
        public string TargetNodeId => _request.TargetNodeId;
        public IVfpMessageHeaders Headers { get; }
        public object Content { get; }

        public VfpMessageRequest(MessageRequest request)
        {
            _request = request;
            Headers = new VfpMessageHeader(_request.Headers);
            Content = VfpDataMapper.MapFrom(_request.Content);
        }
    }
}
