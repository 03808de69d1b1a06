/*
 * Maps business records to the BUSINESS table through BusinessTbl's generic calls and
 * BusinessEntity's column attributes.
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

    public class BusinessTbl : DbBaseTable<BusinessEntity>
    {
        internal BusinessTbl(IDbConnector connector) : base(connector)
        {
        }
    }

    [VfpDbTable(TableName = "BUSINESS")]
    [DbTable]
    public class BusinessEntity : DbChangeTracableEntity
    {
        /// <summary>
        /// Property names differ from column names here: FieldName ties Code to the business
        /// column, so the column name lives only in the attribute, and the property can be renamed
        /// without changing it.
        /// </summary>
        [VfpDbField(FieldName = "business")]
        [DbField(Primary = true)]

        public string Code { get; set; }

        [VfpDbField(FieldName = "desp")]
        [DbField(Primary = false)]

        public string Description { get; set; }

    }

    #endregion
}
