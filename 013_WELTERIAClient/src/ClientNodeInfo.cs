using System.Collections.Generic;
using WELTERIA.Core;

namespace WELTERIA.Client
{
    /// <summary>
    /// What this node registers with the message hub after every (re)connect.
    /// </summary>
    public class ClientNodeInfo
    {
        public List<ClientAppInfo> ApplicationList { get; set; }
        public List<string> SubTenantRefs { get; set; }
    }
}
