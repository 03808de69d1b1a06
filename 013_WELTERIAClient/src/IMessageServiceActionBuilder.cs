/*
 * Declares registration of a handler for each message type, where each handler receives an
 * IPipeChannel. The eight overloads cover every combination of three choices: an asynchronous or
 * synchronous delegate, with or without a typed payload, and with or without a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Client.IO.Pipes;

namespace WELTERIA.Client
{
    public interface IMessageServiceActionBuilder
    {
        void OnMessage(string messageType, Func<IPipeChannel, Task> handler);
        void OnMessage(string messageType, Func<IPipeChannel, CancellationToken, Task> handler);
        void OnMessage(string messageType, Action<IPipeChannel> handler);
        void OnMessage(string messageType, Action<IPipeChannel, CancellationToken> handler);
        void OnMessage<TPayload>(string messageType, Func<IPipeChannel, TPayload, Task> handler);
        void OnMessage<TPayload>(string messageType, Func<IPipeChannel, TPayload, CancellationToken, Task> handler);
        void OnMessage<TPayload>(string messageType, Action<IPipeChannel, TPayload> handler);
        void OnMessage<TPayload>(string messageType, Action<IPipeChannel, TPayload, CancellationToken> handler);
    }
}
