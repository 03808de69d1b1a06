using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// Query result for customer rows. Its columns follow EntityARCUST.VfpDataStructureArr.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D0BED00F-3443-471E-8333-6779668C31A5")]
    [ProgId("IxsaTro.COM.App.Entities.QueryResultARCUST")]
    public class QueryResultARCUST : DbQueryResult<IEntityARCUST>, IQueryResultARCUST
    {
        public override object[,] GetDataStructureArray() => EntityARCUST.VfpDataStructureArr;
    }
}
