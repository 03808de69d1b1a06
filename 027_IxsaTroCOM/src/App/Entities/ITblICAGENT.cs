/*
 * Declares the dual COM table interface for ICAGENT records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultICAGENT, and
 * delete by key, which returns an int. The tracked insert and update also take a user string and
 * sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("4A56DA75-7CE1-475A-A3CE-783F4EA087AE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblICAGENT
    {
        [DispId(1)]
        IEntityICAGENT CreateEntity();

        [DispId(2)]
        IEntityICAGENT Insert(IEntityICAGENT comEntity);

        [DispId(3)]
        IEntityICAGENT Update(IEntityICAGENT comEntity);

        [DispId(4)]
        IQueryResultICAGENT GetAll();

        [DispId(5)]
        IEntityICAGENT Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityICAGENT InsertTracked(IEntityICAGENT comEntity, string user);

        [DispId(101)]
        IEntityICAGENT UpdateTracked(IEntityICAGENT comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
