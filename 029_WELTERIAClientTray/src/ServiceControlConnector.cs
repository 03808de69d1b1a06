/*
 * Keeps a connection to a service over the pipe WELTERIAServicePipe and reports one combined
 * status. Start launches RunAsync, which loops: it builds a PipeClient, registers handlers for
 * status, process-start and document messages, waits for the host channel, then awaits the
 * client's RunningTask before connecting again. Pipe-level states and service-reported states
 * share the one ServiceConnectorStatus value. ConnectWelteria and DisconnectWelteria only send
 * messages over the current channel.
 */
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.Client;
using WELTERIA.Core;
using WELTERIA.Client.IO.Pipes;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;

namespace WELTERIA.ClientTray
{
    /// <summary>
    /// SetServiceStatus converts this enum by casting, so its members 0 to 6 must keep the same
    /// order as the first seven ServiceConnectorStatus members.
    /// </summary>
    enum ServiceStatus
    {
        Disconnected = 0,
        SigningIn,
        Connecting,
        Connected,
        Reconnecting,
        Disconnecting,
        DisconnectedPendingRetry
    }

    enum ServiceConnectorStatus
    {
        WelteriaDisconnected = 0,
        WelteriaSigningIn,
        WelteriaConnecting,
        WelteriaConnected,
        WelteriaReconnecting,
        WelteriaDisconnecting,
        WelteriaDisconnectedPendingRetry,
        ServiceNotRunning,
        ServiceConnecting,
        ServiceConnected,
        ServiceDisconnecting,
        ServiceDisconnected
    }

    class ServiceControlConnector
    {
        public event Action<ServiceConnectorStatus> OnStatusChanged;
        public event Action<DocumentReceivedNotification> OnDocumentReceived;

        public ServiceConnectorStatus Status
        { 
            get { return _status; }
            private set 
            {
                // Equal values raise no event, so repeated status messages with the same state
                // stay silent; handlers run on whichever thread sets the status.
                if (_status != value)
                {
                    _status = value;
                    this.OnStatusChanged?.Invoke(_status); 
                }
            }
        }

        /// <summary>
        /// Starts as a completed task so callers can await it before Start. Once set by Start, it
        /// faults when RunAsync rethrows.
        /// </summary>
        public Task RunningTask { get; private set; } = Task.CompletedTask;

        private readonly ILog _log;
        private IPipeChannel? _hostChannel;
        private ServiceConnectorStatus _status;
        private CancellationTokenSource? _runCancellationTokenSource;

        public ServiceControlConnector(ILog log)
        {
            _log = log.CreateSubLog<ServiceControlConnector>();
            this._status = ServiceConnectorStatus.ServiceDisconnected;
        }

        public void ConnectWelteria()
        {
            // The returned task is not awaited, and with no channel the call does nothing.
            _hostChannel?.SendMessageAsync("ConnectWelteria", null);
        }

        public void DisconnectWelteria()
        {
            _hostChannel?.SendMessageAsync("DisconnectWelteria", null);
        }

        public void Start()
        {
            _log.Debug($"Starting...");
            // Any previous run is cancelled so that only one loop keeps reconnecting.
            _runCancellationTokenSource?.Cancel();
            _runCancellationTokenSource = new CancellationTokenSource();
            RunningTask = RunAsync(_runCancellationTokenSource.Token);
        }

        public void Stop()
        {
            _log.Debug($"Stopping...");
            // Set before cancelling; RunAsync's finally later moves the status on to
            // ServiceDisconnected.
            this.Status = ServiceConnectorStatus.ServiceDisconnecting;
            _runCancellationTokenSource?.Cancel();
            _runCancellationTokenSource = null;
            // Clearing the channel makes ConnectWelteria and DisconnectWelteria do nothing until
            // the next connection.
            _hostChannel = null;
        }


        private async Task RunAsync(CancellationToken runCancellationToken)
        {
            try
            {
                _log.Debug($"Started.");

                while (true)
                {
                    // Checked at the top of every pass, so a cancel ends the loop through the
                    // OperationCanceledException catch.
                    runCancellationToken.ThrowIfCancellationRequested();

                    _log.Debug($"Connecting to service...");
                    this.Status = ServiceConnectorStatus.ServiceConnecting;
                    // A fresh PipeClient is built on every pass, so all three handlers are
                    // registered again for each connection.
                    var pipeClient = new PipeClient(_log, @"WELTERIAServicePipe", -1, runCancellationToken);

                    pipeClient.OnMessage<ServiceStatus>("ServiceStatus", SetServiceStatus);
                    pipeClient.OnMessage<string>("StartProcess", (fileName) => 
                    {
                        // The file name comes as it stands from the service's StartProcess
                        // message.
                        Process.Start(fileName);
                    });
                    pipeClient.OnMessage<DocumentReceivedNotification>(
                        "DocumentReceived",
                        (notification) =>
                        {
                            this.OnDocumentReceived?.Invoke(notification);
                        });

                    try
                    {
                        _hostChannel = await pipeClient.GetConnectedHostChannelAsync();
                    }
                    catch (TimeoutException)
                    {
                        // A timeout is not fatal: the loop retries with a new client, and Status
                        // stays ServiceConnecting meanwhile.
                        _log.Debug($"Timeout connecting to service.");
                        continue;
                    }

                    _log.Debug($"Connected to service.");
                    this.Status = ServiceConnectorStatus.ServiceConnected;

                    // Completes when the client's run ends; the loop then reconnects, and
                    // _hostChannel keeps the old channel until the next one arrives.
                    await pipeClient.RunningTask;
                }
            }
            catch (OperationCanceledException cancellationException)
            {
                // Cancellation from Stop or from a repeated Start ends the run quietly.
                _log.Debug($"Operation cancelled: {cancellationException}");
            }
            catch (Exception ex)
            {
                // Any other exception is logged and rethrown, which faults RunningTask.
                _log.Error($"Exception running {nameof(ServiceControlConnector)}: {ex}");
                throw;
            }
            finally
            {
               // Runs on every exit path, so subscribers always see ServiceDisconnected when the
               // loop ends.
               this.Status = ServiceConnectorStatus.ServiceDisconnected;
               _log.Debug($"Stopped.");
            }
        }


        private void SetServiceStatus(ServiceStatus serviceStatus)
        {
            // States reported by the service replace the pipe-level ServiceConnected: Connected
            // (3) becomes WelteriaConnected (3).
            this.Status = (ServiceConnectorStatus)serviceStatus;
        }
    }
}
