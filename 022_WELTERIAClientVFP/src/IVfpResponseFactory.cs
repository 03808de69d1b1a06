/*
 * Creates entity mappers from a field structure, plus object and list writers.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpResponseFactory
    {
        IVfpEntityMapper CreateMapper(object[,] fieldStructure);

        IVfpObjectWriter CreateObject();
        IVfpListWriter CreateList();
    }
}
