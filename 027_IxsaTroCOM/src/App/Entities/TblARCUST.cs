/*
 * Publishes the customer table to COM by closing the generic change-tracking table over the
 * customer data, entity, wrapper and query-result types.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EB2EA30F-98D4-4C08-9129-A175B1F717D0")]
    [ProgId("IxsaTro.COM.App.Entities.TblARCUST")]
    public class TblARCUST : DbChangeTracableTable<CustomerTbl, CustomerEntity, IEntityARCUST, EntityARCUST, IQueryResultARCUST, QueryResultARCUST>, ITblARCUST
    {
        public TblARCUST() : base()
        { }

        /// <summary>
        /// The public constructor is for COM creation, while this internal one wraps a table built
        /// inside this assembly.
        /// </summary>
        internal TblARCUST(CustomerTbl actualTable) : base(actualTable)
        {  }
    }
}
