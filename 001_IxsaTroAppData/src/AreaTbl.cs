/*
 * Maps area records to the ICAREA table, with AreaTbl supplying the generic table calls and
 * AreaEntity the column mapping.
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

    public class AreaTbl : DbBaseTable<AreaEntity>
    {
        internal AreaTbl(IDbConnector connector) : base(connector)
        {
        }
    }

    [VfpDbTable(TableName = "ICAREA")]
    [DbTable]
    public class AreaEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// The only primary field; its string value is the key passed to Get and Delete.
        /// </summary>
        [VfpDbField(FieldName = "area")]
        [DbField(Primary = true)]

        public string area { get; set; }

        [VfpDbField(FieldName = "desp")]
        [DbField(Primary = false)]

        public string desp { get; set; }

        /// <summary>
        /// A decimal, so a new entity holds 0 here until it is set.
        /// </summary>
        [VfpDbField(FieldName = "target")]
        [DbField(Primary = false)]

        public decimal target { get; set; }

    }

    #endregion
}
