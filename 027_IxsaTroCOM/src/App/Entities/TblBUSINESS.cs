/*
 * Publishes the business table to COM by closing the generic change-tracking table over the
 * business data, entity, wrapper and query-result types.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EA738CEA-84D9-4357-BDB3-2143FF8AAD35")]
    [ProgId("IxsaTro.COM.App.Entities.TblBUSINESS")]
    public class TblBUSINESS : DbChangeTracableTable<BusinessTbl, BusinessEntity, IEntityBUSINESS, EntityBUSINESS, IQueryResultBUSINESS, QueryResultBUSINESS>, ITblBUSINESS
    {
        public TblBUSINESS() : base()
        { }

        /// <summary>
        /// The public constructor is for COM creation, while this internal one wraps a table built
        /// inside this assembly.
        /// </summary>
        internal TblBUSINESS(BusinessTbl actualTable) : base(actualTable)
        {  }
    }
}
