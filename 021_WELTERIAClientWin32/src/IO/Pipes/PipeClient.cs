/*
 * Connects to a named pipe on the local machine and exchanges newline-delimited JSON messages with
 * the host that serves it. The constructor starts RunAsync at once, which connects, publishes a
 * sender through GetConnectedHostChannelAsync, then reads one line at a time and hands each parsed
 * message to the handler registered for its type without waiting for it to finish. Handlers go
 * into a plain dictionary, so they should be registered right after construction; a message whose
 * type has no handler yet is only logged as unknown. The loop ends when the host closes the pipe,
 * on cancellation or on a read failure, and it waits for all handler tasks before the pipe is
 * released.
 */
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using WELTERIA.Core.Threading;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Client.Win32.IO.Pipes
{
    public class PipeClient
    {
        /// <summary>
        /// Each message gets a new StreamWriter on the pipe, so an encoding without a byte-order
        /// mark keeps one from being written ahead of every line; the reader is created with BOM
        /// detection off and would read such a mark as text.
        /// </summary>
        private static readonly Encoding _utf8EncodingWithoutBOM = new UTF8Encoding(false);

        private readonly ILog _log;
        /// <summary>
        /// Completed at most once: with the sender after connecting, or canceled or faulted if
        /// connecting or reading fails first; the TrySet calls make any later attempt a no-op.
        /// </summary>
        private readonly TaskCompletionSource<IPipeChannel> _connectedHostChannelTcs = new TaskCompletionSource<IPipeChannel>();
        /// <summary>
        /// Set by ReadPipeMessageAsync when the host ends the stream, and checked by the read loop
        /// to stop.
        /// </summary>
        private bool _hostClosed;
        private Dictionary<string, Func<IJsonValue, CancellationToken, Task>> _messageHandlerLut = new Dictionary<string, Func<IJsonValue, CancellationToken, Task>>();

        /// <summary>
        /// The task started by the constructor; it faults or cancels with whatever ended the
        /// connection, and completes normally when the host closes the pipe.
        /// </summary>
        public Task RunningTask { get; }

        /// <summary>
        /// Callers await this to get the channel for sending; if connecting fails, the task faults
        /// or cancels instead of giving a channel.
        /// </summary>
        public Task<IPipeChannel> GetConnectedHostChannelAsync()
        {
            return _connectedHostChannelTcs.Task;
        }

        public PipeClient(ILog log, string pipeName, int connectionTimeoutMilliseconds, CancellationToken runCancellationToken)
        {
            _log = log.CreateSubLog($"{nameof(PipeClient)}({pipeName})");
            // RunAsync runs synchronously up to its first await, so the constructor returns as
            // soon as connecting has begun.
            RunningTask = RunAsync(pipeName, connectionTimeoutMilliseconds, runCancellationToken);
        }

        /// <summary>
        /// Every overload wraps its handler into the one stored shape taking payload and token;
        /// Dictionary.Add throws ArgumentException when a type is registered twice.
        /// </summary>
        public void OnMessage(string messageType, Func<Task> handler)
        {
            OnMessage(messageType, (_) => handler());
        }

        public void OnMessage(string messageType, Func<CancellationToken, Task> handler)
        {
            _messageHandlerLut.Add(messageType, (_, cancellationToken) => handler(cancellationToken));
        }

        public void OnMessage(string messageType, Action handler)
        {
            OnMessage(messageType, (_) => handler());
        }

        /// <summary>
        /// Synchronous handlers run inline before the loop reads its next line, so a slow one
        /// delays reading.
        /// </summary>
        public void OnMessage(string messageType, Action<CancellationToken> handler)
        {
            _messageHandlerLut.Add(messageType, (_, cancellationToken) =>
            {
                handler(cancellationToken);
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Payload overloads convert the JSON with MapTo inside the wrapped handler, when the
        /// message arrives, so a conversion failure is logged by HandleMessageReceivedAsync like
        /// any other handler error.
        /// </summary>
        public void OnMessage<TPayload>(string messageType, Func<TPayload, Task> handler)
        {
            OnMessage<TPayload>(messageType, (jsonPayload, _) => handler(jsonPayload));
        }

        public void OnMessage<TPayload>(string messageType, Func<TPayload, CancellationToken, Task> handler)
        {
            _messageHandlerLut.Add(messageType, (jsonPayload, cancellationToken) => handler(jsonPayload.MapTo<TPayload>(), cancellationToken));
        }

        public void OnMessage<TPayload>(string messageType, Action<TPayload> handler)
        {
            OnMessage<TPayload>(messageType, (jsonPayload, _) => handler(jsonPayload));
        }

        public void OnMessage<TPayload>(string messageType, Action<TPayload, CancellationToken> handler)
        {
            _messageHandlerLut.Add(messageType, (jsonPayload, cancellationToken) =>
            {
                handler(jsonPayload.MapTo<TPayload>(), cancellationToken);
                return Task.CompletedTask;
            });
        }

        private async Task RunAsync(string pipeName, int connectionTimeoutMilliseconds, CancellationToken runCancellationToken)
        {
            try
            {
                // "." names the local machine; Asynchronous makes ConnectAsync and the reads use
                // asynchronous I/O.
                using (var pipeClient = new NamedPipeClientStream(
                    ".",
                    pipeName,
                    PipeDirection.InOut,
                    PipeOptions.Asynchronous))
                {
                    try
                    {
                        _log.Debug($"Connecting to {pipeName}...");
                        // If no host accepts within connectionTimeoutMilliseconds this throws
                        // TimeoutException, which the general catch logs, passes to the channel
                        // task and rethrows.
                        await pipeClient.ConnectAsync(connectionTimeoutMilliseconds, runCancellationToken);
                        _log.Debug($"Connected to {pipeName}.");

                        _log.Debug($"Pipe channel client running...");
                        // leaveOpen true leaves the pipe to the outer using, which disposes it
                        // after the reader.
                        using (var reader = new StreamReader(pipeClient, _utf8EncodingWithoutBOM, false, 8192, true))
                        using (var messageSender = new PipeMessageSender(_log, pipeClient))
                        {
                            // Published only after the reader and sender exist, so a caller never
                            // gets a channel for an unconnected pipe.
                            _connectedHostChannelTcs.TrySetResult(messageSender);

                            using (var runningTaskList = new RunningTaskList())
                            {
                                try
                                {
                                    // The token is checked only between messages; a pending
                                    // ReadLineAsync is not interrupted by it, so cancellation
                                    // takes effect after the next line arrives or the pipe closes.
                                    while (pipeClient.IsConnected && !_hostClosed)
                                    {
                                        runCancellationToken.ThrowIfCancellationRequested();

                                        var pipeMessage = await ReadPipeMessageAsync(reader);
                                        // null means end of stream or a line that failed to parse;
                                        // both are skipped and the loop condition decides whether
                                        // to go on.
                                        if (pipeMessage != null)
                                        {
                                            // Handlers are started but not awaited, so several
                                            // messages can be handled at once and may finish out
                                            // of order.
                                            var task = HandleMessageReceivedAsync(pipeMessage, runCancellationToken);
                                            runningTaskList.MonitorTaskAsync(task);
                                        }
                                    }
                                }
                                finally
                                {
                                    // Waits for handlers still running even when the loop ended by
                                    // exception, so none outlives the reader and sender disposed
                                    // right after.
                                    await Task.WhenAll(runningTaskList.GetRunningTasks());
                                }
                            }
                        }
                    }
                    catch (OperationCanceledException ocEx)
                    {
                        _log.Debug($"Operation cancelled.");
                        // Both catches rethrow, so RunningTask ends the same way as the channel
                        // task.
                        _connectedHostChannelTcs.TrySetCanceled(ocEx.CancellationToken);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        _log.Error($"{ex}");
                        _connectedHostChannelTcs.TrySetException(ex);
                        throw;
                    }
                    finally
                    {
                        _log.Debug("Terminating...");
                    }
                }
            }
            finally
            {
                _log.Debug("Terminated.");
            }
        }

        /// <summary>
        /// Returns null both at end of stream and on any read or parse error, which is logged;
        /// ObjectDisposedException is rethrown so the loop ends once the pipe is gone.
        /// </summary>
        private async Task<PipeMessage> ReadPipeMessageAsync(StreamReader reader)
        {
            try
            {
                _log.Debug("Listening for message from host...");
                var message = await reader.ReadLineAsync();
                if (message != null)
                {
                    _log.Debug($"Host message received: {message}");
                    return message.DeserializeTo<PipeMessage>();
                }
                else
                {
                    _log.Debug("Receiving null message from host.");
                    _hostClosed = true;
                }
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

        /// <summary>
        /// Looks the handler up by message type; OperationCanceledException is rethrown so the task
        /// ends canceled, while other errors are logged and swallowed so one failing handler does
        /// not stop later messages.
        /// </summary>
        private async Task HandleMessageReceivedAsync(PipeMessage pipeMessage, CancellationToken cancellationToken)
        {
            try
            {
                if (_messageHandlerLut.TryGetValue(pipeMessage.Type, out var messageHandler))
                {
                    _log.Debug($"Processing host message...");
                    await messageHandler.Invoke(pipeMessage.Payload, cancellationToken);
                    _log.Debug($"host message processed.");
                }
                else
                {
                    _log.Warning($"Unknown message type: {pipeMessage.Type}");
                }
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
        /// The channel given to callers; it writes to the pipe owned by RunAsync and never disposes
        /// that pipe.
        /// </summary>
        private class PipeMessageSender : IPipeChannel, IDisposable
        {
            private readonly ILog _log;
            private NamedPipeClientStream _pipeClient;

            public PipeMessageSender(ILog log, NamedPipeClientStream pipeClient)
            {
                _log = log;
                _pipeClient = pipeClient;
            }

            /// <summary>
            /// Only drops the reference, so sends made after the read loop ends are skipped
            /// silently.
            /// </summary>
            public void Dispose()
            {
                _pipeClient = null;
            }

            /// <summary>
            /// Failures are logged, not thrown, so a caller cannot tell whether the message was
            /// sent.
            /// </summary>
            public async Task SendMessageAsync(string messageType, object messagePayload)
            {
                try
                {
                    if (_pipeClient is NamedPipeClientStream pipeClient)
                    {
                        // Disposing the writer at the end of the using flushes the line into the
                        // pipe; leaveOpen true keeps the pipe open for the next message.
                        using (var writer = new StreamWriter(pipeClient, _utf8EncodingWithoutBOM, 8192, true))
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
                }
                catch (Exception ex)
                {
                    _log.Error($"{ex}");
                }
            }

            private async Task WritePipeMessageAsync(StreamWriter writer, PipeMessage pipeMessage)
            {
                // One message per line: the peer splits messages with ReadLineAsync, so a line
                // break inside the JSON would split the message.
                var messageJson = pipeMessage.JsonSerializeToString();
                _log.Debug($"Sending message to host: {messageJson}");
                await writer.WriteLineAsync(messageJson);
                _log.Debug($"Message sent.");
            }
        }
    }
}
