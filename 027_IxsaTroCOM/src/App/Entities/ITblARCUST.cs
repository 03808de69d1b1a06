/*
 * Declares the dual COM table interface for ARCUST records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultARCUST, and
 * delete by key, which returns an int. The tracked insert and update also take a user string and
 * sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("7FA9337D-6059-4A73-BC95-D5432FDD46E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblARCUST
    {
        [DispId(1)]
        IEntityARCUST CreateEntity();

        [DispId(2)]
        IEntityARCUST Insert(IEntityARCUST comEntity);

        [DispId(3)]
        IEntityARCUST Update(IEntityARCUST comEntity);

        [DispId(4)]
        IQueryResultARCUST GetAll();

        [DispId(5)]
        IEntityARCUST Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityARCUST InsertTracked(IEntityARCUST comEntity, string user);

        [DispId(101)]
        IEntityARCUST UpdateTracked(IEntityARCUST comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
