/*
 * A writable list whose Set methods address an index and whose Add methods take no index. Each
 * returns a writer: an object writer for objects, an entity list writer for entity lists, and a
 * list writer otherwise.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpListWriter : IVfpList
    {
        IVfpObjectWriter SetObject(int index);
        IVfpListWriter SetList(int index);
        IVfpListWriter SetValue(int index, object value);
        IVfpEntityListWriter SetEntityList(int index, IVfpEntityMapper entityMapper);
        IVfpListWriter SetEntity(int index, object[] entityValues, IVfpEntityMapper entityMapper);

        IVfpObjectWriter AddObject();
        IVfpListWriter AddList();
        IVfpListWriter AddValue(object value);
        IVfpEntityListWriter AddEntityList(IVfpEntityMapper entityMapper);
        IVfpListWriter AddEntity(object[] entityValues, IVfpEntityMapper entityMapper);
    }
}
