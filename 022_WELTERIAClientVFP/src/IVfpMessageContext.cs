/*
 * Exposes an invocation's id, request, response and stream I/O, builds entity mappers from a field
 * structure, and requests timeout extensions.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpMessageContext
    {
        string InvocationId { get; }
        IVfpMessageRequest Request { get; }
        IVfpMessasgeResponse Response { get;}
        IVfpStreamIO StreamIO { get; }

        IVfpEntityMapper CreateMapper(object[,] fieldStructure);

        void RequestTimeoutExtension();
    }
}
