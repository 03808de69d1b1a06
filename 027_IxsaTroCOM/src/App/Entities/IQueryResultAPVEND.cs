/*
 * Exposes a set of APVEND records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("B45D411B-81BD-41E6-A244-5B3A56C4C47A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultAPVEND
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityAPVEND GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
