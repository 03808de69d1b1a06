/*
 * A read-only, index-based list whose items can be read as raw data, nested objects or lists,
 * strings, nullable numbers or booleans, or as entities through a mapper, and which can be
 * serialized to JSON.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpList
    {
        int Count { get; }
        object GetData(int index);
        IVfpObject GetObject(int index);
        IVfpList GetList(int index);
        string GetString(int index);
        decimal? GetNumber(int index);
        bool? GetBoolean(int index);

        IVfpEntityList GetEntityList(int index, IVfpEntityMapper entityMapper);
        object[] GetEntity(int index, IVfpEntityMapper entityMapper);

        string ToJsonString();
    }
}
