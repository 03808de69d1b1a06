/*
 * Serves as the base for handlers of one client application, and splits requests by message type
 * into RPC calls and SYS calls. Subclasses supply the app id, fill in the app description, list
 * app contexts and run named methods. Init validates the description and registers it before
 * initialising the rest of the chain. RPC results and SYS context lists become the response, and
 * some exceptions become error responses instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WELTERIA.Core;
using WELTERIA.Core.Text;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.MessageHandlers
{
    public abstract class AppMessageHandler
        : MessageHandlerNode
    {
        #region <Properties...>

        protected abstract ILog Log { get; }

        public abstract string AppId { get; }

        #endregion

        #region <Abstract Methods...>

        protected abstract void PopulateAppInfo(
            ClientAppInfo appInfo);

        protected abstract Task PopulateAppContextListAsync(
            List<ClientAppContext> appContextList,
            IJsonValue requestorContext);

        protected abstract Task<IJsonValue> InvokeMethodAsync(
            IMessageContext context,
            string methodName,
            IJsonValue methodParam);

        #endregion

        #region <MessageHandler Overrides...>

        /// <summary>
        /// The message type is matched ignoring case, so 'rpc' and 'RPC' take the same path. Any
        /// other type gets an error response, and the message is never passed to Next.
        /// </summary>
        public override async Task ProcessMessageAsync(IMessageContext context)
        {
            if (context.Request.IsRemoteCall())
            {
                Log?.Debug("Process RPC message...");
                await ProcessRpcMessageAsync(context);
            }
            else if (context.Request.IsSystemCall())
            {
                Log?.Debug("Process SYS message...");
                await ProcessSysMessageAsync(context);
            }
            else
            {
                Log?.Error("Unsupported message type: " + context.Request.Headers.GetMessageType());
                context.Response = context.Request.ResponseWithError(
                    "Unsupported message type: " + context.Request.Headers.GetMessageType());
            }
        }

        public override void Init(IMessageHandlerRegistrar registrar)
        {
            // AppName starts as the AppId, so a subclass that sets only the id still passes the
            // name checks below, as long as the id is non-empty.
            var appInfo = new ClientAppInfo()
            {
                AppId = this.AppId,
                AppName = this.AppId
            };
            PopulateAppInfo(appInfo);

            // PopulateAppInfo may overwrite any field, so the result is checked after it runs. The
            // id and name must be non-null and non-empty and the type list non-null, or Init
            // throws before anything is registered.
            if (appInfo.AppId == null)
            {
                throw new ArgumentNullException(nameof(appInfo.AppId));
            }

            if (appInfo.AppId.Length <= 0)
            {
                throw new ArgumentException("Value cannot be empty string", nameof(appInfo.AppId));
            }

            if (appInfo.AppName == null)
            {
                throw new ArgumentNullException(nameof(appInfo.AppName));
            }

            if (appInfo.AppName.Length <= 0)
            {
                throw new ArgumentException("Value cannot be empty string", nameof(appInfo.AppName));
            }

            if (appInfo.AppTypes == null)
            {
                throw new ArgumentNullException(nameof(appInfo.AppTypes));
            }

            // Registration happens before base.Init, so this app is registered ahead of any
            // handler further down the chain.
            registrar.RegisterApplication(appInfo);

            base.Init(registrar);
        }
        #endregion

        #region <Rpc/Sys Handling...>

        /// <summary>
        /// Only AppMessageHandlerException becomes an error response here; any other exception from
        /// InvokeMethodAsync propagates to the caller.
        /// </summary>
        private async Task ProcessRpcMessageAsync(IMessageContext context)
        {
            try
            {
                var methodName = context.Request.Headers.GetMethodName();
                if (methodName.NotBlank())
                {
                    var resultValue = await InvokeMethodAsync(
                        context,
                        methodName,
                        context.Request.Content!);
                    context.Response = context.Request.ResponseWith(resultValue);
                }
                else
                {
                    Log.Error("Receive RPC message without method name.");
                    context.Response = context.Request.ResponseWithError("RPC message missing method name");
                }
            }
            catch (AppMessageHandlerException ex)
            {
                context.Response = context.Request.ResponseWithError(ex.Message);
            }
        }

        /// <summary>
        /// Only the method name GetAppContext is recognised, and it is compared case-sensitively,
        /// so 'getappcontext' gets the unknown-message error. The list starts empty, and whatever
        /// the subclass adds becomes the response content.
        /// </summary>
        private async Task ProcessSysMessageAsync(IMessageContext context)
        {
            try
            {
                var methodName = context.Request.Headers.GetMethodName();
                if (methodName == "GetAppContext")
                {
                    var appContextList = new List<ClientAppContext>();

                    await PopulateAppContextListAsync(
                        appContextList,
                        context.Request.Content!);

                    context.Response = context.Request.ResponseWith(appContextList);
                }
                else
                {
                    context.Response = context.Request.ResponseWithError(
                        "Unknown SYS message: " + methodName);
                }
            }
            catch (Exception ex)
            {
                // Unlike the RPC path, every exception here becomes the response through
                // ResponseWith(ex), including one thrown while reading the header.
                context.Response = context.Request.ResponseWith(ex);
            }
        }

        #endregion
    }

    /// <summary>
    /// Thrown by InvokeMethodAsync implementations to refuse a call; ProcessRpcMessageAsync turns
    /// its message into an error response. It keeps the method name and parameters that were
    /// refused.
    /// </summary>
    public class AppMessageHandlerException
        : Exception
    {
        public string MethodName { get; }
        public IJsonValue MethodParam { get; }


        public AppMessageHandlerException(string methodName, IJsonValue methodParam, string message)
            : base(message)
        {
            MethodName = methodName;
            MethodParam = methodParam;
        }
    }
}
