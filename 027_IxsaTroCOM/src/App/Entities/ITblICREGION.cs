/*
 * Declares the dual COM table interface for ICREGION records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultICREGION,
 * and delete by key, which returns an int. The tracked insert and update also take a user string
 * and sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("3C98ECF8-5DA8-4942-BA56-E57A0C55B9CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblICREGION
    {
        [DispId(1)]
        IEntityICREGION CreateEntity();

        [DispId(2)]
        IEntityICREGION Insert(IEntityICREGION comEntity);

        [DispId(3)]
        IEntityICREGION Update(IEntityICREGION comEntity);

        [DispId(4)]
        IQueryResultICREGION GetAll();

        [DispId(5)]
        IEntityICREGION Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityICREGION InsertTracked(IEntityICREGION comEntity, string user);

        [DispId(101)]
        IEntityICREGION UpdateTracked(IEntityICREGION comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
