/*
 * Declares two ways to start a transfer in each direction. An Init method creates a transfer
 * asynchronously, and a Bind method attaches to one given by a streaming id. For uploads, the
 * caller also chooses whether the stream is closed automatically.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IStreamIO
    {
        Task<IStreamUpload> InitUploadAsync(
            Stream uploadStream,
            bool autoCloseStream,
            CancellationToken cancellationToken = default);

        IStreamUpload BindUploadStream(
            string streamingId,
            Stream uploadStream,
            bool autoCloseStream,
            CancellationToken cancellationToken = default);

        Task<IStreamDownload> InitDownloadAsync(CancellationToken cancellationToken = default);

        IStreamDownload BindDownloadStream(
            string streamingId,
            CancellationToken cancellationToken = default);
    }
}
