/*
 * Lets a client process list or download received documents from a remote service through a named
 * pipe, with a host module relaying each request. On the client side, each call opens its own pipe
 * client, registers a handler for the matching response name, sends the payload and waits up to
 * 120 seconds for the reply. The download path then unpacks the Status/Result envelope and writes
 * the XML and any Base64 attachment to disk. On the host side, ModuleBuilder wraps each incoming
 * payload in a MessageRequest, forwards it through the message service and sends the response, or
 * an error response built from the exception, back on the same channel. The static Begin methods
 * start these calls without awaiting them and report the outcome only through callbacks.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Client;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Ext.ReceivedDocument
{
    /// <summary>
    /// Instances hold only a sub-log; each pipe call builds and cancels its own PipeClient, so no
    /// connection is kept between calls.
    /// </summary>
    public class ReceivedDocumentUtil
    {
        private readonly ILog _log;

        /// <summary>
        /// Names come in request/response pairs: the host replies under the Response name of the
        /// request it handled, and the client listens only for that name. Changing a name on only
        /// one side leaves the client waiting until its timeout.
        /// </summary>
        public const string DownloadReceivedDocumentRequest = "DownloadReceivedDocumentRequest";
        public const string DownloadReceivedDocumentResponse = "DownloadReceivedDocumentResponse";
        public const string GetReceivedDocumentsRequest = "GetReceivedDocumentsRequest";
        public const string GetReceivedDocumentsResponse = "GetReceivedDocumentsResponse";

        /// <summary>
        /// Host side: registers one handler per request name, and both handlers capture the message
        /// service given to BuildModule and use it for every forwarded request.
        /// </summary>
        public class ModuleBuilder : IMessageServiceModuleBuilder
        {
            private readonly ILog _log;
            public ModuleBuilder(ILog log)
            {
                // The sub-log name keeps host-side entries apart from the client-side
                // "ReceivedDocumentUtilClient" log.
                _log = log.CreateSubLog("ReceivedDocumentUtilHost");
            }

            public void BuildModule(IMessageService messageService, IMessageServiceActionBuilder actionBuilder)
            {
                actionBuilder.OnMessage<DownloadReceivedDocumentPayload>(DownloadReceivedDocumentRequest,
                    async (IPipeChannel pipeChannel, DownloadReceivedDocumentPayload payload) =>
                    {
                        // The request is built before the try so the catch can still call
                        // ResponseWith on it and reply when serializing the payload or calling the
                        // service throws.
                        var messageRequest = new MessageRequest();
                        messageRequest.TargetNodeId = "WELTERIA";
                        // The target node and these two headers pick the remote method; the list
                        // handler below differs only in method name, payload type and response
                        // name.
                        messageRequest.Headers.SetAppId("EInvoiceService");
                        messageRequest.Headers.SetMethodName("DownloadReceivedDocument");

                        try
                        {
                            _log.Debug("Receive DownloadReceivedDocumentRequest message.");
                            messageRequest.Content = payload.ToJsonValue();
                            var messageResponse = await messageService.ClientSendMessageAsync(messageRequest);
                            _log.Debug("Response " + messageResponse.JsonSerializeToString());
                            // The service response is passed back as is; the client-side download
                            // is what checks its Status and Result fields.
                            await pipeChannel.SendMessageResponseAsync(DownloadReceivedDocumentResponse, messageResponse);
                        }
                        catch (Exception e)
                        {
                            // Errors are not rethrown: the failure goes back as a reply under the
                            // same response name, so the client gets an answer instead of waiting
                            // out its 120 seconds.
                            await pipeChannel.SendMessageResponseAsync(DownloadReceivedDocumentResponse, messageRequest.ResponseWith(e));
                        }
                    });

                // Same relay as the download handler, with the list payload and the
                // GetReceivedDocuments method and response names.
                actionBuilder.OnMessage<GetReceivedDocumentsPayload>(GetReceivedDocumentsRequest,
                    async (IPipeChannel pipeChannel, GetReceivedDocumentsPayload payload) =>
                    {
                        var messageRequest = new MessageRequest();
                        messageRequest.TargetNodeId = "WELTERIA";
                        messageRequest.Headers.SetAppId("EInvoiceService");
                        messageRequest.Headers.SetMethodName("GetReceivedDocuments");

                        try
                        {
                            _log.Debug("Receive GetReceivedDocumentsRequest message.");
                            messageRequest.Content = payload.ToJsonValue();
                            var messageResponse = await messageService.ClientSendMessageAsync(messageRequest);
                            _log.Debug("Response " + messageResponse.JsonSerializeToString());
                            await pipeChannel.SendMessageResponseAsync(GetReceivedDocumentsResponse, messageResponse);
                        }
                        catch (Exception e)
                        {
                            await pipeChannel.SendMessageResponseAsync(GetReceivedDocumentsResponse, messageRequest.ResponseWith(e));
                        }
                    });
            }
        }

        public ReceivedDocumentUtil(ILog log)
        {
            _log = log.CreateSubLog("ReceivedDocumentUtilClient");
        }

        /// <summary>
        /// Downloads a received document via the pipe. Returns the JSON response from the service
        /// containing PeppolDocument (XML string) and/or AttachmentData (Base64 string).
        /// </summary>
        public async Task<IJsonValue> DownloadReceivedDocumentAsync(string invocationId, string workspaceOrgId, string subtenantExternalRefId, string documentId)
        {
            // The using disposes the source after the finally below has cancelled it, so the pipe
            // client tied to its token is stopped on every exit path.
            using (var runCancellationTokenSource = new CancellationTokenSource())
            {
                try
                {
                    // A new client is created for each call and must use the same pipe name the
                    // host listens on.
                    var pipeClient = new PipeClient(_log, "WELTERIAServicePipe", 5000, runCancellationTokenSource.Token);
                    var hostChannel = await pipeClient.GetConnectedHostChannelAsync();

                    // The completion source turns the callback-style response handler into
                    // something awaitable; TrySetResult means a second response with the same name
                    // is ignored rather than throwing.
                    var responseTcs = new TaskCompletionSource<IJsonValue>();

                    pipeClient.OnMessage<IJsonValue>(DownloadReceivedDocumentResponse, (responseResult) =>
                    {
                        responseTcs.TrySetResult(responseResult);
                    });

                    await hostChannel.SendMessageAsync(DownloadReceivedDocumentRequest, new DownloadReceivedDocumentPayload
                    {
                        WorkspaceOrgId = workspaceOrgId,
                        SubtenantExternalRefId = subtenantExternalRefId,
                        DocumentId = documentId
                    });

                    // WhenAny returns whichever task finishes first. If the delay wins, the
                    // TimeoutException leaves through the finally, which cancels the pipe client.
                    var timeoutTask = Task.Delay(TimeSpan.FromSeconds(120));
                    var completedTask = await Task.WhenAny(responseTcs.Task, timeoutTask);

                    if (completedTask == timeoutTask)
                    {
                        throw new TimeoutException($"DownloadReceivedDocument timed out after 120 seconds waiting for pipe response. DocumentId: {documentId}");
                    }

                    // The response task has already completed here, so this await only unwraps its
                    // result.
                    return await responseTcs.Task;
                }
                finally
                {
                    runCancellationTokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// Downloads a received document and writes the XML to a file in the specified output directory.
        /// AttachmentData (if present) is written as a .att file alongside the XML.
        /// </summary>
        public async Task<DownloadReceivedDocumentResult> DownloadReceivedDocumentToFileAsync(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string documentId, string outputDirectory)
        {
            // Example: {"Status":"Ok","Result":{"PeppolDocument":"<x/>"}} with documentId "42"
            // writes only 42.xml; a Status of "Error" throws before anything touches the disk.
            var response = await DownloadReceivedDocumentAsync(invocationId, workspaceOrgId, subtenantExternalRefId, documentId);

            // Parse envelope: { "Status": "Ok", "Result": { PeppolDocument, AttachmentData } }
            // or { "Status": "Error", "Result": "error message" }
            if (!(response is JsonObject envelope))
            {
                throw new InvalidOperationException("DownloadReceivedDocument returned an unexpected response format.");
            }

            envelope.TryGetString("Status", out var status);
            // Any Status other than the exact, case-sensitive string "Ok" is treated as a failure.
            if (status != "Ok")
            {
                envelope.TryGetValue("Result", out var errorResult);
                // The null-conditional keeps an absent Result from throwing here; the message then
                // ends empty.
                var errorMessage = errorResult?.ToString();
                throw new InvalidOperationException($"DownloadReceivedDocument failed with status '{status}': {errorMessage}");
            }

            // The directory is only created after an Ok status. CreateDirectory also creates
            // missing parents and does nothing when the directory already exists.
            Directory.CreateDirectory(outputDirectory);

            string xmlFilePath = null;
            string attachmentFilePath = null;

            // If Result is missing or is not an object, nothing is written and both returned paths
            // stay null without an exception.
            if (envelope.TryGetValue("Result", out var resultValue) && resultValue is JsonObject result)
            {
                // Save XML document
                if (result.TryGetString("PeppolDocument", out var peppolDocument) && peppolDocument != null)
                {
                    // The file is named after documentId, and an existing file with that name is
                    // overwritten.
                    xmlFilePath = Path.Combine(outputDirectory, $"{documentId}.xml");
                    File.WriteAllText(xmlFilePath, peppolDocument);
                    _log.Debug($"Saved PeppolDocument to {xmlFilePath}");
                }

                // Save attachment if present
                if (result.TryGetString("AttachmentData", out var attachmentData) && attachmentData != null)
                {
                    attachmentFilePath = Path.Combine(outputDirectory, $"{documentId}.att");
                    // Invalid Base64 makes FromBase64String throw a FormatException, which can
                    // happen after the XML file has already been written.
                    File.WriteAllBytes(attachmentFilePath, Convert.FromBase64String(attachmentData));
                    _log.Debug($"Saved AttachmentData to {attachmentFilePath}");
                }
            }

            // A null path means that part was absent from the response; the fire-and-forget
            // wrapper turns it into an empty string.
            return new DownloadReceivedDocumentResult
            {
                XmlFilePath = xmlFilePath,
                AttachmentFilePath = attachmentFilePath
            };
        }

        /// <summary>
        /// Gets a paginated list of received documents via the pipe.
        /// </summary>
        public async Task<IJsonValue> GetReceivedDocumentsAsync(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string dateFrom, string dateTo, int pageNumber, int pageSize)
        {
            // Same connect, register, send and wait pattern as DownloadReceivedDocumentAsync, with
            // the list payload and response name.
            using (var runCancellationTokenSource = new CancellationTokenSource())
            {
                try
                {
                    var pipeClient = new PipeClient(_log, "WELTERIAServicePipe", 5000, runCancellationTokenSource.Token);
                    var hostChannel = await pipeClient.GetConnectedHostChannelAsync();

                    var responseTcs = new TaskCompletionSource<IJsonValue>();

                    pipeClient.OnMessage<IJsonValue>(GetReceivedDocumentsResponse, (responseResult) =>
                    {
                        responseTcs.TrySetResult(responseResult);
                    });

                    // Dates and paging values are sent unchanged; no range or format checks are
                    // made here.
                    await hostChannel.SendMessageAsync(GetReceivedDocumentsRequest, new GetReceivedDocumentsPayload
                    {
                        WorkspaceOrgId = workspaceOrgId,
                        SubtenantExternalRefId = subtenantExternalRefId,
                        DateFrom = dateFrom,
                        DateTo = dateTo,
                        PageNumber = pageNumber,
                        PageSize = pageSize
                    });

                    var timeoutTask = Task.Delay(TimeSpan.FromSeconds(120));
                    var completedTask = await Task.WhenAny(responseTcs.Task, timeoutTask);

                    if (completedTask == timeoutTask)
                    {
                        throw new TimeoutException("GetReceivedDocuments timed out after 120 seconds waiting for pipe response.");
                    }

                    // The raw response is returned without checking its Status, unlike the
                    // download-to-file path.
                    return await responseTcs.Task;
                }
                finally
                {
                    runCancellationTokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// Fire-and-forget download: starts the download asynchronously and invokes the callback
        /// when the operation completes.
        /// </summary>
        public static void BeginDownloadReceivedDocument(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string documentId, string outputDirectory,
            Action<string, string, string> onCompleted, Action<string, string, string> onException)
        {
            // Fire and forget - start the async operation in the background.
            RunDownloadReceivedDocumentAsync(invocationId, workspaceOrgId, subtenantExternalRefId, documentId, outputDirectory, onCompleted, onException);
        }

        /// <summary>
        /// As async void it cannot be awaited, and the outcome reaches the caller only through the
        /// callbacks. If onCompleted itself throws, the catch reports that through onException too.
        /// </summary>
        private static async void RunDownloadReceivedDocumentAsync(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string documentId, string outputDirectory,
            Action<string, string, string> onCompleted, Action<string, string, string> onException)
        {
            // Each run creates its own Log and disposes it when the run ends, whether it succeeds
            // or fails.
            using (var log = new Log())
            {
                try
                {
                    log.Debug($"RunDownloadReceivedDocumentAsync started. InvocationId: {invocationId}, DocumentId: {documentId}");

                    var util = new ReceivedDocumentUtil(log);
                    var result = await util.DownloadReceivedDocumentToFileAsync(invocationId, workspaceOrgId, subtenantExternalRefId, documentId, outputDirectory);
                    log.Debug($"DownloadReceivedDocumentToFileAsync completed. XmlFilePath: {result.XmlFilePath}, AttachmentFilePath: {result.AttachmentFilePath}");

                    // Missing paths are passed as empty strings, so the callback never receives
                    // null for them.
                    onCompleted(invocationId, result.XmlFilePath ?? "", result.AttachmentFilePath ?? "");
                    log.Debug($"onCompleted callback invoked for {invocationId}");
                }
                catch (Exception ex)
                {
                    log.Error($"RunDownloadReceivedDocumentAsync failed. InvocationId: {invocationId}, Error: {ex.Message}");
                    // The inner try means an exception thrown by onException is only logged, not
                    // rethrown from the async void method.
                    try
                    {
                        onException(invocationId, ex.Message, ex.ToString());
                    }
                    catch (Exception cbEx)
                    {
                        log.Error($"onException callback itself threw: {cbEx.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Fire-and-forget query: starts the GetReceivedDocuments operation asynchronously and invokes
        /// the callback when the operation completes.
        /// </summary>
        public static void BeginGetReceivedDocuments(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string dateFrom, string dateTo, int pageNumber, int pageSize,
            Action<string, IJsonValue> onCompleted, Action<string, string, string> onException)
        {
            // Fire and forget - start the async operation in the background.
            RunGetReceivedDocumentsAsync(invocationId, workspaceOrgId, subtenantExternalRefId, dateFrom, dateTo, pageNumber, pageSize, onCompleted, onException);
        }

        private static async void RunGetReceivedDocumentsAsync(
            string invocationId, string workspaceOrgId, string subtenantExternalRefId,
            string dateFrom, string dateTo, int pageNumber, int pageSize,
            Action<string, IJsonValue> onCompleted, Action<string, string, string> onException)
        {
            using (var log = new Log())
            {
                try
                {
                    log.Debug($"RunGetReceivedDocumentsAsync started. InvocationId: {invocationId}");

                    var util = new ReceivedDocumentUtil(log);
                    var result = await util.GetReceivedDocumentsAsync(invocationId, workspaceOrgId, subtenantExternalRefId, dateFrom, dateTo, pageNumber, pageSize);
                    log.Debug($"GetReceivedDocumentsAsync completed for {invocationId}");

                    // The raw envelope goes to onCompleted, so a service-side error Status is
                    // delivered there rather than through onException.
                    onCompleted(invocationId, result);
                    log.Debug($"onCompleted callback invoked for {invocationId}");
                }
                catch (Exception ex)
                {
                    log.Error($"RunGetReceivedDocumentsAsync failed. InvocationId: {invocationId}, Error: {ex.Message}");
                    try
                    {
                        onException(invocationId, ex.Message, ex.ToString());
                    }
                    catch (Exception cbEx)
                    {
                        log.Error($"onException callback itself threw: {cbEx.Message}");
                    }
                }
            }
        }

        #region Payload classes

        /// <summary>
        /// The host handler serializes this payload with ToJsonValue and sends it as the service
        /// request content.
        /// </summary>
        public class DownloadReceivedDocumentPayload
        {
            public string WorkspaceOrgId { get; set; }
            public string SubtenantExternalRefId { get; set; }
            public string DocumentId { get; set; }
        }

        /// <summary>
        /// The host serializes this payload as the list request content, and the client fills it
        /// straight from the method arguments.
        /// </summary>
        public class GetReceivedDocumentsPayload
        {
            public string WorkspaceOrgId { get; set; }
            public string SubtenantExternalRefId { get; set; }
            public string DateFrom { get; set; }
            public string DateTo { get; set; }
            public int PageNumber { get; set; }
            public int PageSize { get; set; }
        }

        #endregion
    }

    /// <summary>
    /// Returned by DownloadReceivedDocumentToFileAsync, where each path is null unless that file
    /// was written.
    /// </summary>
    public class DownloadReceivedDocumentResult
    {
        public string XmlFilePath { get; set; }
        public string AttachmentFilePath { get; set; }
    }
}
