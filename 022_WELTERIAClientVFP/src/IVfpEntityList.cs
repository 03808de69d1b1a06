/*
 * A read-only, index-based list of entities, each returned as an array of values.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpEntityList
    {
        int Count { get; }
        object[] GetEntity(int index);
    }
}
