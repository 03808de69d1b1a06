/*
 * Maps bank records to the BANK table: BankTbl carries the generic calls, and BankEntity ties
 * bankcode and bankname to their columns.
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

    public class BankTbl : DbBaseTable<BankEntity>
    {
        internal BankTbl(IDbConnector connector) : base(connector)
        {
        }
    }

    [VfpDbTable(TableName = "BANK")]
    [DbTable]
    public class BankEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// The primary field, so a bank is read or deleted by its bankcode string.
        /// </summary>
        [VfpDbField(FieldName = "bankcode")]
        [DbField(Primary = true)]

        public string bankcode { get; set; }

        [VfpDbField(FieldName = "bankname")]
        [DbField(Primary = false)]

        public string bankname { get; set; }

    }

    #endregion
}
