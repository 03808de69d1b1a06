/*
 * Exposes a bank record to COM clients: its properties read and write straight through to the
 * wrapped AppEntity, and GetDataStructureArray hands out one static array describing the stored
 * fields.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E1E8B42D-BFB6-43F2-9298-B33D72710DFE")]
    [ProgId("IxsaTro.COM.App.Entities.EntityBANK")]
    public class EntityBANK : DbChangeTracableEntity<BankEntity>, IEntityBANK
    {
        /// <summary>
        /// Each row gives a field name, a type letter and two numbers. DbEntityPropMapper matches
        /// column 0 case-insensitively to a public property name, and it keeps fields in row order.
        /// </summary>
        internal static readonly object[,] VfpDataStructureArr = new object[,]
        {
                { "BANKCODE",   "C", 4,  0 },
                { "BANKNAME",   "C", 60, 0 },
                { "CREATED_BY", "C", 8,  0 },
                { "UPDATED_BY", "C", 8,  0 },
                { "CREATED_ON", "T", 8,  0 },
                { "UPDATED_ON", "T", 8,  0 },
        };

        public string bankcode { get => AppEntity.bankcode; set => AppEntity.bankcode = value; }
        public string bankname { get => AppEntity.bankname; set => AppEntity.bankname = value; }

        public override object[,] GetDataStructureArray() => VfpDataStructureArr;

        public EntityBANK() : base()
        {
        }
    }
}
