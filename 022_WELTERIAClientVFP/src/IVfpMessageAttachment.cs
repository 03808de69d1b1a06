namespace WELTERIA.Client.VFP
{
    /// <summary>
    /// Attachments of a message as a VFP program sees them; VfpMessageAttachment implements it.
    /// </summary>
    public interface IVfpMessageAttachment
    {
    }
}
