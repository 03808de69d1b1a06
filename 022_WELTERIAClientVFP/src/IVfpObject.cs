/*
 * A read-only keyed object. Keys can be listed and tested, and values read as raw data, nested
 * objects or lists, strings, nullable numbers or booleans, or entities through a mapper.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpObject
    {
        string[] Keys { get; }

        bool ContainsKey(string key);

        object GetData(string key);
        IVfpObject GetObject(string key);
        IVfpList GetList(string key);
        string GetString(string key);
        decimal? GetNumber(string key);
        bool? GetBoolean(string key);
        IVfpEntityList GetEntityList(string key, IVfpEntityMapper entityMapper);
        object[] GetEntity(string key, IVfpEntityMapper entityMapper);

        string ToJsonString();
    }
}
