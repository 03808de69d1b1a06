/*
 * An entity list that can also append entities, returning a writer so that adds can be chained.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpEntityListWriter : IVfpEntityList
    {
        IVfpEntityListWriter AddEntity(object[] entityValues);
    }
}
