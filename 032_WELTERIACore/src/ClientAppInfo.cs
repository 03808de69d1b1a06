using System.Collections.Generic;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// An application that this client node serves, as registered with the hub.
    /// </summary>
    public class ClientAppInfo
    {
        public string AppId { get; set; }
        public string AppName { get; set; }
        public List<string> AppTypes { get; set; } = new List<string>();
        public IJsonValue AppState { get; set; }
    }
}
