/*
 * Obtains a session access token through a sign-in exchange with an auth service. SigninAsync
 * first loads any stored auth key and posts it, along with client environment info, to the Signin
 * endpoint. If the server asks for a user challenge, it opens the returned link, then connects to
 * a SignalR hub and waits for the server to push an authentication result. It persists the
 * result's auth key and machine id when they differ from local values, and keeps its session id in
 * _accessToken for GetAccessTokenAsync. The whole exchange is bounded by a 120-second timeout
 * linked with the caller's token.
 */
using WELTERIA.Core;
using WELTERIA.Core.Net;
using WELTERIA.Core.Text;
using WELTERIA.Core.Text.Json;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Client
{
    public class AccessControl : IAccessControl
    {
        /// <summary>
        /// Bounds the whole sign-in exchange and is also the hub's server timeout; the keep-alive
        /// interval derives from it as 120 / 8 = 15 seconds, by integer division.
        /// </summary>
        private const int SigninSessionTimeoutSeconds = 120;
        /// <summary>
        /// A single static HttpClient shared by every instance, rather than one created per
        /// sign-in.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Storage key built from the type's full name plus ".AuthKey", e.g.
        /// "WELTERIA.Client.AccessControl.AuthKey".
        /// </summary>
        public static readonly string AuthKeyStorageKey = typeof(AccessControl).FullName + ".AuthKey";

        private readonly ILog _log;
        private readonly string _authServiceBaseUrl;
        private readonly IPersistentKeyValueStore _persistentKeyValueStore;
        private readonly IClientEnvironmentInfoProvider _clientEnvironmentInfoProvider;
        private readonly IUrlLinkInvoker _urlLinkInvoker;

        /// <summary>
        /// Assigned only after a sign-in passes the authentication id check; until then it is null.
        /// </summary>
        private string _accessToken;

        public AccessControl(ILog log,
            string authServiceBaseUrl,
            IPersistentKeyValueStore persistentKeyValueStore,
            IClientEnvironmentInfoProvider clientEnvironmentInfoProvider,
            IUrlLinkInvoker urlLinkInvoker)
        {
            _log = log.CreateSubLog<AccessControl>();
            _authServiceBaseUrl = authServiceBaseUrl;
            _persistentKeyValueStore = persistentKeyValueStore;
            _clientEnvironmentInfoProvider = clientEnvironmentInfoProvider;
            _urlLinkInvoker = urlLinkInvoker;
        }
        /// <summary>
        /// Throws RequireUserAuthChallengeException when a needed sign-in link cannot be opened,
        /// UnauthorizedAccessException on an authentication id mismatch, and a cancellation
        /// exception when the timeout or the caller cancels before a result arrives.
        /// </summary>
        public async Task SigninAsync(CancellationToken cancellationToken = default)
        {
            // The linked source fires when either 120 seconds pass or the caller cancels, and both
            // sources are disposed when the method leaves.
            using (var timeoutCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(SigninSessionTimeoutSeconds)))
            using (var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutCancellationTokenSource.Token, cancellationToken))
            {
                // Any stored key is sent as loaded and later compared with the key the server
                // returns, to decide whether to persist a new one.
                var authKey = await _persistentKeyValueStore.LoadValueAsync(AuthKeyStorageKey);
                var clientEnvironmentInfo = await _clientEnvironmentInfoProvider.GetClientEnvironmentInfoAsync();
                var signinResponse = await _httpClient.SendApplicationJsonAsync<SigninResponse>(
                    HttpMethod.Post, _authServiceBaseUrl + "/api/Auth/Signin",
                    new SigninRequest { ClientEnvironmentInfo = (JsonObject)clientEnvironmentInfo.ToJsonValue(), AuthKey = authKey },
                    cancellationTokenSource.Token);

                // A non-empty link means the user must complete an interactive challenge in a
                // browser; the outcome arrives later over the hub, not in this response.
                if (signinResponse.SigninLink.HasSomething())
                {
                    _log.Debug($"Need signin challenge: {signinResponse.SigninLink}");

                    if (!_urlLinkInvoker.InvokeUrl(signinResponse.SigninLink))
                    {
                        // unable to open the browser using provided signin link, need to throw a exception
                        throw new RequireUserAuthChallengeException();
                    }
                }

                // The hub connection authenticates with the AuthenticationId from the sign-in
                // response, and JsonValueConverter is added so JsonValue payloads can be
                // deserialized.
                var hubConnection = new HubConnectionBuilder()
                    .AddJsonProtocol(options => options.PayloadSerializerOptions.Converters.Add(new JsonValueConverter()))
                    .WithUrl(_authServiceBaseUrl + "/authhub", options => options.AccessTokenProvider = () => Task.FromResult(signinResponse.AuthenticationId))
                    .Build();

                hubConnection.ServerTimeout = TimeSpan.FromSeconds(SigninSessionTimeoutSeconds);
                hubConnection.KeepAliveInterval = TimeSpan.FromSeconds(SigninSessionTimeoutSeconds / 8);

                // Completed by whichever happens first: the server notification, the connection
                // closing, or cancellation; the TrySet calls make every later attempt a no-op.
                var authenticationResultCompletion = new TaskCompletionSource<AuthenticationResult>();

                // The handler is registered before StartAsync so that a result pushed right after
                // connecting is not missed.
                hubConnection.On<AuthenticationResult>("NotifyAuthResultAsync", authenticationResult =>
                {
                    _log.Debug($"Received authentication result:");
                    _log.Debug($"  MachineId = {authenticationResult.MachineId}");
                    _log.Debug($"  AuthenticationId = {authenticationResult.AuthenticationId}");
                    _log.Debug("  AuthSessionId = ***");
                    _log.Debug("  AuthKey = ***");
                    authenticationResultCompletion.TrySetResult(authenticationResult);
                    return Task.CompletedTask;
                });
                // If the connection drops before a result arrives, the awaited task is canceled
                // instead of waiting until timeout.
                hubConnection.Closed += ex =>
                {
                    _log.Debug($"Connection closed.");
                    authenticationResultCompletion.TrySetCanceled();
                    return Task.CompletedTask;
                };
                // Cancellation (timeout or caller) cancels the pending result; the registration is
                // disposed on exit so it no longer touches the task afterwards.
                using (cancellationTokenSource.Token.Register(() => authenticationResultCompletion.TrySetCanceled(cancellationTokenSource.Token)))
                {
                    try
                    {
                        await hubConnection.StartAsync(cancellationTokenSource.Token);
                        var authenticationResult = await authenticationResultCompletion.Task;
                        // Rejects a result that belongs to a different sign-in session than the
                        // one just started.
                        if (authenticationResult.AuthenticationId != signinResponse.AuthenticationId)
                        {
                            _log.Warning("Authentication ID mismatch:");
                            _log.Warning($"  Signin = {signinResponse.AuthenticationId}");
                            _log.Warning($"  Received = {authenticationResult.AuthenticationId}");
                            throw new UnauthorizedAccessException();
                        }
                        if (authenticationResult.AuthKey != authKey)
                        {
                            // we got a new AuthKey, we'll upate it on the local machine and use it next time we do signin
                            await _persistentKeyValueStore.StoreValueAsync(AuthKeyStorageKey, authenticationResult.AuthKey);
                            _log.Debug("AuthKey updated to persistent storage.");
                        }
                        if (authenticationResult.MachineId != clientEnvironmentInfo.MachineId)
                        {
                            await _clientEnvironmentInfoProvider.SetMachineIdAsync(authenticationResult.MachineId);
                            _log.Debug("MachineId updated to persistent storage.");
                        }
                        // Reached only when the id matches; the session id becomes the token
                        // handed out by GetAccessTokenAsync.
                        _accessToken = authenticationResult.AuthSessionId;
                        _log.Debug("Successfully obtained message hub access token.");
                    }
                    finally
                    {
                        // Not awaited: DisconnectHubAsync is async void, so SigninAsync returns or
                        // throws without waiting for the hub to stop and dispose.
                        DisconnectHubAsync(hubConnection, cancellationTokenSource.Token);
                    }
                }
            }
        }

        /// <summary>
        /// Yields null when no sign-in has completed.
        /// </summary>
        public Task<string> GetAccessTokenAsync() => Task.FromResult(_accessToken);

        /// <summary>
        /// Stop and dispose sit in separate try blocks so a failed stop still leads to disposal;
        /// exceptions are only logged, since no caller awaits this method.
        /// </summary>
        private async void DisconnectHubAsync(HubConnection hubConnection, CancellationToken cancellationToken)
        {
            try
            {
                _log.Debug($"Stopping hub connection...");
                await hubConnection.StopAsync(cancellationToken);
                _log.Debug($"Hub connection stopped.");
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
            }
            try
            {
                _log.Debug($"Disposing hub connection...");
                await hubConnection.DisposeAsync();
                _log.Debug($"Hub connection disposed.");
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
            }
        }
    }
}
