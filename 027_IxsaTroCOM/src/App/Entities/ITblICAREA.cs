/*
 * Declares the dual COM table interface for ICAREA records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultICAREA, and
 * delete by key, which returns an int. The tracked insert and update also take a user string and
 * sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("1EBECD26-B73D-43D6-B009-F2FDAEB958A7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblICAREA
    {
        [DispId(1)]
        IEntityICAREA CreateEntity();

        [DispId(2)]
        IEntityICAREA Insert(IEntityICAREA comEntity);

        [DispId(3)]
        IEntityICAREA Update(IEntityICAREA comEntity);

        [DispId(4)]
        IQueryResultICAREA GetAll();

        [DispId(5)]
        IEntityICAREA Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityICAREA InsertTracked(IEntityICAREA comEntity, string user);

        [DispId(101)]
        IEntityICAREA UpdateTracked(IEntityICAREA comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
