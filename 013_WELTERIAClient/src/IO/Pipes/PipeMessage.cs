/*
 * Holds a pipe message as a type name and a JSON payload.
 */
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.IO.Pipes
{
    public class PipeMessage
    {
        public string Type { get; set; }
        public IJsonValue Payload { get; set; }
    }
}
