using System;
using WELTERIA.Client;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Ext.EInvoice.Attache
{
    public class AttacheEInvoice
    {
        /// <summary>
        /// Client and host match on these message names; both sides must use the same strings.
        /// </summary>
        public const string SubmitInvoiceRequest = "SubmitInvoiceRequest";
        public const string SubmitInvoiceResponse = "SubmitInvoiceResponse";

        public class ModuleBuilder : IMessageServiceModuleBuilder
        {
            private readonly ILog _log;

            public ModuleBuilder(ILog log)
            {
                _log = log.CreateSubLog("AttacheEInvoiceHost");
            }

            public void BuildModule(IMessageService messageService, IMessageServiceActionBuilder actionBuilder)
            {
                // Host side: relays the invoice on the pipe to the EInvoiceService SubmitInvoice method
                // on node WELTERIA and pipes the reply (the sub-tenant ref) back.
                actionBuilder.OnMessage<IJsonValue>(SubmitInvoiceRequest, async (pipeChannel, payload) =>
                {
                    var messageRequest = new MessageRequest
                    {
                        TargetNodeId = "WELTERIA",
                    };
                    messageRequest.Headers.SetAppId("EInvoiceService");
                    messageRequest.Headers.SetMethodName("SubmitInvoice");
                    try
                    {
                        _log.Debug("Receive SubmitInvoiceRequest message.");
                        messageRequest.Content = payload;
                        var messageResponse = await messageService.ClientSendMessageAsync(messageRequest);
                        _log.Debug($"Response {messageResponse.JsonSerializeToString()}");
                        await pipeChannel.SendMessageResponseAsync(SubmitInvoiceResponse, messageResponse);
                    }
                    catch (Exception ex)
                    {
                        await pipeChannel.SendMessageResponseAsync(SubmitInvoiceResponse, messageRequest.ResponseWith<Exception>(ex));
                    }
                });
            }
        }
    }
}
