/*
 * Pairs a streaming identifier with a task that represents the upload.
 */
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IStreamUpload
    {
        string StreamingId { get; }
        Task UploadTask { get; }
    }
}
