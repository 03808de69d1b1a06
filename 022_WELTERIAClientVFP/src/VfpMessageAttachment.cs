/*
 * Implements IVfpMessageAttachment with no state and no behaviour.
 */
namespace WELTERIA.Client.VFP
{
    internal class VfpMessageAttachment : IVfpMessageAttachment
    {
        public VfpMessageAttachment()
        {
        }
    }
}
