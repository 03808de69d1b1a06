/*
 * A writable keyed object that sets a nested object, list, plain value, entity list or entity
 * under a key. SetList and SetEntityList return list writers; the others return object writers.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpObjectWriter : IVfpObject
    {
        IVfpObjectWriter SetObject(string key);
        IVfpListWriter SetList(string key);
        IVfpObjectWriter SetValue(string key, object value);
        IVfpEntityListWriter SetEntityList(string key, IVfpEntityMapper entityMapper);
        IVfpObjectWriter SetEntity(string key, object[] entityValues, IVfpEntityMapper entityMapper);
    }
}
