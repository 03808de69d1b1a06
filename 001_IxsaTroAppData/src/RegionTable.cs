/*
 * Declares the region table and its row type: RegionTbl adds nothing to DbBaseTable, and
 * RegionEntity maps to ICREGION with the string region as its only primary key, plus the inherited
 * audit columns.
 */
using IxsaTro.Data.Attributes;
using IxsaTro.Data.DbConnectors.Vfp;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.App.Data
{
    public class RegionTbl : DbBaseTable<RegionEntity>
    {
        internal RegionTbl(IDbConnector connector) : base(connector)
        {

        }
    }

    [DbTable()]
    [VfpDbTable(TableName = "ICREGION")]
    public class RegionEntity : DbChangeTracableEntity
    {
        [DbField(Primary = true)]
        [VfpDbField(FieldName = "region")]
        public string region { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "desp")]
        public string desp { get; set; }
        [DbField()]
        [VfpDbField(FieldName = "target")]
        public decimal target { get; set; }


    }
}
