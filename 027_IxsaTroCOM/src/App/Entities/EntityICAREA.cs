/*
 * Exposes an area record to COM: its properties forward to the wrapped AppEntity, and
 * GetDataStructureArray returns one shared static array of field descriptions.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DB22E5E7-3C66-4C06-916C-1C079DD8B55C")]
    [ProgId("IxsaTro.COM.App.Entities.EntityICAREA")]
    public class EntityICAREA : DbChangeTracableEntity<AreaEntity>, IEntityICAREA
    {
        /// <summary>
        /// TARGET is the only row here with a nonzero last value, and its property is decimal. Keep
        /// the row order in step with any code that reads fields by index, because the mapper's
        /// indexes follow it.
        /// </summary>
        internal static readonly object[,] VfpDataStructureArr = new object[,]
        {
                { "AREA",       "C", 12, 0 },
                { "DESP",       "C", 40, 0 },
                { "TARGET",     "N", 17, 2 },
                { "CREATED_BY", "C", 8,  0 },
                { "UPDATED_BY", "C", 8,  0 },
                { "CREATED_ON", "T", 8,  0 },
                { "UPDATED_ON", "T", 8,  0 },
        };

        public string area { get => AppEntity.area; set => AppEntity.area = value; }
        public string desp { get => AppEntity.desp; set => AppEntity.desp = value; }
        public decimal target { get => AppEntity.target; set => AppEntity.target = value; }

        public override object[,] GetDataStructureArray() => VfpDataStructureArr;

        public EntityICAREA() : base()
        {
        }
    }
}
