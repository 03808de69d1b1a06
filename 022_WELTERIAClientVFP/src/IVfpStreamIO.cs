/*
 * Starts uploads and downloads over streams. Init methods take no streaming id and Bind methods
 * take one. Uploads read from a file path, string, byte array or base64 string. Downloads deliver
 * to a file path or as a string, byte array or base64 string. Each method returns a handle that
 * reports completion and errors and can be cancelled.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpStreamIO
    {
        IVfpStreamUpload InitUploadAsFile(string filepath);
        IVfpStreamUpload InitUploadAsString(string content);
        IVfpStreamUpload InitUploadAsByteArray(byte[] bytes);
        IVfpStreamUpload InitUploadAsBase64String(string base64);
        IVfpStreamUpload BindUploadAsFile(string streamingId, string filepath);
        IVfpStreamUpload BindUploadAsString(string streamingId, string content);
        IVfpStreamUpload BindUploadAsByteArray(string streamingId, byte[] bytes);
        IVfpStreamUpload BindUploadAsBase64String(string streamingId, string base64);
        IVfpStreamDownload InitDownloadAsFile(string filepath);
        IVfpStreamDownload InitDownloadAsString();
        IVfpStreamDownload InitDownloadAsByteArray();
        IVfpStreamDownload InitDownloadAsBase64String();
        IVfpStreamDownload BindDownloadAsFile(string streamingId, string filepath);
        IVfpStreamDownload BindDownloadAsString(string streamingId);
        IVfpStreamDownload BindDownloadAsByteArray(string streamingId);
        IVfpStreamDownload BindDownloadAsBase64String(string streamingId);
    }
}
