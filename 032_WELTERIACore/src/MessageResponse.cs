using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// A response without a fail reason header is a success.
    /// </summary>
    public class MessageResponse
    {
        public MessageHeaders Headers { get; set; } = new MessageHeaders();
        public IJsonValue Content { get; set; }
    }
}
