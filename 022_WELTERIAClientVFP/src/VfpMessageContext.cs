/*
 * Wraps one core message context for VFP callers. The request and response adapters are built once
 * in the constructor, the stream adapter only on first access, and each CreateMapper call parses
 * its field structure anew.
 */
namespace WELTERIA.Client.VFP
{
    internal class VfpMessageContext : IVfpMessageContext
    {
        private readonly IMessageContext _context;
        private readonly VfpMessageRequest _vfpRequest;
        private readonly VfpMessageResponse _vfpResponse;
        private IVfpStreamIO _streamIO;

        internal object ResponseData => _vfpResponse.Data;

        public string InvocationId => _context.InvocationId;
        public IVfpMessageRequest Request => _vfpRequest;
        public IVfpMessasgeResponse Response => _vfpResponse;
        public IVfpStreamIO StreamIO => _streamIO ?? (_streamIO = new VfpStreamIO(_context.StreamIO));

        public VfpMessageContext(IMessageContext context)
        {
            _context = context;
            _vfpRequest = new VfpMessageRequest(_context.Request);
            _vfpResponse = new VfpMessageResponse(_context.Response);
        }

        public IVfpEntityMapper CreateMapper(object[,] fieldStructure) =>
            new VfpEntityMapper(fieldStructure);

        /// <summary>
        /// The returned task is not awaited, so this returns without waiting for the extension
        /// request.
        /// </summary>
        public void RequestTimeoutExtension()
        {
            _context.RequestTimeoutExtensionAsync();
        }
    }
}
