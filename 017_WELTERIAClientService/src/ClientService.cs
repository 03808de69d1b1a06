/*
 * Runs a background service that keeps a client connection to a remote message platform open and
 * exposes it to local processes over a named pipe. Start builds the configuration, moves the
 * working directory, sets up console and file logging, and launches RunAsync; Stop cancels that
 * run and waits a bounded time. RunAsync builds a pipe host, a message handler chain, a registry
 * store and a proxy that last for the whole run. It then repeatedly creates a fresh
 * WelteriaService, registers it with the proxy and awaits it, choosing from which cancellation
 * source fired whether to stop, rebuild or stay suspended until a reset. Each WelteriaService
 * loops on its own: wait for a connect signal, sign in, start the message hub, and retry with
 * growing delays, while ServiceWatcher pings through the proxy after network address changes.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Runtime.ExceptionServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Client;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Client.MessageHandlers;
using WELTERIA.Client.Win32;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Loggers;
using WELTERIA.Core.Threading;
using WELTERIA.Ext.EInvoice.Attache;
using WELTERIA.Ext.ReceivedDocument;
using WELTERIA.Ext.TenantConfig;
using WELTERIA.Ext.Workspace;
using Microsoft.Win32;

namespace WELTERIA.ClientService
{
    /// <summary>
    /// Start must run first; Stop, SuspendWelteriaConnection and ResetWelteriaConnection act only
    /// through the cancellation sources and task fields that Start and the RunAsync loop publish.
    /// </summary>
    class ClientService
    {
        /// <summary>
        /// Returns once RunAsync has been launched; the service's lifetime is carried by
        /// _serviceRunTask, not by this call. Configuration is merged from environment variables,
        /// app settings and program arguments, in that order, before anything reads it.
        /// </summary>
        public void Start(string[] args)
        {
            // Read config
            var config = AppConfig.CreateBuilder()
                .MergeWith(new EnvironmentVariablesConfigReader().Read())
                .MergeWith(new NameValueCollectionConfigReader(ConfigurationManager.AppSettings).Read())
                .MergeWith(new ProgramArgumentsConfigReader(args).Read())
                .Build();

            // Delay console attachment until reading WELTERIA.ClientService.RunInConsole from config
            if (config.TryGetValue("WELTERIA.ClientService.RunInConsole", out string? runInConsole)
                && runInConsole.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                // Added only when the setting equals "true" ignoring case; any other value or a
                // missing key leaves logging to the file logger added further down.
                _log.AddLogger(new ConsoleLogger());
                _log.Debug("Console attached.");
            }

            // Set default base path
            string defaultBasePath = config.GetDefaultBasePathOrDefault(Environment.CurrentDirectory);

            // A failure to create or enter the base path is swallowed, so startup goes on with the
            // process's current directory unchanged.
            try
            {
                Directory.CreateDirectory(defaultBasePath);
                Environment.CurrentDirectory = defaultBasePath;
            }
            catch { }

            // Attach output to log file
            var logFileTypes = config.GetLogFileTypesOrDefault("NFO+WRN+ERR");
            // The default name carries a {0:yyyyMMdd} format item, which matches the search
            // pattern and fixed character offsets in DeleteLogFileOlderThan; a configured file
            // name of another shape is not cleaned up by it.
            var logFilepath = config.GetLogFilepathOrDefault("WELTERIA.ClientService.Log-{0:yyyyMMdd}.txt");
            // A relative log path is anchored to the base path rather than to the current
            // directory, so it lands in the same place even when changing directory above failed.
            if (!Path.IsPathRooted(logFilepath))
            {
                logFilepath = Path.Combine(defaultBasePath, logFilepath);
            }
            // Path.GetDirectoryName can return null, and Directory.Exists treats null as missing,
            // so in that case nothing is deleted.
            DeleteLogFileOlderThan(Path.GetDirectoryName(logFilepath), LogFilesKeepDays); // Delete log that are older than 30 days
            // The path and the allowed entry types are passed as one string joined by '>'.
            _log.AddLogger(new FileLogger.Factory().Create($"{logFilepath}>{logFileTypes}"));

            _log.Info("Service starting...");
            _log.Debug($"Default Base Path: " + defaultBasePath);

            // Start the service
            _serviceRunCancellationSource = new CancellationTokenSource();
            // The task is kept so Stop can wait on it; RunAsync catches and logs any exception
            // that reaches its outer level.
            _serviceRunTask = RunAsync(config, defaultBasePath, _serviceRunCancellationSource.Token);
        }

        /// <summary>
        /// The field is swapped to null before cancelling, so a second call does nothing.
        /// </summary>
        public void Stop()
        {
            _log.Info("Service stopping...");
            var serviceRunCancellationSource = _serviceRunCancellationSource;
            _serviceRunCancellationSource = null;
            if (serviceRunCancellationSource != null)
            {
                serviceRunCancellationSource.Cancel();
                // The wait is capped at ServiceStoppingWaitSeconds; if RunAsync is still shutting
                // the pipe host down after that, Stop returns anyway.
                _serviceRunTask.Wait(TimeSpan.FromSeconds(ServiceStoppingWaitSeconds));
            }
        }

        /// <summary>
        /// Cancels only the suspend source of the current pass, which makes RunAsync's loop wait
        /// for a reset instead of building a new WelteriaService. Clearing the field makes a second
        /// suspend in the same pass a no-op.
        /// </summary>
        public void SuspendWelteriaConnection(TimeSpan waitTimeout)
        {
            _log.Info("Suspending WELTERIA connection...");
            _welteriaSuspendCancellationSource?.Cancel();
            _welteriaSuspendCancellationSource = null;
            // Blocks the caller for up to waitTimeout while the current WelteriaService run
            // unwinds.
            _welteriaServiceRunTask?.Wait(waitTimeout);
        }

        /// <summary>
        /// Cancels the reset source of the current pass; whether a WelteriaService is running or
        /// the loop is parked after a suspend, a new WelteriaService gets built. Between passes the
        /// field is null and the call does nothing. It is also the handler for
        /// WelteriaService.ConnectivityBroken.
        /// </summary>
        public void ResetWelteriaConnection()
        {
            _log.Info("Resetting WELTERIA connection...");
            _welteriaResetCancellationSource?.Cancel();
        }

        /// <summary>
        /// Files that fail to parse or to delete are skipped one at a time, so one bad name does
        /// not stop the cleanup of the rest.
        /// </summary>
        private void DeleteLogFileOlderThan(string? folderPath, int numberOfDays)
        {
            if (Directory.Exists(folderPath))
            {
                // The cutoff is midnight numberOfDays ago: with 30, a file dated exactly 30 days
                // back equals dateMax and is kept, while one dated 31 days back is deleted.
                var dateMax = DateTime.Now.Subtract(TimeSpan.FromDays(numberOfDays)).Date;
                foreach (var filePath in Directory.EnumerateFiles(folderPath, "WELTERIA.ClientService.Log-????????.txt"))
                {
                    try
                    {
                        // Offsets count from the end of the path: for a name ending in eight
                        // digits plus ".txt", the year starts 12 characters from the end, the
                        // month 8 and the day 6. Non-digit characters or an impossible date throw
                        // here and the file is left alone.
                        var dateTime = new DateTime(
                            Convert.ToInt32(filePath.Substring(filePath.Length - 12, 4)), // Year
                            Convert.ToInt32(filePath.Substring(filePath.Length - 8, 2)),  // Month
                            Convert.ToInt32(filePath.Substring(filePath.Length - 6, 2)),  // Day
                            0, 0, 0);
                        if (dateTime < dateMax)
                        {
                            File.Delete(filePath);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// The handler chain, registry store, proxy, pipe host, modules and watcher live for the
        /// whole run; only WelteriaService and its cancellation sources are rebuilt per pass. Any
        /// exception other than OperationCanceledException from a pass leaves the loop, stops the
        /// pipe host and is logged by the outer catch.
        /// </summary>
        private async Task RunAsync(AppConfig config, string defaultBasePath, CancellationToken serviceRunCancellationToken)
        {
            try
            {

                // Get Client ID
                if (!config.TryGetExpandedValue("WELTERIA.ClientId", out string? clientId))
                {
                    // Machine Name
                    clientId = Dns.GetHostName();

                    // Internet Domain
                    string domainSuffix = "." + IPGlobalProperties.GetIPGlobalProperties().DomainName;
                    // Dns.GetHostName may already include the domain, so it is appended only when
                    // missing. For example host "pc1", domain "corp.local" and user "svc" give
                    // "pc1.corp.local-svc". With no domain the suffix is just ".", and that gets
                    // appended.
                    if (!clientId.EndsWith(domainSuffix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        clientId += domainSuffix;
                    }

                    // Machine User
                    clientId += "-" + Environment.UserName;
                }
                _log.Info("Client ID: " + clientId);

                // Auth and Message Service URL
                var authServiceBaseUrl = config.GetExpandedValueOrDefault("WELTERIA.AuthServiceBaseUrl", DefaultAuthServiceBaseUrl);
                _log.Info("Auth Service Base URL: " + authServiceBaseUrl);
                
                var messageServiceBaseUrl = config.GetExpandedValueOrDefault("WELTERIA.MessageServiceBaseUrl", DefaultMessageServiceBaseUrl);
                _log.Info("Message Service Base URL: " + messageServiceBaseUrl);

                // Initialise ClientNode
                _log.Info("Initialise ClientNode...");

                // Disposed at the end of the outer try block, after the inner finally has awaited
                // the pipe host, because using declarations are disposed in reverse order when
                // their block exits.
                using var messageHandler = CreateMessageHandler(_log, config, defaultBasePath);

                // Initialise WELTERIA Service
                using var persistentKeyValueStore = new RegistryPersistentKeyValueStore(_log,
                    Registry.LocalMachine, $@"SOFTWARE\Fabrikam\WELTERIA.ClientService");
                // The same store goes to the environment info provider and to every
                // WelteriaService, so values one pass writes, such as the auth key removed on a
                // user disconnect, are seen by the next pass.
                var clientEnvironmentInfoProvider = new ClientEnvironmentInfoProvider(clientId, persistentKeyValueStore);
                // Exists before any WelteriaService does; until the first SetActiveInstance it
                // reports Disconnected and ignores commands.
                var welteriaServiceProxy = new WelteriaServiceProxy();
                // Each newly connected pipe client is sent the current status at once; the send is
                // not awaited.
                var pipeHost = new PipeHost(_log, "WELTERIAServicePipe");
                pipeHost.OnClientConnected += (pipeChannel) =>
                {
                    _ = pipeChannel.SendMessageAsync("ServiceStatus", welteriaServiceProxy.Status);
                };
                // The invoker is bound to the requesting pipe client, so a URL raised during
                // sign-in is sent back to that client as a StartProcess message.
                // WelteriaService.Connect acts only in Disconnected or DisconnectedPendingRetry;
                // in any other state the request has no effect.
                pipeHost.OnMessage("ConnectWelteria", (pipeChannel) =>
                {
                    welteriaServiceProxy.Connect(new PipeClientUrlLinkInvoker(pipeChannel));
                });
                // When a connection is in progress, this makes WelteriaService.RunAsync remove the
                // stored auth key before waiting for the next connect.
                pipeHost.OnMessage("DisconnectWelteria", (pipeChannel) =>
                {
                    welteriaServiceProxy.Disconnect();
                });

                // Every module gets the same proxy and pipe host, so its pipe messages reach
                // whichever WelteriaService is active when they arrive.
                new AttacheEInvoice.ModuleBuilder(_log).BuildModule(welteriaServiceProxy, pipeHost);
                new TenantConfigUtil.ModuleBuilder(_log).BuildModule(welteriaServiceProxy, pipeHost);
                new WorkspaceUtil.ModuleBuilder(_log).BuildModule(welteriaServiceProxy, pipeHost);
                new ReceivedDocumentUtil.ModuleBuilder(_log).BuildModule(welteriaServiceProxy, pipeHost);

                // Wraps the configured handler chain; the callback broadcasts each notification to
                // all connected pipe clients as DocumentReceived, without awaiting.
                var rootMessageHandler = new DocumentReceivedNotifier(_log, messageHandler, (notification) =>
                {
                    _ = pipeHost.BroadcastMessageAsync("DocumentReceived", notification);
                });

                // Kept apart from the service token so the pipe host is cancelled only in the
                // finally below, after the WelteriaService loop has fully ended.
                using var pipeHostCancellationSource = new CancellationTokenSource();
                // Its constructor subscribes to network address changes; disposal at the end of
                // this block unsubscribes.
                using var serviceWatcher = new ServiceWatcher(_log, welteriaServiceProxy);
                // Started before the loop and awaited only in the finally, so pipe clients keep
                // being served while WelteriaService instances come and go.
                var pipeChannelTask = pipeHost.RunAsync(pipeHostCancellationSource.Token);
                _log.Info("Service started.");
                try
                {
                    while (true)
                    {
                        // Both sources are published to fields so SuspendWelteriaConnection and
                        // ResetWelteriaConnection act on the current pass; a fresh pair is made every
                        // pass because a cancelled source cannot be reused.
                        using var welteriaResetCancellationSource = _welteriaResetCancellationSource = new();
                        using var welteriaSuspendCancellationSource = _welteriaSuspendCancellationSource = new();
                        // The linked token fires on service stop, reset or suspend; the separate
                        // tokens are kept so the catch below can tell which one caused the
                        // cancellation.
                        using var linkedCancellationSource = CancellationTokenSource.CreateLinkedTokenSource(
                            serviceRunCancellationToken, welteriaResetCancellationSource.Token, welteriaSuspendCancellationSource.Token);
                        var welteriaResetCancellationToken = welteriaResetCancellationSource.Token;
                        var welteriaSuspendCancellationToken = welteriaSuspendCancellationSource.Token;

                        try
                        {
                            // Each instance starts with its own status and connect signal; only
                            // the store, the environment info provider and the handler chain carry
                            // over between passes.
                            var welteriaService = new WelteriaService(_log, authServiceBaseUrl, messageServiceBaseUrl,
                                persistentKeyValueStore, clientEnvironmentInfoProvider, rootMessageHandler);
                            // Status changes go to every pipe client; the send is only started,
                            // because the event is raised while WelteriaService holds its state
                            // lock.
                            welteriaService.StatusChanged += (status) =>
                            {
                                _ = pipeHost.BroadcastMessageAsync("ServiceStatus", status);
                            };
                            // A broken hub connection is treated like a manual reset, so the WELTERIA
                            // service is rebuilt from scratch.
                            welteriaService.ConnectivityBroken += ResetWelteriaConnection;
                            // The proxy keeps one stable object for pipe modules and the watcher
                            // while the WelteriaService behind it is replaced on every pass.
                            welteriaServiceProxy.SetActiveInstance(welteriaService);
                            // Stored so SuspendWelteriaConnection can wait on it. RunAsync is
                            // called before Connect because RunAsync creates the connect signal
                            // that Connect completes.
                            _welteriaServiceRunTask = welteriaService.RunAsync(linkedCancellationSource.Token);

                            // Auto connect
                            welteriaService.Connect();

                            // A WelteriaService run never completes normally, since its loop
                            // leaves only by throwing, so this await ends in the catch below or in
                            // an exception that escapes the whole loop.
                            await _welteriaServiceRunTask;
                        }
                        catch (OperationCanceledException cxOperation)
                        {
                            // The tokens are checked in the order stop, reset, suspend: if several
                            // were cancelled, stopping wins, and a reset rebuilds rather than
                            // suspends.
                            if (serviceRunCancellationToken.IsCancellationRequested)
                            {
                                _log.Debug("WELTERIA service ended due to service being stopped.");
                                break;
                            }
                            else if (welteriaResetCancellationToken.IsCancellationRequested)
                            {
                                _log.Debug("WELTERIA service restarting due to a reset signal.");
                                continue;
                            }
                            else if (welteriaSuspendCancellationToken.IsCancellationRequested)
                            {
                                _log.Debug("WELTERIA service suspended. Waiting for reset signal...");
                                // After a suspend, nothing restarts the WELTERIA service until
                                // ResetWelteriaConnection cancels the reset source of this same pass;
                                // stopping the service ends the wait too.
                                await Task.WhenAny(welteriaResetCancellationToken.WaitForCancelledSignalAsync(), serviceRunCancellationToken.WaitForCancelledSignalAsync());
                                // Task.WhenAny does not say which signal arrived, so the stop
                                // token is checked again here.
                                if (serviceRunCancellationToken.IsCancellationRequested)
                                {
                                    break;
                                }
                                _log.Debug("Reset signal received. Restarting WELTERIA service...");
                                continue;
                            }
                            else
                            {
                                // A cancellation that none of the three sources explains is logged
                                // in full, and the loop builds a new WelteriaService just as after
                                // a reset.
                                _log.FullException("WELTERIA service was cancelled unexpectedly", cxOperation);
                                _log.Debug("Restarting WELTERIA service...");
                                continue;
                            }
                        }
                        finally
                        {
                            // With both fields cleared after a pass, control calls made between
                            // passes do nothing instead of cancelling a source that is about to be
                            // disposed.
                            _welteriaSuspendCancellationSource = null;
                            _welteriaResetCancellationSource = null;
                        }
                    }
                }
                finally
                {
                    _log.Debug("Cancelling pipe channel host.");
                    // Runs even when the loop ends through an exception; a failure of the awaited
                    // host task then reaches the outer catch.
                    pipeHostCancellationSource.Cancel();

                    _log.Debug("Waiting for pipe channel host to end...");
                    await pipeChannelTask;
                    _log.Debug("Pipe channel host ended.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
            }
            finally
            {
                _log.Debug("Service stopped.");
                // Disposed only after the shutdown messages above have been logged.
                _log.Dispose();
            }
        }

        /// <summary>
        /// With no active instance, Status reads Disconnected, Connect and Disconnect do nothing,
        /// and sends and pings complete at once with null.
        /// </summary>
        private class WelteriaServiceProxy : IMessageService
        {
            public ServiceStatus Status => _welteriaService?.Status ?? ServiceStatus.Disconnected;

            private WelteriaService? _welteriaService;

            /// <summary>
            /// Only swaps the reference; the previous instance is not disconnected here, because
            /// its run has already ended by the time the next pass calls this.
            /// </summary>
            public void SetActiveInstance(WelteriaService welteriaService)
            {
                _welteriaService = welteriaService;
            }

            public void Connect(IUrlLinkInvoker? urlLinkInvoker)
            {
                _welteriaService?.Connect(urlLinkInvoker);
            }

            public void Disconnect()
            {
                _welteriaService?.Disconnect();
            }

            public Task<MessageResponse?> ClientSendMessageAsync(MessageRequest request)
            {
                return _welteriaService?.ClientSendMessageAsync(request) ?? Task.FromResult<MessageResponse?>(null);
            }

            public Task<TimeSpan?> PingAsync()
            {
                return _welteriaService?.PingAsync() ?? Task.FromResult<TimeSpan?>(null);
            }
        }

        /// <summary>
        /// The dispatcher is built only when at least one handler source loads; otherwise a lone
        /// NullMessageHandler is returned and a warning is logged.
        /// </summary>
        private static MessageHandlerNode CreateMessageHandler(ILog log, AppConfig config, string defaultBasePath)
        {
            var handlerSources = new MessageHandlerLoader(defaultBasePath).LoadHandlers(log, config, RegistryReader.CurrentUserRegistry).ToList();
            if (handlerSources.Count > 0)
            {
                var appDispatcherMessageHandler = new AppDispatcherMessageHandler(handlerSources);
                // NullMessageHandler becomes the chain's Next, so the chain ends in a node that
                // answers with an error response.
                appDispatcherMessageHandler.Next = new NullMessageHandler();
                return appDispatcherMessageHandler;
            }
            else
            {
                log.Warning("No message handler source loaded.");
                return new NullMessageHandler();
            }
        }

        /// <summary>
        /// Completes at once with an error response named NullMessageHandler, so a request that
        /// reaches it still gets a reply.
        /// </summary>
        private class NullMessageHandler : MessageHandlerNode
        {
            public override Task ProcessMessageAsync(IMessageContext context)
            {
                context.Response = context.Request.ResponseWithError("NullMessageHandler");
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Opens or creates the subkey, writable, in the constructor and keeps it open until
        /// Dispose. Loads log their failures and rethrow them; stores log and swallow them, so a
        /// failed save still completes normally.
        /// </summary>
        private class RegistryPersistentKeyValueStore : IPersistentKeyValueStore, IDisposable
        {
            private readonly ILog _log;
            private RegistryKey? _registryKey;

            public RegistryPersistentKeyValueStore(ILog log, RegistryKey registryKey, string registryPath)
            {
                _log = log.CreateSubLog<RegistryPersistentKeyValueStore>();
                _registryKey = registryKey.CreateSubKey(registryPath, true);
            }

            public void Dispose()
            {
                _registryKey?.Dispose();
                _registryKey = null;
            }

            public Task<string?> LoadValueAsync(string key)
            {
                try
                {
                    // GetValue returns null for a missing name, so an absent key loads as null; a
                    // value of another registry type comes back as its ToString text.
                    return Task.FromResult(_registryKey!.GetValue(key)?.ToString());
                }
                catch (Exception ex)
                {
                    _log.Error(ex.ToString());
                    throw;
                }
            }

            public Task StoreValueAsync(string key, string? value)
            {
                try
                {
                    // A null value removes the entry, and DeleteValue's false argument makes
                    // removing an absent entry a no-op; RunAsync relies on this to revoke the auth
                    // key.
                    if (value != null)
                    {
                        _registryKey!.SetValue(key, value);
                    }
                    else
                    {
                        _registryKey!.DeleteValue(key, false);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex.ToString());
                }
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Opens nothing itself: it asks the connected pipe client to start a process for the URL.
        /// </summary>
        private class PipeClientUrlLinkInvoker : IUrlLinkInvoker
        {
            private readonly IPipeChannel _pipeChannel;

            public PipeClientUrlLinkInvoker(IPipeChannel pipeChannel)
            {
                _pipeChannel = pipeChannel;
            }

            public bool InvokeUrl(string url)
            {
                // The send is not awaited, so true is returned before the message has been
                // delivered.
                _ = _pipeChannel.SendMessageAsync("StartProcess", url);
                return true;
            }
        }

        /// <summary>
        /// Shared instance used when no pipe client supplied an invoker, such as on the automatic
        /// connect or on later retries; it returns false for every URL.
        /// </summary>
        class NullUrlLinkInvoker : IUrlLinkInvoker
        {
            public static readonly NullUrlLinkInvoker Instance = new NullUrlLinkInvoker();

            private NullUrlLinkInvoker() { }

            public bool InvokeUrl(string url)
            {
                return false;
            }
        }

        /// <summary>
        /// Each instance runs one outer loop: report Disconnected, wait for a connect signal, then
        /// run ActiveConnectionLoopAsync until it gives up or is cancelled; after a user disconnect
        /// it revokes the auth key and waits again. _stateLock guards status writes from both the
        /// run loop and the hub callbacks.
        /// </summary>
        private class WelteriaService : IMessageService
        {
            public ServiceStatus Status
            {
                get => _status;
                // StatusChanged is raised only on an actual change, synchronously inside the
                // setter, and most callers hold _stateLock, so handlers run while the lock is
                // held.
                private set
                {
                    if (_status != value)
                    {
                        _status = value;

                        _log.Debug($"Service status: {_status}");

                        StatusChanged?.Invoke(_status);
                    }
                }
            }
            private ServiceStatus _status;
            public event Action<ServiceStatus>? StatusChanged;

            public WelteriaService(ILog log,
                string baseUrlAuthService, string baseUrlMessageService,
                IPersistentKeyValueStore persistentKeyValueStore,
                IClientEnvironmentInfoProvider clientEnvironmentInfoProvider,
                IMessageHandler messageHandler)
            {
                _log = log.CreateSubLog<WelteriaService>();
                _baseUrlAuthService = baseUrlAuthService;
                _baseUrlMessageService = baseUrlMessageService;
                _persistentKeyValueStore = persistentKeyValueStore;
                _clientEnvironmentInfoProvider = clientEnvironmentInfoProvider;
                _messageHandler = messageHandler;
            }

            public event Action? ConnectivityBroken;

            /// <summary>
            /// Only completes the current start signal. TrySetResult ignores later calls until the
            /// loop takes the signal and installs a new source, so of two quick calls the first
            /// invoker wins. A null invoker is later replaced by NullUrlLinkInvoker.
            /// </summary>
            public void Connect(IUrlLinkInvoker? urlLinkInvoker = null)
            {
                if (Status == ServiceStatus.Disconnected || Status == ServiceStatus.DisconnectedPendingRetry)
                {
                    _signalStartConnectionTcs.TrySetResult(urlLinkInvoker!);
                }
            }

            /// <summary>
            /// The field is null outside an active connection, so calling this while waiting for a
            /// signal does nothing.
            /// </summary>
            public void Disconnect()
            {
                _connectionCancellationSource?.Cancel();
                _connectionCancellationSource = null;
            }

            /// <summary>
            /// _messageHub is read once; it is set only after the hub has started and cleared
            /// before disposal, and a null read gives an Offline failure response instead of null.
            /// </summary>
            public async Task<MessageResponse?> ClientSendMessageAsync(MessageRequest request)
            {
                var clientSendMessageTask = _messageHub?.ClientSendMessageAsync(request);
                if (clientSendMessageTask == null)
                {
                    return request.ResponseWithFailure("Offline", $"WELTERIA service is not connected.");
                }
                return await clientSendMessageTask;
            }

            /// <summary>
            /// Returns null when no hub is connected; exceptions from the hub's ping reach the
            /// caller, and ServiceWatcher catches them.
            /// </summary>
            public async Task<TimeSpan?> PingAsync()
            {
                var pingAsyncTask = _messageHub?.PingAsync();
                if (pingAsyncTask != null)
                {
                    var elapsedTime = await pingAsyncTask;
                    return elapsedTime;
                }
                return null;
            }

            /// <summary>
            /// Ends only by throwing: cancellation of runCancellationToken, a rethrown
            /// cancellation, or a connection-loop exception other than HTTP, WebSocket or a
            /// declined auth challenge.
            /// </summary>
            public async Task RunAsync(CancellationToken runCancellationToken)
            {
                _log.Debug($"WelteriaService running...");

                try
                {
                    // Replaces the source created with the field before the first wait. The
                    // registration reads the field when it fires, so a run cancellation cancels
                    // whichever signal source is current at that moment and unblocks any pending
                    // wait.
                    _signalStartConnectionTcs = new TaskCompletionSource<IUrlLinkInvoker>();
                    using var linkCancellation = runCancellationToken.Register(()
                        => _signalStartConnectionTcs.TrySetCanceled(runCancellationToken));

                    while (true)
                    {
                        runCancellationToken.ThrowIfCancellationRequested();

                        // Each outer pass starts in Disconnected, the state in which Connect
                        // accepts a signal.
                        lock (_stateLock)
                        {
                            Status = ServiceStatus.Disconnected;
                        }
                        // Blocks until Connect is called; the invoker it carries is used for the
                        // first sign-in attempt.
                        var urlLinkInvoker = await WaitForStartConnectionSignalAsync();
                        runCancellationToken.ThrowIfCancellationRequested();
                        // Published so Disconnect can cancel it; the disconnect token alone is
                        // kept so the catch can tell a user disconnect apart from a run
                        // cancellation.
                        using var connectionCancellationSource = _connectionCancellationSource = new CancellationTokenSource();
                        using var linkedCancellationSource = CancellationTokenSource.CreateLinkedTokenSource(
                            runCancellationToken, _connectionCancellationSource.Token);
                        var disconnectCancellationToken = _connectionCancellationSource.Token;
                        var connectionCancellationToken = linkedCancellationSource.Token;

                        // Switches to Disconnecting as soon as either token fires, so pipe clients
                        // see the change before the connection code has finished unwinding.
                        using var setDisconnectingStatusRegistration = connectionCancellationToken.Register(SetDisconnectingStatus);
                        try
                        {
                            await ActiveConnectionLoopAsync(urlLinkInvoker, linkedCancellationSource.Token);
                        }
                        catch (RequireUserAuthChallengeException ex)
                        {
                            _log.Debug(ex.Message);
                            // User cancellation of auth challenge is not considered to be an error.
                        }
                        catch (OperationCanceledException ex)
                        {
                            if (disconnectCancellationToken.IsCancellationRequested)
                            {
                                _log.Debug("User issued a disconnection command. Revoking authkey...");
                                // Storing null deletes the persisted auth key, so the next connect
                                // cannot reuse it.
                                await _persistentKeyValueStore.StoreValueAsync(AccessControl.AuthKeyStorageKey, null);
                                _log.Debug("Authkey successfully revoked.");
                                continue;
                            }
                            else
                            {
                                // Rethrows with the original stack trace, so a run cancellation
                                // reaches ClientService.RunAsync.
                                ExceptionDispatchInfo.Capture(ex).Throw();
                                throw;
                            }
                        }
                        finally
                        {
                            // Cleared on every exit, so a later Disconnect made while waiting for
                            // the next signal does nothing.
                            _connectionCancellationSource = null;
                        }
                    }
                }
                finally
                {
                    // Runs on every exit, cancellation included, so pipe clients get a final
                    // Disconnected if it was not already set.
                    Status = ServiceStatus.Disconnected;
                    _log.Debug("WelteriaService stopped.");
                }
            }

            /// <summary>
            /// Each attempt builds a new AccessControl and MessageHubConnector. HTTP and WebSocket
            /// failures are logged and retried; any other exception, cancellation included, leaves
            /// the loop with status Disconnected. A connection that closes after starting also
            /// leads to a retry, with the failure count back at zero.
            /// </summary>
            private async Task ActiveConnectionLoopAsync(IUrlLinkInvoker? urlLinkInvoker, CancellationToken cancellationToken)
            {
                // Start the connection loop
                var lastConsecutiveFailCount = 0;
                while (true)
                {
                    try
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        lock (_stateLock)
                        {
                            Status = ServiceStatus.SigningIn;
                        }
                        _log.Info("Logging into WELTERIA platform...");
                        // The caller's invoker reaches only the first attempt after a connect
                        // signal; retries get NullUrlLinkInvoker unless a new signal arrives
                        // during the delay.
                        var accessControl = new AccessControl(_log, _baseUrlAuthService, _persistentKeyValueStore,
                            _clientEnvironmentInfoProvider,
                            urlLinkInvoker ?? NullUrlLinkInvoker.Instance);
                        await accessControl.SigninAsync(cancellationToken);
                        _log.Info("Successfully logged into WELTERIA platform.");
                        var accessToken = await accessControl.GetAccessTokenAsync();
                        // Only whether a token was obtained is logged, not its value.
                        _log.Debug($"  Access Token: " + (string.IsNullOrEmpty(accessToken) ? "(none)" : "(obtained)"));
                        cancellationToken.ThrowIfCancellationRequested();
                        lock (_stateLock)
                        {
                            Status = ServiceStatus.Connecting;
                        }
                        _log.Info("Connecting to WELTERIA message hub...");
                        var hub = new MessageHubConnector(_log, _baseUrlMessageService, _messageHandler, accessControl, _persistentKeyValueStore);
                        // Hub reconnect events move the status between Reconnecting and Connected
                        // under the same lock as the loop's own updates.
                        hub.ConnectionReconnecting += (ex) =>
                        {
                            lock (_stateLock)
                            {
                                Status = ServiceStatus.Reconnecting;
                            }
                            return Task.CompletedTask;
                        };
                        hub.ConnectionReconnected += (connectionId) =>
                        {
                            lock (_stateLock)
                            {
                                Status = ServiceStatus.Connected;
                            }
                            return Task.CompletedTask;
                        };
                        // Forwarded to WelteriaService.ConnectivityBroken, which ClientService
                        // wires to a full reset.
                        hub.ConnectivityBroken += () =>
                        {
                            ConnectivityBroken?.Invoke();
                        };
                        try
                        {
                            await hub.StartAsync(cancellationToken);
                            // Published only after StartAsync succeeds, so sends and pings made
                            // during startup answer as offline.
                            _messageHub = hub;
                            cancellationToken.ThrowIfCancellationRequested();
                            lock (_stateLock)
                            {
                                Status = ServiceStatus.Connected;
                            }
                            _log.Info("WELTERIA message hub connected.");
                            _log.Info("ClientNode running.");
                            // Reset only after a successful start, so delays grow only across
                            // consecutive failures.
                            lastConsecutiveFailCount = 0;
                            // Returns when the connection closes; the loop then retries after the
                            // shortest delay.
                            await hub.WaitConnectionCloseAsync(cancellationToken);
                        }
                        finally
                        {
                            // Cleared before Dispose, so a new send cannot pick up a hub that is
                            // being disposed.
                            _messageHub = null;
                            hub.Dispose();
                        }
                    }
                    catch (HttpRequestException ex)
                    {
                        _log.Exception("Exception occured", ex);
                        // Continue retry loop
                    }
                    catch (WebSocketException ex)
                    {
                        _log.Exception("Exception occured", ex);
                        // Continue retry loop
                    }
                    finally
                    {
                        // Runs for every attempt outcome, including exceptions that leave the
                        // loop.
                        lock (_stateLock)
                        {
                            Status = ServiceStatus.Disconnected;
                        }
                    }

                    // Checked before the counter is raised: the first attempt plus 1440
                    // consecutive failed retries end the loop, after which RunAsync waits for a
                    // new connect signal.
                    if (lastConsecutiveFailCount >= 1440)
                    {
                        _log.Warning($"Fail to re-establish connection after {lastConsecutiveFailCount} failed attempts. Abort retry loop.");
                        break;
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    lock (_stateLock)
                    {
                        Status = ServiceStatus.DisconnectedPendingRetry;
                    }

                    // The delay grows one second per consecutive failure up to a 60-second
                    // ceiling: counts 0, 1 and 57 give 3, 4 and 60 seconds.
                    var retryDelaySeconds = Math.Min(60, 3 + lastConsecutiveFailCount);
                    if (lastConsecutiveFailCount < 9999)
                    {
                        lastConsecutiveFailCount++;
                        _log.Debug($"Retry [{lastConsecutiveFailCount}]: Delay for {retryDelaySeconds} seconds before next connection attempt.");
                    }
                    else
                    {
                        _log.Debug($"Retry [>{9999}]: Delay for {retryDelaySeconds} seconds before next connection attempt.");
                    }

                    // If the token is cancelled during the wait, the delay task ends cancelled and
                    // the check at the top of the loop throws.
                    var delayTask = Task.Delay(TimeSpan.FromSeconds(retryDelaySeconds), cancellationToken);

                    var startConnectionSignalTask = WaitForStartConnectionSignalAsync();

                    // A connect signal ends the wait early, and its invoker is used for the next
                    // attempt; if the delay wins, the invoker is dropped.
                    await Task.WhenAny(delayTask, startConnectionSignalTask);
                    if (startConnectionSignalTask.Status == TaskStatus.RanToCompletion)
                    {
                        urlLinkInvoker = startConnectionSignalTask.Result;
                    }
                    else
                    {
                        urlLinkInvoker = null;
                    }
                }
            }

            /// <summary>
            /// Takes the signal and installs a fresh source, so the next Connect completes a new
            /// wait. If the awaited source is cancelled this throws and the source is not replaced.
            /// </summary>
            private async Task<IUrlLinkInvoker?> WaitForStartConnectionSignalAsync()
            {
                var start = await _signalStartConnectionTcs.Task;
                _signalStartConnectionTcs = new TaskCompletionSource<IUrlLinkInvoker>();
                return start;
            }

            /// <summary>
            /// Leaves the disconnected states alone, so a cancellation during the retry wait does
            /// not report Disconnecting.
            /// </summary>
            private void SetDisconnectingStatus()
            {
                lock (_stateLock)
                {
                    if (Status != ServiceStatus.Disconnecting
                        && Status != ServiceStatus.Disconnected
                        && Status != ServiceStatus.DisconnectedPendingRetry)
                    {
                        Status = ServiceStatus.Disconnecting;
                    }
                }
            }

            /// <summary>
            /// Guards status changes only; the connection fields are read and written without it.
            /// </summary>
            private readonly object _stateLock = new();

            private readonly ILog _log;
            private readonly string _baseUrlAuthService;
            private readonly string _baseUrlMessageService;
            private readonly IPersistentKeyValueStore _persistentKeyValueStore;
            private readonly IClientEnvironmentInfoProvider _clientEnvironmentInfoProvider;
            private readonly IMessageHandler _messageHandler;
            /// <summary>
            /// Non-null only between a successful hub start and the end of that connection.
            /// </summary>
            private MessageHubConnector? _messageHub;
            /// <summary>
            /// Replaced by RunAsync before its first wait.
            /// </summary>
            private TaskCompletionSource<IUrlLinkInvoker?> _signalStartConnectionTcs = new TaskCompletionSource<IUrlLinkInvoker?>(null);
            /// <summary>
            /// Set per connection so Disconnect can reach it.
            /// </summary>
            private CancellationTokenSource? _connectionCancellationSource;
        }

        /// <summary>
        /// On each network address change it waits five seconds and then pings through the message
        /// service. A newer change cancels the pending wait, so a burst of changes leads to one
        /// ping, and outcomes are only logged.
        /// </summary>
        private class ServiceWatcher : IDisposable
        {
            private readonly ILog _log;
            private IMessageService? _messageService;
            private SafeCancellationSource _pingCancellationSource = new SafeCancellationSource();

            public ServiceWatcher(ILog log,
                IMessageService messageService)
            {
                _log = log.CreateSubLog<ServiceWatcher>();

                _messageService = messageService;
                NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
            }

            /// <summary>
            /// Cancels any pending ping and unsubscribes once; a second Dispose only cancels again.
            /// </summary>
            public void Dispose()
            {
                _pingCancellationSource.Cancel();
                if (_messageService != null)
                {
                    NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
                    _messageService = null;
                }
            }

            private void NetworkChange_NetworkAddressChanged(object? sender, EventArgs e)
            {
                _log.Debug("Detected network changes.");
                ConnectivityPingAsync();
            }

            /// <summary>
            /// Declared async void because an event handler starts it; every exception is caught
            /// inside, so none reaches the event source.
            /// </summary>
            private async void ConnectivityPingAsync()
            {
                try
                {
                    _log.Debug("Running service connectivity ping...");
                    // The previous source may already be disposed by its own using, which
                    // SafeCancellationSource tolerates.
                    _pingCancellationSource.Cancel();
                    using var pingCancellationSource = _pingCancellationSource = new SafeCancellationSource();
                    await Task.Delay(TimeSpan.FromSeconds(5), pingCancellationSource.Token);
                    pingCancellationSource.Token.ThrowIfCancellationRequested();
                    var pingTask = _messageService?.PingAsync();
                    if (pingTask != null)
                    {
                        await pingTask;
                        _log.Debug("Service connectivity ping successful.");
                    }
                    else
                    {
                        _log.Debug("Client offline, skip ping test.");
                    }
                }
                catch (OperationCanceledException)
                {
                    _log.Debug("Service connectivity ping cancelled");
                }
                catch (MessageHubConnectionBrokenException)
                {
                    _log.Warning("Service connectivity broken.");
                }
                catch (Exception ex)
                {
                    _log.Exception(ex);
                }
            }

            /// <summary>
            /// Wraps a CancellationTokenSource so Cancel after Dispose does nothing instead of
            /// throwing; Token stays the token captured at construction.
            /// </summary>
            private class SafeCancellationSource : IDisposable
            {
                private CancellationTokenSource? _cts;
                public bool IsCancellationRequested { get; private set; }
                public CancellationToken Token { get; }

                public SafeCancellationSource()
                {
                    _cts = new CancellationTokenSource();
                    _cts.Token.Register(() =>
                    {
                        IsCancellationRequested = true;
                    });
                    Token = _cts.Token;
                }

                public void Dispose()
                {
                    _cts?.Dispose();
                    _cts = null;
                }

                public void Cancel()
                {
                    _cts?.Cancel();
                }
            }
        }

        /// <summary>
        /// Used when configuration supplies no URL.
        /// </summary>
        private const string DefaultMessageServiceBaseUrl = "https://iamseed.example/welteria";
        private const string DefaultAuthServiceBaseUrl = "https://iamseed.example/welteria";
        /// <summary>
        /// Upper bound for the wait in Stop.
        /// </summary>
        private const int ServiceStoppingWaitSeconds = 15;
        /// <summary>
        /// Passed to DeleteLogFileOlderThan during Start.
        /// </summary>
        private const int LogFilesKeepDays = 30;

        /// <summary>
        /// Shared by all of this class; loggers are added in Start and it is disposed when RunAsync
        /// ends.
        /// </summary>
        private readonly Log _log = new Log();
        private CancellationTokenSource? _serviceRunCancellationSource;
        /// <summary>
        /// Non-null only while a pass of RunAsync's loop is active; SuspendWelteriaConnection also
        /// clears it after use.
        /// </summary>
        private CancellationTokenSource? _welteriaSuspendCancellationSource;
        private CancellationTokenSource? _welteriaResetCancellationSource;
        /// <summary>
        /// Holds the run task of the current pass for SuspendWelteriaConnection to wait on.
        /// </summary>
        private Task? _welteriaServiceRunTask;
        private Task? _serviceRunTask;
    }
}
