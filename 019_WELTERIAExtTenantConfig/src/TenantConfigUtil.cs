/*
 * Carries a tenant patch request over a named pipe to a host process and returns the host's reply.
 * On the client side, PatchTenantAsync connects to the pipe, registers a PatchTenantResponse
 * handler, sends PatchTenantRequest, and waits for the reply or for the pipe's run to end. On the
 * host side, ModuleBuilder forwards each payload as a MessageRequest to another node and sends the
 * reply, or the caught exception, back on the same channel. The two sides share only the message
 * name constants and PatchTenantPayload.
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

namespace WELTERIA.Ext.TenantConfig
{
    public class TenantConfigUtil
    {
        private readonly ILog _log;
        /// <summary>
        /// Client and host both use these names: the host answers with the response name the client
        /// listens for.
        /// </summary>
        public const string PatchTenantRequest = "PatchTenantRequest";
        public const string PatchTenantResponse = "PatchTenantResponse";

        public TenantConfigUtil(ILog log)
        {
            _log = log.CreateSubLog("TenantConfigUtilClient");
        }

        public async Task<IJsonValue> PatchTenantAsync(string invocationId, string workspaceOrgId, string companyRefId, string webhookAppId, object companyInfo)
        {
            // Cancelling this source in the finally block stops the pipe client's run on every
            // exit path: success, a thrown exception, or the IOException below.
            using (var runCancellationTokenSource = new CancellationTokenSource())
            {
                try
                {
                    var pipeClient = new PipeClient(_log, "WELTERIAServicePipe", 5000, runCancellationTokenSource.Token);
                    var pipeChannel = await pipeClient.GetConnectedHostChannelAsync();

                    // The handler is registered before the request is sent, so a reply that comes
                    // back at once has somewhere to land. TrySetResult keeps only the first
                    // response and ignores any later ones.
                    var responseTcs = new TaskCompletionSource<IJsonValue>();
                    pipeClient.OnMessage<IJsonValue>(PatchTenantResponse, (responseResult) =>
                    {
                        responseTcs.TrySetResult(responseResult);
                    });

                    await pipeChannel.SendMessageAsync(PatchTenantRequest, new PatchTenantPayload
                    {
                        WorkspaceOrgId = workspaceOrgId,
                        CompanyRefId = companyRefId,
                        WebhookAppId = webhookAppId,
                        CompanyInfo = companyInfo.ToJsonValue(),
                    });

                    // The pipe's run ends when the host goes away, so a response that never comes
                    // fails the call instead of leaving it waiting.
                    if (await Task.WhenAny(responseTcs.Task, pipeClient.RunningTask) != responseTcs.Task)
                    {
                        throw new IOException("The pipe closed before a PatchTenantResponse arrived.");
                    }
                    // The task has already completed here, so this await only unwraps the value.
                    // The value can be an error response built by the host's catch block.
                    return await responseTcs.Task;
                }
                finally
                {
                    runCancellationTokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// The client serialises this type and the host handler reads it. CompanyInfo is held as
        /// JSON, so any object shape passes through.
        /// </summary>
        public class PatchTenantPayload
        {
            public string WorkspaceOrgId { get; set; }
            public string CompanyRefId { get; set; }
            public string WebhookAppId { get; set; }
            public IJsonValue CompanyInfo { get; set; }
        }

        public class ModuleBuilder : IMessageServiceModuleBuilder
        {
            private readonly ILog _log;

            public ModuleBuilder(ILog log)
            {
                _log = log.CreateSubLog("TenantConfigUtilHost");
            }

            public void BuildModule(IMessageService messageService, IMessageServiceActionBuilder actionBuilder)
            {
                // Host side: relays the pipe payload to the EInvoiceService PatchTenant method on
                // node WELTERIA and pipes the reply back.
                actionBuilder.OnMessage<PatchTenantPayload>(PatchTenantRequest, async (pipeChannel, payload) =>
                {
                    // The request is built outside the try block because the catch block needs it
                    // to build the error reply.
                    var messageRequest = new MessageRequest
                    {
                        TargetNodeId = "WELTERIA",
                    };
                    messageRequest.Headers.SetAppId("EInvoiceService");
                    messageRequest.Headers.SetMethodName("PatchTenant");
                    try
                    {
                        _log.Debug("Receive PatchTenantRequest message.");
                        messageRequest.Content = payload.ToJsonValue();
                        var messageResponse = await messageService.ClientSendMessageAsync(messageRequest);
                        _log.Debug($"Response {messageResponse.JsonSerializeToString()}");
                        await pipeChannel.SendMessageResponseAsync(PatchTenantResponse, messageResponse);
                    }
                    catch (Exception ex)
                    {
                        // Forwarding failures are sent back as a PatchTenantResponse. The client's
                        // wait then ends with a result instead of lasting until the pipe closes.
                        await pipeChannel.SendMessageResponseAsync(PatchTenantResponse, messageRequest.ResponseWith<Exception>(ex));
                    }
                });
            }
        }
    }
}
