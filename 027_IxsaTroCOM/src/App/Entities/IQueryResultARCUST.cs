/*
 * Exposes a set of ARCUST records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("5A0BF124-3788-4034-A7C7-09FAA1D11BFB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultARCUST
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityARCUST GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
