using System.Threading.Tasks;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.IO.Pipes
{
    public static class PipeChannelExtension
    {
        /// <summary>
        /// Sends a handler's result over the pipe as a Status/Result pair.
        /// </summary>
        public static async Task SendMessageResponseAsync(
            this IPipeChannel pipeChannel,
            string messageType,
            MessageResponse messageResponse,
            ILog? log = null)
        {
            // On failure the status is the fail reason and the content is still sent as the
            // result.
            if (messageResponse.IsFailure())
            {
                log?.Error(
                    $"Failed to invoke {messageType}: [{messageResponse.Headers.GetFailReason()}] " +
                    $"{messageResponse.Headers.GetFailMessage()}");
                if (messageResponse.Content != null)
                {
                    log?.Debug(messageResponse.Content.ToString()!);
                }

                await pipeChannel.SendMessageAsync(
                    messageType,
                    new
                    {
                        Status = messageResponse.Headers.GetFailReason(),
                        Result = messageResponse.Content
                    });
            }
            else
            {
                // Successful results always carry the literal status "Ok".
                await pipeChannel.SendMessageAsync(
                    messageType,
                    new
                    {
                        Status = "Ok",
                        Result = messageResponse.Content
                    });
            }
        }
    }
}
