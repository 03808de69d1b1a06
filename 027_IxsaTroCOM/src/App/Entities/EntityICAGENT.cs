/*
 * Exposes an agent record to COM with five properties that forward to the wrapped AppEntity. It
 * returns a static array describing the stored fields, so name-based mapping can line up rows with
 * properties.
 */
using System.Runtime.InteropServices;
using IxsaTro.App.Data;
using IxsaTro.COM.Core.Table;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("65B20DBF-C8A2-4F90-8CFB-1FC86D866A0F")]
    [ProgId("IxsaTro.COM.App.Entities.EntityICAGENT")]
    public class EntityICAGENT : DbChangeTracableEntity<AgentEntity>, IEntityICAGENT
    {
        /// <summary>
        /// TARGET and COMMISION1 are the only rows here with a nonzero last value, and both match
        /// decimal properties. When DbEntityPropMapper sets them, it converts incoming values with
        /// Convert.ChangeType, so a double 12.5 becomes 12.5m.
        /// </summary>
        internal static readonly object[,] VfpDataStructureArr = new object[,]
        {
                { "AGENT",      "C", 12, 0 },
                { "DESP",       "C", 40, 0 },
                { "TARGET",     "N", 17, 2 },
                { "COMMISION1", "N", 5,  2 },
                { "LOCATION",   "C", 24, 0 },
                { "CREATED_BY", "C", 8,  0 },
                { "UPDATED_BY", "C", 8,  0 },
                { "CREATED_ON", "T", 8,  0 },
                { "UPDATED_ON", "T", 8,  0 },
        };

        public string agent { get => AppEntity.agent; set => AppEntity.agent = value; }
        public string desp { get => AppEntity.desp; set => AppEntity.desp = value; }
        /// <summary>
        /// Both numeric properties are plain decimal, so a null value from
        /// DbEntityPropMapper.SetFieldValues fails in Convert.ChangeType instead of being stored.
        /// </summary>
        public decimal target { get => AppEntity.target; set => AppEntity.target = value; }
        public decimal commision1 { get => AppEntity.commision1; set => AppEntity.commision1 = value; }
        public string location { get => AppEntity.location; set => AppEntity.location = value; }


        public override object[,] GetDataStructureArray() => VfpDataStructureArr;

        public EntityICAGENT() : base()
        {
        }
    }
}
