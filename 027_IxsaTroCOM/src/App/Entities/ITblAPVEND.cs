/*
 * Declares the dual COM table interface for APVEND records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultAPVEND, and
 * delete by key, which returns an int. The tracked insert and update also take a user string and
 * sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("164815EF-67F3-4740-8C2E-9DC311F14961")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblAPVEND
    {
        [DispId(1)]
        IEntityAPVEND CreateEntity();

        [DispId(2)]
        IEntityAPVEND Insert(IEntityAPVEND comEntity);

        [DispId(3)]
        IEntityAPVEND Update(IEntityAPVEND comEntity);

        [DispId(4)]
        IQueryResultAPVEND GetAll();

        [DispId(5)]
        IEntityAPVEND Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityAPVEND InsertTracked(IEntityAPVEND comEntity, string user);

        [DispId(101)]
        IEntityAPVEND UpdateTracked(IEntityAPVEND comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
