/*
 * Adapts an IStreamIO to IVfpStreamIO by wrapping each transfer in a handle whose state is polled.
 * Upload sources become streams handed to the transport with autoCloseStream set. Download sinks
 * are delegates that read the delivered stream into a file, UTF-8 string, byte array or base64
 * string. Each handle starts work from its constructor through an async void runner, so the caller
 * gets the handle at once and checks the completion flag, Error and IsCancelled later. Init
 * variants take the streaming id from the transport's result; Bind variants use the given one.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Client.VFP
{
    internal class VfpStreamIO : IVfpStreamIO
    {
        /// <summary>
        /// The transport shared by every handle this instance creates.
        /// </summary>
        private readonly IStreamIO _streamIO;

        public VfpStreamIO(IStreamIO streamIO)
        {
            _streamIO = streamIO;
        }
        
        #region Upload

        /// <summary>
        /// File.OpenRead runs here, so a missing file throws to the caller rather than being
        /// reported through Error.
        /// </summary>
        public IVfpStreamUpload InitUploadAsFile(string filepath)
        {
            return new StreamUploadAction(_streamIO, File.OpenRead(filepath));
        }

        /// <summary>
        /// The content is encoded as UTF-8, so "é" becomes two bytes; a null string throws here.
        /// </summary>
        public IVfpStreamUpload InitUploadAsString(string content)
        {
            return new StreamUploadAction(_streamIO, new MemoryStream(Encoding.UTF8.GetBytes(content)));
        }

        /// <summary>
        /// MemoryStream wraps the array without copying it, so changing the array before the upload
        /// reads it changes what is sent.
        /// </summary>
        public IVfpStreamUpload InitUploadAsByteArray(byte[] bytes)
        {
            return new StreamUploadAction(_streamIO, new MemoryStream(bytes));
        }

        /// <summary>
        /// Invalid base64 throws FormatException here, before any upload starts.
        /// </summary>
        public IVfpStreamUpload InitUploadAsBase64String(string base64)
        {
            return new StreamUploadAction(_streamIO, new MemoryStream(Convert.FromBase64String(base64)));
        }

        /// <summary>
        /// Same as InitUploadAsFile, but attaches to the given streaming id instead of taking one
        /// from the transport.
        /// </summary>
        public IVfpStreamUpload BindUploadAsFile(string streamingId, string filepath)
        {
            return new StreamUploadAction(streamingId, _streamIO, File.OpenRead(filepath));
        }

        public IVfpStreamUpload BindUploadAsString(string streamingId, string content)
        {
            return new StreamUploadAction(streamingId, _streamIO, new MemoryStream(Encoding.UTF8.GetBytes(content)));
        }

        public IVfpStreamUpload BindUploadAsByteArray(string streamingId, byte[] bytes)
        {
            return new StreamUploadAction(streamingId, _streamIO, new MemoryStream(bytes));
        }

        public IVfpStreamUpload BindUploadAsBase64String(string streamingId, string base64)
        {
            return new StreamUploadAction(streamingId, _streamIO, new MemoryStream(Convert.FromBase64String(base64)));
        }

        #endregion
        #region Download

        #region Anonymous

        /// <summary>
        /// The delegate runs only once the transport delivers the download stream; it writes to
        /// filepath and yields that path as DownloadedContent.
        /// </summary>
        public IVfpStreamDownload InitDownloadAsFile(string filepath)
        {
            return new StreamDownloadAction(_streamIO, async (stream, cancellationToken) => 
            {
                return await ReadStreamAsFileAsync(stream, filepath, cancellationToken);
            });
        }

        /// <summary>
        /// Decodes the downloaded bytes as UTF-8 into DownloadedContent.
        /// </summary>
        public IVfpStreamDownload InitDownloadAsString()
        {
            return new StreamDownloadAction(_streamIO,
                async (stream, cancellationToken) => await ReadStreamAsStringAsync(stream, cancellationToken));
        }

        public IVfpStreamDownload InitDownloadAsByteArray()
        {
            return new StreamDownloadAction(_streamIO, async (stream, cancellationToken) => await ReadStreamAsByteArrayAsync(stream, cancellationToken));
        }

        public IVfpStreamDownload InitDownloadAsBase64String()
        {
            return new StreamDownloadAction(_streamIO,
                async (stream, cancellationToken) => await ReadStreamAsBase64StringAsync(stream, cancellationToken));
        }
        #endregion

        #region Binded

        /// <summary>
        /// Uses the same sinks as the Init variants, bound to an existing streaming id.
        /// </summary>
        public IVfpStreamDownload BindDownloadAsFile(string streamingId, string filepath)
        {
            return new StreamDownloadAction(streamingId, _streamIO, async (stream, cancellationToken) =>
            {
                return await ReadStreamAsFileAsync(stream, filepath, cancellationToken);
            });
        }

        public IVfpStreamDownload BindDownloadAsString(string streamingId)
        {
            return new StreamDownloadAction(streamingId, _streamIO,
                async (stream, cancellationToken) => await ReadStreamAsStringAsync(stream, cancellationToken));
        }

        public IVfpStreamDownload BindDownloadAsByteArray(string streamingId)
        {
            return new StreamDownloadAction(streamingId, _streamIO, async (stream, cancellationToken) => await ReadStreamAsByteArrayAsync(stream, cancellationToken));
        }

        public IVfpStreamDownload BindDownloadAsBase64String(string streamingId)
        {
            return new StreamDownloadAction(streamingId, _streamIO,
                async (stream, cancellationToken) => await ReadStreamAsBase64StringAsync(stream, cancellationToken));
        }
        #endregion

        #endregion

        /// <summary>
        /// Creates or truncates filepath, copies the stream with cancellation, and returns the
        /// path. The file is closed before the task completes.
        /// </summary>
        private async Task<object> ReadStreamAsFileAsync(Stream stream, string filepath, CancellationToken cancellationToken)
        {
            using (FileStream fileStream = File.Create(filepath))
            {
                // 81920 is the buffer size CopyToAsync uses by default.
                await stream.CopyToAsync(fileStream, 81920, cancellationToken);
                return filepath;
            }
        }

        /// <summary>
        /// ReadToEndAsync takes no token here, so cancellation is not observed during the read.
        /// Disposing the reader also disposes the stream.
        /// </summary>
        private async Task<object> ReadStreamAsStringAsync(Stream stream, CancellationToken cancellationToken)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync();
            }
        }

        /// <summary>
        /// Buffers the whole stream in memory and returns a copy of its bytes.
        /// </summary>
        private async Task<object> ReadStreamAsByteArrayAsync(Stream stream, CancellationToken cancellationToken)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                await stream.CopyToAsync(memoryStream, 81920, cancellationToken);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Buffers the whole stream, then encodes it, so memory holds both the bytes and text about
        /// 4/3 their size; for example, 3 bytes become 4 characters.
        /// </summary>
        private async Task<object> ReadStreamAsBase64StringAsync(Stream stream, CancellationToken cancellationToken)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                await stream.CopyToAsync(memoryStream, 81920, cancellationToken);
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        #region Classes

        /// <summary>
        /// A handle whose constructor starts the upload. Its properties are written by the
        /// background runner and polled by the caller.
        /// </summary>
        private class StreamUploadAction : IVfpStreamUpload
        {
            public string StreamingId { get; private set; }
            public bool IsUploadCompleted { get; private set; }
            public bool IsCancelled { get; private set; }
            public string Error { get; private set; }

            /// <summary>
            /// Field initializers run before the constructor bodies, so this token is ready when
            /// the runner starts. It goes to both the transport call and the runner's registration.
            /// </summary>
            private CancellationTokenSource _cancellationSource = new CancellationTokenSource();

            public StreamUploadAction(IStreamIO streamIO, Stream streamToUpload)
            {
                // The runner is async void, so the constructor returns at its first await. Every
                // exception is caught inside the runner and reported only through Error.
                RunUploadTaskAsync(() => streamIO.InitUploadAsync(streamToUpload, autoCloseStream: true, cancellationToken: _cancellationSource.Token), _cancellationSource.Token);
            }

            public StreamUploadAction(string streamingId, IStreamIO streamIO, Stream streamToUpload)
            {
                // BindUploadStream is synchronous; Task.FromResult wraps its result so that both
                // constructors share one runner.
                RunUploadTaskAsync(() => Task.FromResult(streamIO.BindUploadStream(streamingId, streamToUpload, autoCloseStream: true, cancellationToken: _cancellationSource.Token)), _cancellationSource.Token);
            }

            /// <summary>
            /// Cancelling signals the token passed to the transport and sets IsCancelled through
            /// the runner's registration if that is still active.
            /// </summary>
            public void Cancel()
            {
                _cancellationSource.Cancel();
            }

            private async void RunUploadTaskAsync(Func<Task<IStreamUpload>> getStreamUploadTask, CancellationToken cancellationToken)
            {
                try
                {
                    // The registration marks IsCancelled only while the upload is in flight. It is
                    // disposed when this using ends, so a Cancel after completion leaves
                    // IsCancelled false.
                    using (cancellationToken.Register(()
                        =>
                    {
                        IsCancelled = true;
                    }))
                    {
                        // StreamingId is set once the transport returns the upload object, before
                        // the transfer finishes, so it can be read while IsUploadCompleted is
                        // still false.
                        var streamUpload = await getStreamUploadTask();
                        StreamingId = streamUpload.StreamingId;
                        // Awaiting UploadTask brings transfer failures out as exceptions caught
                        // below.
                        await streamUpload.UploadTask;
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is kept. If a cancellation makes the awaited task fail, it
                    // lands here too, so Error and IsCancelled can both be set.
                    Error = ex.Message;
                    
                }
                finally
                {
                    // This is set last on every path, so once it reads true, StreamingId, Error
                    // and IsCancelled no longer change; StreamingId stays null if the transport
                    // call failed.
                    IsUploadCompleted = true;
                }
            }
            
        }

        /// <summary>
        /// The download counterpart of StreamUploadAction. The runner stores the sink delegate's
        /// result in DownloadedContent.
        /// </summary>
        private class StreamDownloadAction : IVfpStreamDownload
        {
            public string StreamingId { get; protected set; }
            public object DownloadedContent { get; private set; }

            public bool IsDownloadCompleted { get; protected set; }
            public bool IsCancelled { get; protected set; }
            public string Error { get; protected set; }

            private CancellationTokenSource _cancellationSource = new CancellationTokenSource();

            public StreamDownloadAction(IStreamIO streamIO,
                Func<Stream, CancellationToken, Task<object>> streamDownloadAction)
            {
                RunDownloadTaskAsync(() => streamIO.InitDownloadAsync(cancellationToken: _cancellationSource.Token), streamDownloadAction, _cancellationSource.Token);
            }

            public StreamDownloadAction(string streamingId, IStreamIO streamIO,
                Func<Stream, CancellationToken, Task<object>> streamDownloadAction)
            {
                // BindDownloadStream is synchronous, so it is wrapped with Task.FromResult to
                // share the runner.
                RunDownloadTaskAsync(() => Task.FromResult(streamIO.BindDownloadStream(streamingId, cancellationToken: _cancellationSource.Token)), streamDownloadAction, _cancellationSource.Token);
            }

            public void Cancel()
            {
                _cancellationSource.Cancel();
            }

            private async void RunDownloadTaskAsync(Func<Task<IStreamDownload>> getStreamDownloadTask, Func<Stream, CancellationToken, Task<object>> streamDownloadAction, CancellationToken cancellationToken)
            {
                try
                {
                    using (cancellationToken.Register(()
                       =>
                    {
                        IsCancelled = true;
                    }))
                    {
                        var streamDownload = await getStreamDownloadTask();
                        StreamingId = streamDownload.StreamingId;

                        // The delivered stream is disposed after the sink delegate finishes,
                        // whether it succeeds or throws.
                        using (var stream = await streamDownload.DownloadTask)
                        {
                            // DownloadedContent stays null if any step throws, so check Error
                            // before using it.
                            DownloadedContent = await streamDownloadAction(stream, cancellationToken);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is kept, not the exception itself.
                    Error = ex.Message;
                }
                finally
                {
                    // True means finished, not succeeded: this is also set after a failure or a
                    // cancellation.
                    IsDownloadCompleted = true;
                }
            }
        }

        #endregion
    }
}
