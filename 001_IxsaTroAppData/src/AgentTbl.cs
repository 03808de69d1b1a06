/*
 * Maps agent records to the ICAGENT table: AgentTbl takes its insert, update, read and delete
 * calls from DbBaseTable, and AgentEntity ties each property to a column through its attributes.
 */
using IxsaTro.Data;
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;
using IxsaTro.Data.Interfaces;
using IxsaTro.Data.Extensions;

namespace IxsaTro.App.Data
{
    #region Interfaces

    #endregion

    #region Public Classes

    public class AgentTbl : DbBaseTable<AgentEntity>
    {
        /// <summary>
        /// Internal, so only code inside this assembly can build the table around a connector.
        /// </summary>
        internal AgentTbl(IDbConnector connector) : base(connector)
        {
        }
    }

    [VfpDbTable(TableName = "ICAGENT")]
    [DbTable]
    public class AgentEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// agent is the only field marked primary, so it is the string key that Get and Delete
        /// take.
        /// </summary>
        [VfpDbField(FieldName = "agent")]
        [DbField(Primary = true)]

        public string agent { get; set; }

        [VfpDbField(FieldName = "desp")]
        [DbField(Primary = false)]

        public string desp { get; set; }

        [VfpDbField(FieldName = "target")]
        [DbField(Primary = false)]

        public decimal target { get; set; }

        [VfpDbField(FieldName = "commision1")]
        [DbField(Primary = false)]

        public decimal commision1 { get; set; }

        [VfpDbField(FieldName = "location")]
        [DbField(Primary = false)]

        public string location { get; set; }

    }

    #endregion
}
