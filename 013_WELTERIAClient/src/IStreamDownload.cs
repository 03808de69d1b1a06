/*
 * Pairs a streaming identifier with the task that yields the downloaded stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public interface IStreamDownload
    {
        string StreamingId { get; }
        Task<Stream> DownloadTask { get; }
    }
}
