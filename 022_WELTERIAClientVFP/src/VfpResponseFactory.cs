/*
 * Creates empty VfpObject and VfpList containers and entity mappers for building data outside a
 * message context.
 */
namespace WELTERIA.Client.VFP
{
    public class VfpResponseFactory : IVfpResponseFactory
    {
        public IVfpEntityMapper CreateMapper(object[,] fieldStructure) =>
            new VfpEntityMapper(fieldStructure);

        public IVfpObjectWriter CreateObject() =>
            new VfpObject();

        public IVfpListWriter CreateList() =>
            new VfpList();
    }
}
