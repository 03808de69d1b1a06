/*
 * Publishes the bank table to COM by closing the generic change-tracking table over the bank data,
 * entity, wrapper and query-result types.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D2685B19-61EA-4A4D-8E06-1FAAF5431F82")]
    [ProgId("IxsaTro.COM.App.Entities.TblBANK")]
    public class TblBANK : DbChangeTracableTable<BankTbl, BankEntity, IEntityBANK, EntityBANK, IQueryResultBANK, QueryResultBANK>, ITblBANK
    {
        public TblBANK() : base()
        { }

        /// <summary>
        /// The public constructor is for COM creation, while this internal one wraps a table built
        /// inside this assembly.
        /// </summary>
        internal TblBANK(BankTbl actualTable) : base(actualTable)
        { }
    }
}
