/*
 * Publishes the agent table to COM by closing the generic change-tracking table over the agent
 * data, entity, wrapper and query-result types.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("83423A1F-2765-4548-BAA0-90E369CA8749")]
    [ProgId("IxsaTro.COM.App.Entities.TblICAGENT")]
    public class TblICAGENT : DbChangeTracableTable<AgentTbl, AgentEntity, IEntityICAGENT, EntityICAGENT, IQueryResultICAGENT, QueryResultICAGENT>, ITblICAGENT
    {
        public TblICAGENT() : base()
        { }

        /// <summary>
        /// The public constructor is for COM creation, while this internal one wraps a table built
        /// inside this assembly.
        /// </summary>
        internal TblICAGENT(AgentTbl actualTable) : base(actualTable)
        {  }
    }
}
