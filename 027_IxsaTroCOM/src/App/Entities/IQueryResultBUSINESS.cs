/*
 * Exposes a set of BUSINESS records to COM as a count, indexed access to each entity, and
 * two-dimensional arrays for structure and table data.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("86C46088-4BEC-4D50-97DF-7659DC8526D7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQueryResultBUSINESS
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IEntityBUSINESS GetEntity(int index);

        [DispId(3)]
        object[,] GetDataStructureArray();

        [DispId(4)]
        object[,] GetDataTableArray();
    }
}
