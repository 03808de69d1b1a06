/*
 * Exposes a set of ICAREA records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("5E7F8F0D-9972-4702-9BC1-5D7B84DE03B9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultICAREA
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityICAREA GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
