using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    public class MessageRequest
    {
        public string SourceNodeId { get; set; }
        public string TargetNodeId { get; set; }
        public MessageHeaders Headers { get; set; } = new MessageHeaders();
        public IJsonValue Content { get; set; }
    }
}
