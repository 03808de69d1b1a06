/*
 * Exposes a business record to COM: its two properties forward to the wrapped AppEntity, and
 * GetDataStructureArray returns one shared static array describing the stored fields.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("76E8C714-3872-4F01-BA2E-EEA94F1D22C0")]
    [ProgId("IxsaTro.COM.App.Entities.EntityBUSINESS")]
    public class EntityBUSINESS : DbChangeTracableEntity<BusinessEntity>, IEntityBUSINESS
    {
        internal static readonly object[,] VfpDataStructureArr = new object[,]
        {
                { "BUSINESS", "C", 15, 0 },
                { "DESP",     "C", 40, 0 },
                { "CREATED_BY", "C", 8,  0 },
                { "UPDATED_BY", "C", 8,  0 },
                { "CREATED_ON", "T", 8,  0 },
                { "UPDATED_ON", "T", 8,  0 },
        };

        /// <summary>
        /// The COM names business and desp differ from the wrapped Code and Description.
        /// DbEntityPropMapper matches rows by property name, so if it is given this type, row
        /// BUSINESS finds business here, and renaming it makes that mapper's constructor throw.
        /// </summary>
        public string business { get => AppEntity.Code; set => AppEntity.Code = value; }
        public string desp { get => AppEntity.Description; set => AppEntity.Description = value; }

        public override object[,] GetDataStructureArray() => VfpDataStructureArr;

        public EntityBUSINESS() : base()
        {
        }
    }
}
