using WELTERIA.Client;
using WELTERIA.Core;

namespace WELTERIA.Ext.Workspace
{
    public class WorkspaceUtil
    {
        /// <summary>
        /// The workspace module of the service. Which requests it relays is not known, so it binds no
        /// pipe message.
        /// </summary>
        public class ModuleBuilder : IMessageServiceModuleBuilder
        {
            private readonly ILog _log;

            public ModuleBuilder(ILog log)
            {
                _log = log.CreateSubLog("WorkspaceUtilHost");
            }

            public void BuildModule(IMessageService messageService, IMessageServiceActionBuilder actionBuilder)
            {
            }
        }
    }
}
