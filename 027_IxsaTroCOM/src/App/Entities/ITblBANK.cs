/*
 * Declares the dual COM table interface for BANK records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultBANK, and
 * delete by key, which returns an int. The tracked insert and update also take a user string and
 * sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("D8D97777-3BE0-48A4-BF6D-86BB4E7A1F1E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblBANK
    {
        [DispId(1)]
        IEntityBANK CreateEntity();

        [DispId(2)]
        IEntityBANK Insert(IEntityBANK comEntity);

        [DispId(3)]
        IEntityBANK Update(IEntityBANK comEntity);

        [DispId(4)]
        IQueryResultBANK GetAll();

        [DispId(5)]
        IEntityBANK Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityBANK InsertTracked(IEntityBANK comEntity, string user);

        [DispId(101)]
        IEntityBANK UpdateTracked(IEntityBANK comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
