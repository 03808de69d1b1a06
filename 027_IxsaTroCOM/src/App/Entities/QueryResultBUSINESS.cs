using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// Query result for business rows. Its columns follow EntityBUSINESS.VfpDataStructureArr.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("93EC3886-8EE0-47C4-AFCB-2DCF0578E8EF")]
    [ProgId("IxsaTro.COM.App.Entities.QueryResultBUSINESS")]
    public class QueryResultBUSINESS : DbQueryResult<IEntityBUSINESS>, IQueryResultBUSINESS
    {
        public override object[,] GetDataStructureArray() => EntityBUSINESS.VfpDataStructureArr;
    }
}
