/*
 * Notification payload with a title and message, tagged "DocumentReceived".
 */
namespace WELTERIA.Client
{
    public class DocumentReceivedNotification
    {
        public const string PipeMessageType = "DocumentReceived";

        public string Title { get; set; }
        public string Message { get; set; }
    }
}
