/*
 * Connects a client node to a SignalR message hub. It answers requests the hub pushes to it, and
 * it sends its own requests, pings and streaming-session calls back over the same connection. The
 * constructor builds the connection and, on a background task, asks the root message handler to
 * register its applications. StartAsync then loads persisted subtenant refs, opens the connection
 * and registers the node's application list and known subtenant refs with the hub, and this
 * registration is repeated after every automatic reconnect. Each pushed request becomes a
 * MessageTask, tracked by invocation id in _activeTaskLut while the handler runs, whose response
 * or error is sent back under that id. Attachment data moves outside the hub, by HTTP PUT and GET
 * against streaming sessions the hub creates, and successful SubmitInvoice responses feed a
 * subtenant ref set that an optional key-value store keeps across restarts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Core;
using WELTERIA.Core.Net;
using WELTERIA.Core.Text.Json;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;

namespace WELTERIA.Client;

public class MessageHubConnector : IDisposable
{
    /// <summary>
    /// Builds the hub connection but does not open it, so StartAsync must run before any hub call.
    /// The access token comes from the access control for each connection attempt. The persistent
    /// store may be null, in which case subtenant refs live only in memory.
    /// </summary>
    public MessageHubConnector(ILog log, string messageServiceBaseUrl, IMessageHandler messageHandler, IAccessControl accessControl, IPersistentKeyValueStore? persistentKeyValueStore = null)
    {
        _log = log.CreateSubLog<MessageHubConnector>();
        _messageServiceBaseUrl = messageServiceBaseUrl;
        _rootMessageHandler = messageHandler;
        _accessControl = accessControl;
        _persistentKeyValueStore = persistentKeyValueStore;

        _connection = new HubConnectionBuilder()
            .AddJsonProtocol(options =>
            {
                // Registered on the payload serializer, so request and response bodies exchanged
                // with the hub pass through this converter.
                options.PayloadSerializerOptions.Converters.Add(new JsonValueConverter());
            })
            .WithUrl($"{_messageServiceBaseUrl}/messagehub",
                options => { options.AccessTokenProvider = _accessControl.GetAccessTokenAsync; })
            .WithAutomaticReconnect(new RetryConnectionPolicy(_log))
            .Build();

        // The hub pushes requests under this name with an invocation id; the handler returns at
        // once and the work continues in a MessageTask.
        _connection.On<string, MessageRequest>("MessageSendAsync", HandleMessageSend);
        // Each lifecycle event goes to a handler that logs it, updates _connectionClosedTcs where
        // relevant and re-raises it on this class's own events.
        _connection.Reconnecting += async ex => { await HandleHubConnectionReconnectingAsync(ex); };
        _connection.Reconnected += async connectionId => { await HandleHubConnectionReconnectedAsync(connectionId); };
        _connection.Closed += async ex => { await HandleHubConnectionClosedAsync(ex); };

        // Handler registration runs once, off the constructor's thread. RegisterToHubAsync awaits
        // this task, so every registration uses the same application list, and an exception thrown
        // by Init surfaces there as a logged registration failure.
        _taskToGetMessageHandlerInfoCollector = Task.Run(() =>
        {
            var messageHandlerInfoCollector = new MessageHandlerInfoCollector();
            _rootMessageHandler.Init(messageHandlerInfoCollector);
            return messageHandlerInfoCollector;
        });
    }

    /// <summary>
    /// Cancels any WaitConnectionCloseAsync waiter first, then gives StopAsync up to 15 seconds;
    /// any exception is logged as a warning instead of thrown.
    /// </summary>
    public void Dispose()
    {
        try
        {
            _log.Debug("Disposing hub connection...");
            _connectionClosedTcs.TrySetCanceled();
            _connection.StopAsync().Wait(TimeSpan.FromSeconds(15));

            // Clear event handlers so no further module/application notifications are attempted after node disposal.
            ConnectivityBroken = null;
            _log.Debug("Hub connection disposed.");
        }
        catch (Exception ex)
        {
            _log.Warning(ex.ToString());
        }
    }

    /// <summary>
    /// Null while the connection is not established.
    /// </summary>
    public string? ConnectionId => _connection.ConnectionId;
    public event Func<Exception?, Task>? ConnectionReconnecting;
    public event Func<string?, Task>? ConnectionReconnected;
    public event Func<Exception?, Task>? ConnectionClosed;
    /// <summary>
    /// Raised from EnsureConnectivityAlive just before it throws
    /// MessageHubConnectionBrokenException; Dispose clears its subscribers.
    /// </summary>
    public event Action? ConnectivityBroken;

    /// <summary>
    /// Persisted refs are loaded before connecting, so the first registration already carries them.
    /// Cancellation is rethrown as is, and other start errors are logged and rethrown. Registration
    /// starts only after a successful start and is not awaited, so this can return before the hub
    /// has the node info.
    /// </summary>
    public async Task StartAsync(CancellationToken cancellationToken)
    {
        try
        {
            _log.Debug("Starting hub connection...");
            await LoadPersistedSubTenantRefsAsync();
            await _connection.StartAsync(cancellationToken);
            _log.Debug($"Hub connection established. (Connection Id: {ConnectionId})");
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            _log.Exception(ex);
            throw;
        }

        RegisterToHubAsync(cancellationToken);
    }

    /// <summary>
    /// Completes normally on a clean close, faults with the close exception on an error close, and
    /// is canceled by the token or by Dispose. The completion source is never replaced, so once it
    /// has completed every later call returns that same outcome at once.
    /// </summary>
    public async Task WaitConnectionCloseAsync(CancellationToken cancellationToken)
    {
        using var registration = cancellationToken.Register(() =>
        {
            _connectionClosedTcs.TrySetCanceled(cancellationToken);
        });

        await _connectionClosedTcs.Task;
    }

    /// <summary>
    /// Throws MessageHubConnectionBrokenException if the connection is found broken; otherwise the
    /// hub's response is returned after TryCaptureSubTenantRefAsync has inspected it.
    /// </summary>
    public async Task<MessageResponse> ClientSendMessageAsync(MessageRequest request)
    {
        var response = await EnsureConnectivityAlive().InvokeAsync<MessageResponse>("ClientNodeSendMessageAsync", request);
        await TryCaptureSubTenantRefAsync(request, response);
        return response;
    }

    /// <summary>
    /// Only successful SubmitInvoice responses count, and the response content as a string is taken
    /// as the subtenant ref. Example: content "T-1" adds T-1 and stores the set; a later response
    /// with "T-1" leaves both the set and the store unchanged because TryAdd returns false.
    /// </summary>
    private async Task TryCaptureSubTenantRefAsync(MessageRequest request, MessageResponse response)
    {
        if (request == null || response == null || response.IsFailure())
        {
            return;
        }

        var methodName = request.Headers.GetMethodName();
        if (methodName != SubmitInvoiceMethodName)
        {
            return;
        }

        var subTenantRef = response.Content?.ToString();
        if (string.IsNullOrWhiteSpace(subTenantRef))
        {
            return;
        }

        // The byte value is unused, so the dictionary serves as a concurrent set; the whole set is
        // written to the store on each new ref.
        if (_knownSubTenantRefs.TryAdd(subTenantRef, 0))
        {
            _log.Debug($"Captured subtenant ref for broadcast re-registration: {subTenantRef}");
            await PersistSubTenantRefsAsync();
        }
    }

    /// <summary>
    /// Returns the round trip measured on the local clock. The two one-way figures in the log mix
    /// local and hub clocks. Example: sent at 0 ms, hub stamps 40 ms, reply at 90 ms gives 40 ms to
    /// hub, 50 ms back and 90 ms returned.
    /// </summary>
    public async Task<TimeSpan> PingAsync()
    {
        var timestampBeg = DateTime.UtcNow;
        var timestampPong = await EnsureConnectivityAlive().InvokeAsync<DateTime>("ClientNodePingAsync", timestampBeg);
        var timestampEnd = DateTime.UtcNow;

        var roundtripTime = timestampEnd - timestampBeg;

        _log.Debug($"Ping to hub: {timestampPong - timestampBeg}");
        _log.Debug($"Ping from hub: {timestampEnd - timestampPong}");
        _log.Debug($"Ping roundtrip: {roundtripTime}");

        return roundtripTime;
    }

    /// <summary>
    /// Guards every outgoing hub call except registration. A connection reporting Connected without
    /// a connection id is treated as broken: ConnectivityBroken subscribers are told and the call
    /// throws. Any other state passes through and is left to InvokeAsync.
    /// </summary>
    private HubConnection EnsureConnectivityAlive()
    {
        if (_connection.State == HubConnectionState.Connected && _connection.ConnectionId == null)
        {
            ConnectivityBroken?.Invoke();
            throw new MessageHubConnectionBrokenException();
        }

        return _connection;
    }

    /// <summary>
    /// Registers again after each reconnect so the hub has the node info for the connection that
    /// came back with this id. Registration runs in the background, and subscribers' tasks are not
    /// awaited.
    /// </summary>
    private Task HandleHubConnectionReconnectedAsync(string? connectionId)
    {
        _log.Debug($"Hub connection re-established. (Connection Id: {connectionId})");
        RegisterToHubAsync();
        ConnectionReconnected?.Invoke(connectionId);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Logs the cause, with the exception when one is given, and forwards it to
    /// ConnectionReconnecting without awaiting subscribers.
    /// </summary>
    private Task HandleHubConnectionReconnectingAsync(Exception? ex)
    {
        if (ex != null)
        {
            _log.Exception("Hub is reconnecting due to", ex);
        }
        else
        {
            _log.Debug($"Hub is reconnecting due to: Unknown reason");
        }

        ConnectionReconnecting?.Invoke(ex);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Fires after a stop or after reconnection is given up. An exception faults the close task and
    /// a clean close completes it with true; the TrySet calls keep only the first outcome,
    /// including a cancellation from Dispose.
    /// </summary>
    private Task HandleHubConnectionClosedAsync(Exception? ex)
    {
        if (ex != null)
        {
            _log.Exception("Hub connection closed due to", ex);
            _connectionClosedTcs.TrySetException(ex);
        }
        else
        {
            _log.Debug($"Hub connection successfully closed.");
            _connectionClosedTcs.TrySetResult(true);
        }

        ConnectionClosed?.Invoke(ex);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Processing is started but not awaited, so the SignalR callback completes at once and the
    /// reply goes out later through a separate ClientNodeResponseAsync call. Only exceptions thrown
    /// while starting processing are caught here.
    /// </summary>
    private Task HandleMessageSend(string invocationId, MessageRequest request)
    {
        try
        {
            _log.Debug($"{nameof(HandleMessageSend)}({nameof(invocationId)}={invocationId}, {nameof(request.Content)}={request.Content})");
            var context = new MessageTask(this, invocationId, request);
            context.ProcessMessageAsync();
        }
        catch (Exception ex)
        {
            _log.FullException($"Unhandled exception in {nameof(HandleMessageSend)}({nameof(invocationId)}={invocationId})", ex);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Because it returns void, callers cannot await it, and every error ends in the log, including
    /// a failure of the handler Init task. The node info is a snapshot of the application list and
    /// of the subtenant refs known at the moment of the call.
    /// </summary>
    private async void RegisterToHubAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            _log.Info($"Register node info to hub...");

            var messageHandlerInfoCollector = await _taskToGetMessageHandlerInfoCollector;

            var clientNodeInfo = new ClientNodeInfo
            {
                ApplicationList = messageHandlerInfoCollector.GetApplicationList(),
                SubTenantRefs = _knownSubTenantRefs.Keys.ToList()
            };
            await _connection.InvokeAsync("ClientNodeRegisterAsync", clientNodeInfo, cancellationToken);
            _log.Info($"Node info registered: {clientNodeInfo.JsonSerializeToString()}");
        }
        catch (Exception ex)
        {
            _log.Exception(ex);
        }
    }

    /// <summary>
    /// Reads the JSON array written by PersistSubTenantRefsAsync and adds its non-blank entries to
    /// the set. A stored value that is not an array is ignored, and load errors are only logged so
    /// that startup continues.
    /// </summary>
    private async Task LoadPersistedSubTenantRefsAsync()
    {
        if (_persistentKeyValueStore == null)
        {
            return;
        }

        try
        {
            var persistedJson = await _persistentKeyValueStore.LoadValueAsync(SubTenantRefsStorageKey);
            if (string.IsNullOrWhiteSpace(persistedJson))
            {
                return;
            }

            if (persistedJson.DeserializeToJsonValue() is JsonArray persistedJsonArray)
            {
                foreach (var item in persistedJsonArray)
                {
                    var subTenantRef = item?.ToString();
                    if (!string.IsNullOrWhiteSpace(subTenantRef))
                    {
                        _knownSubTenantRefs.TryAdd(subTenantRef, 0);
                    }
                }

                _log.Debug($"Loaded {_knownSubTenantRefs.Count} persisted subtenant ref(s) for broadcast re-registration.");
            }
        }
        catch (Exception ex)
        {
            _log.Warning($"Failed to load persisted subtenant refs: {ex}");
        }
    }

    /// <summary>
    /// Overwrites the stored value with the full current set as a JSON array; with no store it does
    /// nothing, and store errors are logged as warnings.
    /// </summary>
    private async Task PersistSubTenantRefsAsync()
    {
        if (_persistentKeyValueStore == null)
        {
            return;
        }

        try
        {
            await _persistentKeyValueStore.StoreValueAsync(SubTenantRefsStorageKey, _knownSubTenantRefs.Keys.ToList().JsonSerializeToString());
        }
        catch (Exception ex)
        {
            _log.Warning($"Failed to persist subtenant refs: {ex}");
        }
    }

    /// <summary>
    /// Shared by all upload and download tasks of every connector.
    /// </summary>
    static readonly HttpClient _httpClient = new HttpClient();

    /// <summary>
    /// Per-request context handed to the root message handler. Its invocation id ties the eventual
    /// response, timeout extensions and streaming sessions to the hub's request, and its response,
    /// attachment and stream helpers are created on first use.
    /// </summary>
    private class MessageTask : IMessageContext
    {
        private readonly MessageHubConnector _hub;
        private readonly ILog _log;

        public MessageTask(MessageHubConnector hub, string invocationId, MessageRequest request)
        {
            _hub = hub;
            _log = hub._log.CreateSubLog(invocationId);

            InvocationId = invocationId;
            Request = request;
        }

        public string InvocationId { get; }
        public MessageRequest Request { get; }

        public MessageResponse Response
        {
            // A handler that never sets Response gets an empty MessageResponse sent back.
            get => _response ??= new MessageResponse();
            set => _response = value;
        }
        private MessageResponse? _response;

        public IMessageAttachment Attachment => _attachment ??= new MessageAttachment(this);
        private MessageAttachment? _attachment;

        /// <summary>
        /// Opens streaming sessions through the hub for this invocation and moves the data over
        /// HTTP at {base}/api/Streaming/{id}. The Init methods create a new session, while the Bind
        /// methods attach to an existing id, such as one named in an incoming attachment.
        /// </summary>
        private class StreamOperation : IStreamIO
        {
            private readonly ILog _log;
            private readonly string _invocationId;
            private readonly MessageHubConnector _hub;

            public StreamOperation(ILog log, MessageHubConnector hub, string invocationId)
            {
                _log = log.CreateSubLog<StreamOperation>();
                _invocationId = invocationId;
                _hub = hub;
            }

            public async Task<IStreamUpload> InitUploadAsync(Stream uploadStream, bool autoCloseStream, CancellationToken cancellationToken = default)
            {
                var streamingId = await CreateStreamingSessionAsync();
                return BindUploadStream(streamingId, uploadStream, autoCloseStream, cancellationToken);
            }

            /// <summary>
            /// The upload starts in StreamUploadTask's constructor, so it is already running when
            /// this returns; awaiting UploadTask observes its outcome.
            /// </summary>
            public IStreamUpload BindUploadStream(string streamingId, Stream uploadStream, bool autoCloseStream, CancellationToken cancellationToken = default)
            {
                var uploadUri = $"{_hub._messageServiceBaseUrl}/api/Streaming/{streamingId}";
                return new StreamUploadTask(streamingId, uploadUri, uploadStream, autoCloseStream, cancellationToken);
            }

            public async Task<IStreamDownload> InitDownloadAsync(CancellationToken cancellationToken = default)
            {
                var streamingId = await CreateStreamingSessionAsync();
                return BindDownloadStream(streamingId, cancellationToken);
            }

            /// <summary>
            /// Uses the same URL as uploads; the HTTP verb selects the direction.
            /// </summary>
            public IStreamDownload BindDownloadStream(string streamingId, CancellationToken cancellationToken = default)
            {
                var downloadUri = $"{_hub._messageServiceBaseUrl}/api/Streaming/{streamingId}";
                return new StreamDownloadTask(streamingId, downloadUri, cancellationToken);
            }

            /// <summary>
            /// The hub creates a session tied to this invocation and returns its id; errors are
            /// logged and rethrown to the Init caller.
            /// </summary>
            private async Task<string> CreateStreamingSessionAsync()
            {
                try
                {
                    _log.Debug($"Request hub create streaming session...");
                    var streamingId = await _hub.EnsureConnectivityAlive().InvokeAsync<string>("ClientNodeCreateStreamingSessionAsync", _invocationId);
                    _log.Debug($"StreamingId: {streamingId}");
                    return streamingId;
                }
                catch (Exception ex)
                {
                    _log.Error(ex.ToString());
                    throw;
                }
            }

            private class StreamUploadTask : IStreamUpload
            {
                public string StreamingId { get; }
                public Task UploadTask { get; }

                public StreamUploadTask(string streamingId, string uploadUri, Stream uploadStream, bool autoCloseStream, CancellationToken cancellationToken)
                {
                    StreamingId = streamingId;
                    UploadTask = UploadAsync(uploadUri, uploadStream, autoCloseStream, cancellationToken);
                }

                /// <summary>
                /// Sends the stream as the PUT body and fails on a non-success status. With
                /// autoCloseStream, the stream is closed whether the upload succeeds, fails or is
                /// canceled.
                /// </summary>
                private async Task UploadAsync(string uploadUri, Stream uploadStream, bool autoCloseStream, CancellationToken cancellationToken)
                {
                    try
                    {
                        using var requestContent = new StreamContent(uploadStream);
                        using var response = await _httpClient.SendAsync(HttpMethod.Put, uploadUri, requestContent, cancellationToken);
                        response.EnsureSuccessResponse();
                    }
                    finally
                    {
                        if (autoCloseStream)
                        {
                            uploadStream.Close();
                        }
                    }
                }
            }

            private class StreamDownloadTask : IStreamDownload
            {
                public string StreamingId { get; }
                public Task<Stream> DownloadTask { get; }

                public StreamDownloadTask(string streamingId, string downloadUri, CancellationToken cancellationToken)
                {
                    StreamingId = streamingId;
                    DownloadTask = DownloadAsync(downloadUri, cancellationToken);
                }

                /// <summary>
                /// The response is not disposed here; it is passed on to
                /// ManagedHttpResponseStream.CreateFromResponseAsync, which builds the returned
                /// stream from it.
                /// </summary>
                private async Task<Stream> DownloadAsync(string downloadUri, CancellationToken cancellationToken)
                {
                    var response = (await _httpClient.SendAsync(HttpMethod.Get, downloadUri, cancellationToken)).EnsureSuccessResponse();
                    return await ManagedHttpResponseStream.CreateFromResponseAsync(response);
                }
            }
        }

        private StreamOperation? _streamOperation;

        public IStreamIO StreamIO => _streamOperation ??= new StreamOperation(_log, _hub, InvocationId);

        /// <summary>
        /// Adding the invocation id first refuses a second push whose id is already in progress,
        /// and that duplicate is logged and gets no reply. A handler exception is answered with an
        /// error response built by Request.ResponseWith; otherwise Response, with any outgoing
        /// attachment info, is sent back.
        /// </summary>
        public async void ProcessMessageAsync()
        {
            try
            {
                if (!_hub._activeTaskLut.TryAdd(InvocationId, this))
                {
                    _log.Error($"Messsage ({InvocationId}) failed to add to task queue.");
                    return;
                }

                try
                {
                    _log.Debug($"Processing message...");
                    await _hub._rootMessageHandler.ProcessMessageAsync(this);
                    // Runs only when the handler finished without throwing, so attachments from a
                    // failed handler are not reported.
                    _attachment?.FillResponseAttachmentInfo(Response);
                } catch (Exception ex)
                {
                    _log.FullException($"Response exception to hub", ex);
                    var responseAckMessage = await _hub.EnsureConnectivityAlive().InvokeAsync<string>("ClientNodeResponseAsync", InvocationId, Request.ResponseWith(ex));
                    _log.Debug($"Hub acknowdedgement: {responseAckMessage}");
                    return;
                }

                _log.Debug($"Response to hub: {Response.Content}");

                var responseAckMessageSuccess = await _hub.EnsureConnectivityAlive().InvokeAsync<string>("ClientNodeResponseAsync", InvocationId, Response);
                _log.Debug($"Hub acknowdedgement: {responseAckMessageSuccess}");
            }
            catch (Exception ex)
            {
                _log.Exception("Error sending response", ex);
            }
            finally
            {
                _hub._activeTaskLut.TryRemove(InvocationId, out _);
            }
        }

        /// <summary>
        /// Asks the hub to extend the timeout for this invocation; the call is not awaited by
        /// callers, and failures are only logged.
        /// </summary>
        public async void RequestTimeoutExtensionAsync()
        {
            try
            {
                _log.Debug("Request hub timeout extension...");
                var responseAckMessageSuccess = await _hub.EnsureConnectivityAlive().InvokeAsync<string>("ClientNodeExtendMessageTimeoutAsync", InvocationId);
                _log.Debug($"Hub acknowdedgement: {responseAckMessageSuccess}");
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Incoming attachments come from the request headers and are read through download
        /// sessions bound to their streaming ids. Outgoing ones are uploaded through new sessions
        /// and later listed in the response headers by FillResponseAttachmentInfo.
        /// </summary>
        private class MessageAttachment : IMessageAttachment
        {
            private readonly IMessageContext _context;
            private readonly List<AttachmentInfo> _incomingAttachments;
            private readonly List<AttachmentInfo> _outgoingAttachments = new List<AttachmentInfo>();

            public MessageAttachment(IMessageContext context)
            {
                _context = context;
                _incomingAttachments = _context.Request.Headers.GetAttachments();
            }
            public int IncomingAttachmentCount => _incomingAttachments.Count;

            /// <summary>
            /// Indexes the header list directly, so an index outside 0 to IncomingAttachmentCount -
            /// 1 throws.
            /// </summary>
            public AttachmentInfo GetIncomingAttachmentInfo(int index)
            {
                return _incomingAttachments[index];
            }

            /// <summary>
            /// Starts the download at once; the returned task yields the stream, and the out
            /// parameter gives the header info for the same index.
            /// </summary>
            public Task<Stream> ReadAttachmentAsync(int index, out AttachmentInfo attachmentInfo, CancellationToken cancellationToken)
            {
                attachmentInfo = GetIncomingAttachmentInfo(index);
                return _context.StreamIO.BindDownloadStream(attachmentInfo.StreamingId).DownloadTask;
            }

            /// <summary>
            /// Awaits only session creation. The upload continues in the background and closes the
            /// stream when it ends, while the attachment is listed under the new streaming id right
            /// away.
            /// </summary>
            public async Task SendAttachmentAsync(Stream uploadStream, AttachmentInfo attachmentInfo, CancellationToken cancellationToken)
            {
                var uploadJob = await _context.StreamIO.InitUploadAsync(uploadStream, true, cancellationToken);
                attachmentInfo.StreamingId = uploadJob.StreamingId;
                _outgoingAttachments.Add(attachmentInfo);
            }

            /// <summary>
            /// With no outgoing attachments, the response headers are left untouched.
            /// </summary>
            public void FillResponseAttachmentInfo(MessageResponse response)
            {
                if (_outgoingAttachments.Count > 0)
                {
                    response.Headers.SetAttachments(_outgoingAttachments);
                }
            }
        }
    }

    /// <summary>
    /// Collects applications registered by the root handler's Init, keyed by AppId. Registering the
    /// same AppId twice throws from Dictionary.Add, which faults the collector task.
    /// </summary>
    private class MessageHandlerInfoCollector : IMessageHandlerRegistrar
    {
        private Dictionary<string, ClientAppInfo> _appInfoLut = new Dictionary<string, ClientAppInfo>();

        public List<ClientAppInfo> GetApplicationList()
        {
            return _appInfoLut.Values.ToList();
        }

        public void RegisterApplication(ClientAppInfo appInfo)
        {
            _appInfoLut.Add(appInfo.AppId, appInfo);
        }
    }

    /// <summary>
    /// Delays grow by two seconds per attempt, from 3 up to 15 seconds: attempt 1 waits 3 s,
    /// attempt 2 waits 5 s, and attempt 7 and later wait 15 s. Returning null ends reconnection.
    /// </summary>
    private class RetryConnectionPolicy : IRetryPolicy
    {
        private const int MaxRetries = 100;
        private readonly ILog _log;

        public RetryConnectionPolicy(ILog log)
        {
            _log = log;
        }
        public TimeSpan? NextRetryDelay(RetryContext retryContext)
        {
            if (retryContext.RetryReason != null)
                _log.Exception("Hub connection dropped", retryContext.RetryReason);
            else
                _log.Debug("Hub connection dropped without reason.");

            // An HttpRequestException whose message contains 401 stops reconnecting, so the
            // connection closes and re-authentication can happen outside the retry loop.
            if (retryContext.RetryReason is HttpRequestException { Message: { } message } && message.Contains("401"))
            {
                _log.Debug("Abort connection retry loop to perform re-authentication flow.");
                return null;
            }

            // Gives up once PreviousRetryCount reaches 100.
            if (retryContext.PreviousRetryCount >= MaxRetries)
            {
                return null;
            }

            // Math.Min caps growth at six steps: 3 + 6 * 2 = 15 seconds.
            var nextRetryDelay = TimeSpan.FromSeconds(3 + Math.Min(retryContext.PreviousRetryCount, 6) * 2);
            _log.Debug($"Attempt ({retryContext.PreviousRetryCount + 1} of {MaxRetries}) to reconnect in {nextRetryDelay}");

            return nextRetryDelay;
        }
    }

    private readonly ILog _log;
    private readonly string _messageServiceBaseUrl;
    private readonly IMessageHandler _rootMessageHandler;
    private readonly IAccessControl _accessControl;
    private readonly IPersistentKeyValueStore? _persistentKeyValueStore;
    private readonly HubConnection _connection;
    /// <summary>
    /// Only responses to requests with this method name are read for subtenant refs.
    /// </summary>
    private const string SubmitInvoiceMethodName = "SubmitInvoice";
    /// <summary>
    /// Namespaced key, e.g. "WELTERIA.Client.MessageHubConnector.SubTenantRefs".
    /// </summary>
    private const string SubTenantRefsStorageKey = $"{nameof(WELTERIA)}.{nameof(Client)}.{nameof(MessageHubConnector)}.SubTenantRefs";
    /// <summary>
    /// Maps each invocation id to the MessageTask processing it; entries exist only while a task
    /// runs, and a duplicate id is refused.
    /// </summary>
    private readonly ConcurrentDictionary<string, MessageTask> _activeTaskLut = new ConcurrentDictionary<string, MessageTask>();
    private Task<MessageHandlerInfoCollector> _taskToGetMessageHandlerInfoCollector;
    /// <summary>
    /// Concurrent set of subtenant refs whose values are always 0. It is filled from storage at
    /// start and from SubmitInvoice responses, and sent with every hub registration.
    /// </summary>
    private readonly ConcurrentDictionary<string, byte> _knownSubTenantRefs = new ConcurrentDictionary<string, byte>();
    /// <summary>
    /// Created once and never replaced, so it reports only the first close, error or cancellation.
    /// </summary>
    private TaskCompletionSource<bool> _connectionClosedTcs = new TaskCompletionSource<bool>();
}
