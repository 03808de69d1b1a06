using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// Query result for area rows. Its columns follow EntityICAREA.VfpDataStructureArr.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B9768AC4-5F7E-4779-8FE5-A49396D0D596")]
    [ProgId("IxsaTro.COM.App.Entities.QueryResultICAREA")]
    public class QueryResultICAREA : DbQueryResult<IEntityICAREA>, IQueryResultICAREA
    {
        public override object[,] GetDataStructureArray() => EntityICAREA.VfpDataStructureArr;
    }
}
