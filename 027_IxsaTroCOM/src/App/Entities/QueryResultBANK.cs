using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    /// <summary>
    /// Query result for bank rows. Its columns follow EntityBANK.VfpDataStructureArr.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6609F1A7-2F98-4D1E-9230-C49647B2854E")]
    [ProgId("IxsaTro.COM.App.Entities.QueryResultBANK")]
    public class QueryResultBANK : DbQueryResult<IEntityBANK>, IQueryResultBANK
    {
        public override object[,] GetDataStructureArray() => EntityBANK.VfpDataStructureArr;
    }
}
