using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// Query result for agent rows. Its columns follow EntityICAGENT.VfpDataStructureArr.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C1BAE53A-08AA-4C5E-BBAA-5FB23D663D0C")]
    [ProgId("IxsaTro.COM.App.Entities.QueryResultICAGENT")]
    public class QueryResultICAGENT : DbQueryResult<IEntityICAGENT>, IQueryResultICAGENT
    {
        public override object[,] GetDataStructureArray() => EntityICAGENT.VfpDataStructureArr;
    }
}
