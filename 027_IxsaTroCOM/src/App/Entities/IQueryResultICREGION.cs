/*
 * Exposes a set of ICREGION records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("785B4299-C38B-4036-B5A6-6B82476A1E88")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultICREGION
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityICREGION GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
