/*
 * Declares the dual COM table interface for BUSINESS records. A caller can create a blank entity,
 * insert or update it, fetch one record by a string key or all of them as IQueryResultBUSINESS,
 * and delete by key, which returns an int. The tracked insert and update also take a user string
 * and sit at DispIds 100 and 101.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.App.Entities
{
    [ComVisible(true)]
    [Guid("425E0136-AAC2-4FAC-97BC-C412FCC4FC63")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITblBUSINESS
    {
        [DispId(1)]
        IEntityBUSINESS CreateEntity();

        [DispId(2)]
        IEntityBUSINESS Insert(IEntityBUSINESS comEntity);

        [DispId(3)]
        IEntityBUSINESS Update(IEntityBUSINESS comEntity);

        [DispId(4)]
        IQueryResultBUSINESS GetAll();

        [DispId(5)]
        IEntityBUSINESS Get(string key);

        [DispId(6)]
        int Delete(string key);

        [DispId(100)]
        IEntityBUSINESS InsertTracked(IEntityBUSINESS comEntity, string user);

        [DispId(101)]
        IEntityBUSINESS UpdateTracked(IEntityBUSINESS comEntity, string user);

        [DispId(9000)]
        string KeyFieldName { get; }
    }
}
