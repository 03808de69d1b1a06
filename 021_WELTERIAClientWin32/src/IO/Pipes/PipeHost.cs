/*
 * Serves a named pipe to many clients at once and exchanges newline-delimited JSON messages with
 * each of them. RunAsync creates one server instance at a time, waits for a client, hands the
 * connected instance to a detached task and then creates the next instance, so new clients can
 * connect while others are being served. Each running instance is kept in a concurrent table under
 * its id for BroadcastMessageAsync and is removed when its client leaves. Every instance reads its
 * own lines and routes them through the host's handler table, passing itself as the channel so a
 * handler can reply to that client alone. Handlers should be registered before RunAsync starts:
 * the table is a plain dictionary that every instance reads.
 */
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using WELTERIA.Core.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Client.Win32.IO.Pipes
{
    public class PipeHost : IMessageServiceActionBuilder
    {
        private static readonly Encoding _utf8EncodingWithoutBOM = new UTF8Encoding(false);

        private readonly ILog _log;
        private readonly string _pipeName;
        /// <summary>
        /// Keyed by message type; each entry receives the sending channel, the raw JSON payload and
        /// the run token.
        /// </summary>
        private Dictionary<string, Func<IPipeChannel, IJsonValue, CancellationToken, Task>> _messageHandlerLut = new Dictionary<string, Func<IPipeChannel, IJsonValue, CancellationToken, Task>>();
        /// <summary>
        /// Keyed by InstanceId; written by the detached instance tasks and read by
        /// BroadcastMessageAsync, hence a concurrent dictionary.
        /// </summary>
        private ConcurrentDictionary<int, IPipeChannel> _runningChannelInstanceLut = new ConcurrentDictionary<int, IPipeChannel>();

        /// <summary>
        /// Raised on the instance's task after it joins the broadcast table and before it starts
        /// reading, so a subscriber can send to the new client before its first message is handled;
        /// an exception from a subscriber is logged and that client is dropped.
        /// </summary>
        public event Action<IPipeChannel> OnClientConnected;

        public PipeHost(ILog log, string pipeName)
        {
            _log = log.CreateSubLog<PipeHost>();
            _pipeName = pipeName;
        }

        /// <summary>
        /// Same shapes as the client overloads, with the sending channel first; Dictionary.Add
        /// throws ArgumentException when a type is registered twice.
        /// </summary>
        public void OnMessage(string messageType, Func<IPipeChannel, Task> handler)
        {
            OnMessage(messageType, (pipeChannel, _) => handler(pipeChannel));
        }

        public void OnMessage(string messageType, Func<IPipeChannel, CancellationToken, Task> handler)
        {
            _messageHandlerLut.Add(messageType, (pipeChannel, _, cancellationToken) => handler(pipeChannel, cancellationToken));
        }

        public void OnMessage(string messageType, Action<IPipeChannel> handler)
        {
            OnMessage(messageType, (pipeChannel, _) => handler(pipeChannel));
        }

        public void OnMessage(string messageType, Action<IPipeChannel, CancellationToken> handler)
        {
            _messageHandlerLut.Add(messageType, (pipeChannel, _, cancellationToken) =>
            {
                handler(pipeChannel, cancellationToken);
                return Task.CompletedTask;
            });
        }

        public void OnMessage<TPayload>(string messageType, Func<IPipeChannel, TPayload, Task> handler)
        {
            OnMessage<TPayload>(messageType, (pipeChannel, jsonPayload, _) => handler(pipeChannel, jsonPayload));
        }

        /// <summary>
        /// The payload is mapped to TPayload inside the wrapped handler, so a mapping failure is
        /// logged by OnPipeMessageReceivedAsync like any other handler error.
        /// </summary>
        public void OnMessage<TPayload>(string messageType, Func<IPipeChannel, TPayload, CancellationToken, Task> handler)
        {
            _messageHandlerLut.Add(messageType, (pipeChannel, jsonPayload, cancellationToken) => handler(pipeChannel, jsonPayload.MapTo<TPayload>(), cancellationToken));
        }

        public void OnMessage<TPayload>(string messageType, Action<IPipeChannel, TPayload> handler)
        {
            OnMessage<TPayload>(messageType, (pipeChannel, jsonPayload, _) => handler(pipeChannel, jsonPayload));
        }

        public void OnMessage<TPayload>(string messageType, Action<IPipeChannel, TPayload, CancellationToken> handler)
        {
            _messageHandlerLut.Add(messageType, (pipeChannel, jsonPayload, cancellationToken) =>
            {
                handler(pipeChannel, jsonPayload.MapTo<TPayload>(), cancellationToken);
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Ends only when runCancellationToken is canceled; that cancellation is logged and
        /// swallowed, so the returned task completes normally. Instances already running stop on
        /// their own once they see the same token.
        /// </summary>
        public async Task RunAsync(CancellationToken runCancellationToken)
        {
            int instanceIdCounter = 0;
            try
            {
                _log.Debug($"Pipe host running...");
                while (true)
                {
                    // Check for cancellation and terminate the while loop
                    runCancellationToken.ThrowIfCancellationRequested();

                    // Create new pipe channel instance and wait for connection
                    var channelInstance = new PipeChannelInstance(_log, _pipeName, ++instanceIdCounter);
                    // The next instance is created only after this returns, so exactly one
                    // instance is waiting for a client at a time; the prefix increment makes the
                    // first id 1.
                    await channelInstance.WaitForConnectionAsync(runCancellationToken);

                    // Instance pipe client connected, spin a task so we dont block accepting new connections from other clients
                    RunChannelInstanceAsync(channelInstance, runCancellationToken);
                }
            }
            catch (OperationCanceledException)
            {
                _log.Debug($"Pipe operation cancelled.");
            }
        }

        /// <summary>
        /// Sends to the instances present when Values is read; each send logs its own errors, so
        /// WhenAll completes even if a client has gone.
        /// </summary>
        public async Task BroadcastMessageAsync(string messageType, object messagePayload)
        {
            // Only counts above one take the plural, giving "0 client", "1 client" and "2
            // clients".
            string clientCountString = $"{_runningChannelInstanceLut.Count} {(_runningChannelInstanceLut.Count > 1 ? "clients" : "client")}";
            _log.Debug($"Broadcasting message to {clientCountString}...");

            await Task.WhenAll(_runningChannelInstanceLut.Values.Select(pipeChannel => pipeChannel.SendMessageAsync(messageType, messagePayload)));
            
            _log.Debug($"Message broadcasted to {clientCountString}.");
        }

        /// <summary>
        /// Nothing awaits this method, so every exception is caught and logged here and none
        /// reaches RunAsync. The instance joins the broadcast table before OnClientConnected and
        /// leaves it in the finally, before the outer using disposes it.
        /// </summary>
        private async void RunChannelInstanceAsync(PipeChannelInstance channelInstance, CancellationToken cancellationToken)
        {
            try
            {
                using (channelInstance)
                {
                    try
                    {
                        _runningChannelInstanceLut.TryAdd(channelInstance.InstanceId, channelInstance);

                        OnClientConnected?.Invoke(channelInstance);

                        // Checked after OnClientConnected, so a run canceled while subscribers ran
                        // ends here and the instance is disposed.
                        cancellationToken.ThrowIfCancellationRequested();
                        await channelInstance.RunAsync(this, cancellationToken);
                    }
                    finally
                    {
                        _runningChannelInstanceLut.TryRemove(channelInstance.InstanceId, out var channel);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                _log.Debug($"Pipe operation canceled.");
            }
            catch (Exception ex)
            {
                _log.Error($"{ex}");
            }
        }

        /// <summary>
        /// Cancellation is logged and swallowed here, so instance handler tasks end normally even
        /// when the run is canceled.
        /// </summary>
        private async Task OnPipeMessageReceivedAsync(IPipeChannel pipeChannel, PipeMessage pipeMessage, CancellationToken cancellationToken)
        {
            try
            {
                if (_messageHandlerLut.TryGetValue(pipeMessage.Type, out var messageHandler))
                {
                    _log.Debug($"Handling client message...");
                    await messageHandler.Invoke(pipeChannel, pipeMessage.Payload, cancellationToken);
                    _log.Debug($"Completed client message.");
                }
                else
                {
                    _log.Warning($"Unknown message type: {pipeMessage.Type}");
                }
            }
            catch (OperationCanceledException)
            {
                _log.Debug("Cancelled handling client message.");
            }
            catch (Exception ex)
            {
                _log.Error($"{ex}");
            }
        }

        /// <summary>
        /// One server-side pipe instance bound to a single client; it is also the IPipeChannel
        /// given to handlers and to OnClientConnected subscribers.
        /// </summary>
        private class PipeChannelInstance : IPipeChannel, IDisposable
        {
            private readonly ILog _log;
            /// <summary>
            /// Serializes writes so a handler reply and a broadcast to the same client cannot
            /// interleave their bytes within a line.
            /// </summary>
            private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
            /// <summary>
            /// Nulled by Dispose; SendMessageAsync checks it, so sends after disposal do nothing.
            /// </summary>
            private NamedPipeServerStream _pipeServer;
            /// <summary>
            /// Set when ReadLineAsync returns null, meaning the client closed its end.
            /// </summary>
            private bool _clientClosed;

            public int InstanceId { get; }

            public PipeChannelInstance(ILog log, string pipeName, int instanceId)
            {
                _log = log.CreateSubLog($"{nameof(PipeChannelInstance)}[{instanceId}]");

                // Create a new pipe instance
                _log.Debug("Creating new pipe instance...");

                // Add access control, where the platform has it (Mono has none)
                var pipeSecurity = Type.GetType("Mono.Runtime") == null ? ConfigurePipeSecurity() : null;

                // MaxAllowedServerInstances lets many instances share the one pipe name, one per
                // connected client; byte mode matches the line-based protocol;
                // HandleInheritability.None keeps the handle out of child processes.
                _pipeServer = new NamedPipeServerStream(
                    pipeName,
                    PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous,
                    512, 512,
                    pipeSecurity,
                    HandleInheritability.None);

                _log.Debug("Pipe instance created.");
                InstanceId = instanceId;
            }

            /// <summary>
            /// On the normal path RunAsync's using has already disposed the stream; disposing a
            /// stream again has no further effect, and the null check covers a second call to this
            /// method.
            /// </summary>
            public void Dispose()
            {
                _log.Debug("Disposing pipe instance...");
                _pipeServer?.Dispose();
                _log.Debug("Pipe instance disposed.");
                _pipeServer = null;
            }

            /// <summary>
            /// On any failure the instance disposes itself and rethrows, because the host never
            /// reaches RunChannelInstanceAsync for it and no other using would release the pipe.
            /// </summary>
            public async Task WaitForConnectionAsync(CancellationToken cancellationToken)
            {
                try
                {
                    _log.Debug("Waiting for client connection...");
                    // Mono's wait does not watch the token, so the token is watched beside it
                    await _pipeServer.WaitForConnectionAsync(cancellationToken).WaitAsync(cancellationToken);
                    _log.Debug("Client connected.");
                }
                catch (OperationCanceledException)
                {
                    _log.Debug("Cancelled waiting client connection.");
                    Dispose();
                    throw;
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            /// <summary>
            /// Reads lines until the client closes, the pipe breaks or the token is canceled,
            /// starting a handler task per message; the finally blocks wait for those tasks, then
            /// disconnect and dispose the pipe in that order.
            /// </summary>
            public async Task RunAsync(PipeHost channelHost, CancellationToken cancellationToken)
            {
                using (_pipeServer)
                {
                    try
                    {
                        _log.Debug($"Pipe instance running...");
                        using (var reader = new StreamReader(_pipeServer, _utf8EncodingWithoutBOM, false, 8192, true))
                        {
                            using (var runningTaskList = new RunningTaskList())
                            {
                                try
                                {
                                    // IsConnected turns false once the pipe breaks; _clientClosed
                                    // covers the end of stream seen by the last read.
                                    while (_pipeServer.IsConnected && !_clientClosed)
                                    {
                                        cancellationToken.ThrowIfCancellationRequested();

                                        var pipeMessage = await ReadPipeMessageAsync(reader, cancellationToken);
                                        if (pipeMessage != null)
                                        {
                                            var task = HandleMessageReceivedAsync(channelHost, pipeMessage, cancellationToken);
                                            runningTaskList.MonitorTaskAsync(task);
                                        }
                                    }
                                }
                                finally
                                {
                                    _log.Debug($"Waiting all instance tasks run to completion...");
                                    await Task.WhenAll(runningTaskList.GetRunningTasks());
                                    _log.Debug($"All instance tasks ended.");
                                }
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        _log.Debug($"Pipe instance operation cancelled.");
                        throw;
                    }
                    finally
                    {
                        _log.Debug($"Pipe instance disconnecting...");
                        // Runs inside the using, before the stream is disposed, on every exit path
                        // including cancellation and a failed read.
                        _pipeServer.Disconnect();
                        _log.Debug($"Pipe instance disconnected.");
                    }
                }
            }

            /// <summary>
            /// Logs the type and the re-serialized payload, then routes through the host's table
            /// with this instance as the reply channel; cancellation is rethrown, other errors are
            /// logged.
            /// </summary>
            private async Task HandleMessageReceivedAsync(PipeHost channelHost, PipeMessage pipeMessage, CancellationToken cancellationToken)
            {
                try
                {
                    _log.Debug("Received client message: [" + pipeMessage.Type + "] " + pipeMessage.Payload.SerializeToString());
                    await channelHost.OnPipeMessageReceivedAsync(this, pipeMessage, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    _log.Error($"{ex}");
                }
            }

            /// <summary>
            /// Implemented explicitly, so it is reached only through IPipeChannel, which is how
            /// handlers and BroadcastMessageAsync call it. The lock is taken only while the pipe
            /// reference is set, and errors are logged rather than thrown.
            /// </summary>
            async Task IPipeChannel.SendMessageAsync(string messageType, object messagePayload)
            {
                try
                {
                    if (_pipeServer is NamedPipeServerStream pipeServer)
                    {
                        await _writeLock.WaitAsync();
                        try
                        {
                            // A new writer per message, flushed by its disposal at the end of the
                            // using; leaveOpen true keeps the pipe open for the next message.
                            using (var writer = new StreamWriter(pipeServer, _utf8EncodingWithoutBOM, 8192, true))
                            {
                                await WritePipeMessageAsync(
                                    writer,
                                    new PipeMessage()
                                    {
                                        Type = messageType,
                                        Payload = messagePayload.ToJsonValue()
                                    });
                            }
                        }
                        finally
                        {
                            _writeLock.Release();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error($"{ex}");
                }
            }

            /// <summary>
            /// WaitAsync ends the wait on cancellation even while the line read is still pending.
            /// End of stream sets _clientClosed and returns null, parse errors are logged and also
            /// return null, while cancellation and ObjectDisposedException propagate to end
            /// RunAsync.
            /// </summary>
            private async Task<PipeMessage> ReadPipeMessageAsync(StreamReader reader, CancellationToken cancellationToken)
            {
                try
                {
                    _log.Debug("Listening for message from client...");

                    var message = await reader.ReadLineAsync().WaitAsync(cancellationToken);
                    if (message != null)
                    {
                        _log.Debug($"Client message received: {message}");
                        return message.DeserializeTo<PipeMessage>();
                    }
                    else
                    {
                        _log.Debug("Receiving <null> from client.");
                        _clientClosed = true;
                    }
                }
                catch (OperationCanceledException)
                {
                    _log.Debug("Cancelled listening for client message");
                    throw;
                }
                catch (ObjectDisposedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    _log.Error($"{ex}");
                }
                return null;
            }

            private async Task WritePipeMessageAsync(StreamWriter writer, PipeMessage pipeMessage) 
            {
                var messageJson = pipeMessage.JsonSerializeToString();
                _log.Debug($"Sending client message: {messageJson}");
                await writer.WriteLineAsync(messageJson);
                _log.Debug($"Client message sent.");
            }

            /// <summary>
            /// Only allow rules are added, no deny rules; the constructor builds this only when the
            /// Mono runtime type is absent and passes null otherwise.
            /// </summary>
            private static PipeSecurity ConfigurePipeSecurity()
            {
                // Add access control
                var pipeSecurity = new PipeSecurity();

                // Everyone read/write
                pipeSecurity.AddAccessRule(
                    new PipeAccessRule(
                        new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                        PipeAccessRights.ReadWrite,
                        AccessControlType.Allow));

                // Owner full control
                pipeSecurity.AddAccessRule(
                    new PipeAccessRule(
                        WindowsIdentity.GetCurrent().Owner,
                        PipeAccessRights.FullControl,
                        AccessControlType.Allow));
                
                return pipeSecurity;
            }
        }
    }
}
