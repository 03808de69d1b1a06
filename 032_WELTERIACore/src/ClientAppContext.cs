using System.Collections.Generic;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core
{
    /// <summary>
    /// One context (such as a company) of an application, listed for a SYS GetAppContext call.
    /// </summary>
    public class ClientAppContext
    {
        public string ContextId { get; set; }
        public string ContextName { get; set; }
        public List<string> ContextTypes { get; set; } = new List<string>();
        public IJsonValue ContextState { get; set; }
    }
}
