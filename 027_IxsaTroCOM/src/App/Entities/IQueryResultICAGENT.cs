/*
 * Exposes a set of ICAGENT records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("0F6F4E10-12B2-44A7-8D33-CA1313DC3B96")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultICAGENT
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityICAGENT GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
