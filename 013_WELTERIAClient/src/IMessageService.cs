/*
 * Declares sending a request for an asynchronous response, and a ping whose result is a nullable
 * time span.
 */
using System;
using System.Threading.Tasks;
using WELTERIA.Core;

namespace WELTERIA.Client
{
    public interface IMessageService
    {
        Task<MessageResponse> ClientSendMessageAsync(MessageRequest request);
        Task<TimeSpan?> PingAsync();
    }
}
