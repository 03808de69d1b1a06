/*
 * Exposes a set of BANK records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("EDA80C2E-E7EA-4A02-A4C1-E05A3BFE6B4E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultBANK
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityBANK GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
