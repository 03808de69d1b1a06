using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using WELTERIA.Client;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Client.MessageHandlers;
using WELTERIA.Client.Win32;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.ClientService;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Text.Json;
using WELTERIA.Ext.TenantConfig;
using Xunit;

namespace Tests.Welteria
{
    /// <summary>
    /// The client service (017) against the platform's stand-in.
    /// </summary>
    public partial class ServiceTests : IClassFixture<StandIn>, IDisposable
    {
        /// <summary>
        /// Where the service keeps its auth key, machine id and sub-tenant refs; deleting it forces
        /// a fresh sign-in.
        /// </summary>
        private const string Keys = @"SOFTWARE\Fabrikam\WELTERIA.ClientService";
        /// <summary>
        /// Used as the assembly part of handler source strings of the form path&gt;type&gt;id.
        /// </summary>
        private static readonly string TestsDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.dll");
        private readonly string _platform;
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own empty log folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "welteria-service-" + Guid.NewGuid().ToString("N"));
        private readonly HttpClient _http = new HttpClient();
        private ClientService _service;

        public ServiceTests(StandIn standIn)
        {
            _platform = standIn.BaseUrl + "welteria";
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Null-conditional because the pipe-host test never starts a service.
            _service?.Stop();
            Directory.Delete(_dir, true);
            PipeHandles.FinalizeSockets();
        }

        /// <summary>An application the service's handlers serve, loaded from the handler source.</summary>
        public class Ledger
        {
            public Ledger(string appId) { AppId = appId; }
            public string AppId { get; }
            /// <summary>
            /// Two Add overloads: the JSON call {"a":2,"b":3} is answered with 5 in the handler
            /// test.
            /// </summary>
            public decimal Add(decimal a, decimal b) => a + b;
            public string Add(string a, string b) => a + b;
            /// <summary>
            /// A decimal division by zero throws, which the failure test expects back as FailReason
            /// Exception.
            /// </summary>
            public decimal Divide(decimal a, decimal b) => a / b;

            public class Factory : IMessageHandlerFactory
            {
                /// <summary>
                /// args[0] becomes the Ledger's AppId.
                /// </summary>
                public IMessageHandler Create(ILog log, AppConfig config, string[] args) => new MethodMappedAppMessageHandler(log, new Ledger(args[0]));
            }
        }

        /// <summary>A local app on the service's pipe; it opens the sign-in links it is sent.</summary>
        private sealed class LocalApp
        {
            /// <summary>
            /// Filled by pipe callbacks on other threads and drained by Expect; the
            /// BlockingCollection makes that hand-over thread-safe.
            /// </summary>
            private readonly BlockingCollection<string> _lines = new BlockingCollection<string>();
            public readonly IPipeChannel Channel;

            public LocalApp()
            {
                var client = new PipeClient(new Log(), "WELTERIAServicePipe", 5000, CancellationToken.None);
                foreach (var type in new[] { "ServiceStatus", "DocumentReceived", "SubmitInvoiceResponse" })
                {
                    // Each message is recorded as its type, a space and its JSON payload, e.g.
                    // ServiceStatus "Connected", with the string payload in quotes.
                    client.OnMessage<IJsonValue>(type, payload => _lines.Add($"{type} {payload.SerializeToString()}"));
                }
                client.OnMessage<string>("StartProcess", url =>
                {
                    _lines.Add("StartProcess");
                    // Fetching the link stands in for a user's browser; StartConnected then waits
                    // for Connected.
                    using (var browser = new HttpClient()) browser.GetStringAsync(url).Wait();
                });
                // Blocks until the pipe is connected, so a LocalApp is usable once constructed.
                Channel = client.GetConnectedHostChannelAsync().Result;
            }

            /// <summary>Reads the lines up to the given one and returns them.</summary>
            public string[] Expect(string line)
            {
                var seen = new System.Collections.Generic.List<string>();
                // Each take waits up to 30 seconds, so the limit applies per line, not in total.
                // Taken lines are gone, so a later Expect sees only lines after the matched one.
                while (_lines.TryTake(out var next, TimeSpan.FromSeconds(30)))
                {
                    seen.Add(next);
                    if (next == line) return seen.ToArray();
                }
                throw new TimeoutException($"no '{line}' after: {string.Join(" | ", seen)}");
            }
        }

        private ClientService Start(params string[] args)
        {
            var service = _service = new ClientService();
            // The fixed settings come first and the test's extra arguments after them. The
            // {0:yyyyMMdd} placeholder in the log path is the pattern LogFile rebuilds for today.
            service.Start(new[]
            {
                $"WELTERIA.AuthServiceBaseUrl={_platform}", $"WELTERIA.MessageServiceBaseUrl={_platform}",
                $"WELTERIA.DefaultBasePath={Environment.CurrentDirectory}", "WELTERIA.LogFileTypes=DBG+NFO+WRN+ERR",
                $"WELTERIA.LogFilepath={Path.Combine(_dir, "WELTERIA.ClientService.Log-{0:yyyyMMdd}.txt")}",
            }.Concat(args).ToArray());
            return service;
        }

        /// <summary>A service with no keys stored, connected through the sign-in link.</summary>
        private ClientService StartConnected(out LocalApp app, params string[] args)
        {
            // False means no exception when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(Keys, false);
            var service = Start(args);
            // The service's own first sign-in stops at the link, which only a local app can open.
            WaitForLog("Require user authentication challenge");
            app = new LocalApp();
            app.Channel.SendMessageAsync("ConnectWelteria").Wait();
            // StartProcess among the lines before Connected shows that the sign-in link was sent
            // and opened.
            Assert.Contains("StartProcess", app.Expect("ServiceStatus \"Connected\""));
            return service;
        }

        private string LogFile => Path.Combine(_dir, $"WELTERIA.ClientService.Log-{DateTime.Now:yyyyMMdd}.txt");

        private void WaitForLog(string text)
        {
            // 300 tries with a 100 ms sleep after each give the line about 30 seconds to appear.
            for (var i = 0; i < 300; i++, Thread.Sleep(100))
            {
                try
                {
                    // FileShare.ReadWrite lets the file open while the service still writes it; a
                    // missing or locked file raises IOException and is retried.
                    using (var reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        if (reader.ReadToEnd().Contains(text)) return;
                }
                catch (IOException) { }
            }
            throw new TimeoutException("not in the log: " + text);
        }

        /// <summary>The platform's view of the nodes and tenants, once it holds the given text.</summary>
        private string State(string text)
        {
            var state = "";
            // Refetches the state on each try, up to 100 times 100 ms apart; the Assert then
            // reports the last state fetched.
            for (var i = 0; i < 100 && !(state = Platform("test/state")).Contains(text); i++) Thread.Sleep(100);
            Assert.Contains(text, state);
            return state;
        }

        /// <summary>
        /// Null when the key or value is missing, or the value is not a string.
        /// </summary>
        private static string Stored(string name) => Registry.LocalMachine.OpenSubKey(Keys)?.GetValue(name) as string;

        /// <summary>
        /// GET when there is no body, otherwise a JSON POST; either way the call blocks and returns
        /// the response text.
        /// </summary>
        private string Platform(string path, string body = null) => body == null
            ? _http.GetStringAsync($"{_platform}/{path}").Result
            : _http.PostAsync($"{_platform}/{path}", new StringContent(body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// The content is inserted as raw JSON, so callers pass an object literal such as
        /// {"a":2,"b":3}.
        /// </summary>
        private string Call(string appId, string method, string content) =>
            Platform("test/send", $"{{\"headers\":{{\"MessageType\":\"RPC\",\"AppId\":\"{appId}\",\"MethodName\":\"{method}\"}},\"content\":{content}}}");

        [Fact]
        public void Service_logs_to_a_dated_file_sends_its_status_on_the_pipe_and_stops()
        {
            // Logs dated 40 and 10 days back: the test expects the service to delete the older one
            // and keep the newer one.
            var old = Path.Combine(_dir, $"WELTERIA.ClientService.Log-{DateTime.Now.AddDays(-40):yyyyMMdd}.txt");
            var recent = Path.Combine(_dir, $"WELTERIA.ClientService.Log-{DateTime.Now.AddDays(-10):yyyyMMdd}.txt");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            Registry.LocalMachine.DeleteSubKeyTree(Keys, false);

            var service = Start();
            WaitForLog("Require user authentication challenge");
            // With no stored key, the status a new pipe client receives is Disconnected.
            new LocalApp().Expect("ServiceStatus \"Disconnected\"");
            service.Stop();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            var log = File.ReadAllText(LogFile);
            var clientId = $"{Dns.GetHostName()}.{IPGlobalProperties.GetIPGlobalProperties().DomainName}-{Environment.UserName}";
            Assert.Contains("[NFO] Client ID: " + clientId, log);
            Assert.Contains("[NFO] Message Service Base URL: " + _platform, log);
            Assert.Contains("Need signin challenge: " + _platform + "/signin/", log);
            // EndsWith makes sure the stop message is the last thing written to the log.
            Assert.EndsWith("[DBG] Service stopped." + Environment.NewLine, log);
        }

        [Fact]
        public void Service_signs_in_registers_and_signs_in_again_after_a_401()
        {
            var service = StartConnected(out var app);
            Assert.StartsWith("K-", Stored(AccessControl.AuthKeyStorageKey));
            Assert.StartsWith("M-", Stored("WELTERIA.Node.MachineId"));
            // A node registered with no handlers shows empty application and sub-tenant lists.
            State("\"nodes\":[{\"applicationList\":[],\"subTenantRefs\":[]}]");

            // The platform ends the session: the hub answers 401 and the service signs in with its key.
            Platform("test/drop?revoke=true", "");
            var lines = app.Expect("ServiceStatus \"Connected\"");
            Assert.Contains("ServiceStatus \"SigningIn\"", lines);
            // No StartProcess means the second sign-in used the stored key rather than a link.
            Assert.DoesNotContain("StartProcess", lines);
            service.Stop();
        }

        [Fact]
        public void Service_starts_connected_with_a_stored_auth_key()
        {
            // The first run stores a key and machine id; the second Start keeps the registry, so
            // it signs in with them.
            StartConnected(out _).Stop();
            var machineId = Stored("WELTERIA.Node.MachineId");

            var service = Start();
            var lines = new LocalApp().Expect("ServiceStatus \"Connected\"");
            Assert.DoesNotContain("StartProcess", lines);
            Assert.Equal(machineId, Stored("WELTERIA.Node.MachineId"));
            service.Stop();
        }

        [Fact]
        public void Service_reconnects_after_the_hub_drops()
        {
            var service = StartConnected(out var app);
            // A drop without revoke: the service reconnects without signing in again.
            Platform("test/drop", "");
            var lines = app.Expect("ServiceStatus \"Connected\"");
            Assert.Contains("ServiceStatus \"Reconnecting\"", lines);
            Assert.DoesNotContain("ServiceStatus \"SigningIn\"", lines);
            State("\"nodes\":[{\"applicationList\":[]");
            service.Stop();
        }

        [Fact]
        public void Platform_requests_reach_the_loaded_handlers_and_their_replies_go_back()
        {
            var service = StartConnected(out _, $"WELTERIA.MessageHandlerSource={TestsDll}>{typeof(Ledger).FullName}>Ledger");
            // The loaded handler appears on the platform as an application with the id given in
            // the handler source.
            State("\"applicationList\":[{\"appId\":\"Ledger\",\"appName\":\"Ledger\",\"appTypes\":[],\"appState\":null}]");
            Assert.Equal("[{\"headers\":{},\"content\":5}]", Call("Ledger", "Add", "{\"a\":2,\"b\":3}"));
            service.Stop();
        }

        [Fact]
        public void Handler_chain_answers_failures()
        {
            var service = StartConnected(out _, $"WELTERIA.MessageHandlerSource={TestsDll}>{typeof(Ledger).FullName}>Ledger");
            // An AppId with no loaded handler is answered by the end of the chain with
            // NullMessageHandler.
            Assert.Equal("[{\"headers\":{\"FailReason\":\"Error\",\"FailMessage\":\"NullMessageHandler\"},\"content\":\"NullMessageHandler\"}]",
                Call("Payroll", "Add", "{\"a\":2,\"b\":3}"));
            // Without "b", no Add overload matches the argument names.
            Assert.Contains("\"FailMessage\":\"Method not found: Add:a\"", Call("Ledger", "Add", "{\"a\":2}"));
            Assert.Contains("\"FailReason\":\"Exception\"", Call("Ledger", "Divide", "{\"a\":2,\"b\":0}"));
            service.Stop();
        }

        [Fact]
        public void Document_received_is_broadcast_to_every_pipe_client()
        {
            var service = StartConnected(out var app);
            var other = new LocalApp();
            other.Expect("ServiceStatus \"Connected\"");

            // No handler serves this AppId, yet the notification is still broadcast to both pipe
            // clients while the reply reports NullMessageHandler.
            var reply = Call("Accounting", "Notify", "{\"Type\":\"Document.Received\",\"DocumentId\":\"INV-2024-0117\"}");
            const string line = "DocumentReceived {\"Title\":\"Document Received\",\"Message\":\"A new document has been received.\"}";
            app.Expect(line);
            other.Expect(line);
            Assert.Contains("\"FailMessage\":\"NullMessageHandler\"", reply);
            service.Stop();
        }

        [Fact]
        public void Disconnect_over_the_pipe_drops_the_connection_and_the_auth_key()
        {
            var service = StartConnected(out var app);
            app.Channel.SendMessageAsync("DisconnectWelteria").Wait();
            app.Expect("ServiceStatus \"Disconnected\"");
            WaitForLog("Authkey successfully revoked.");
            Assert.Null(Stored(AccessControl.AuthKeyStorageKey));
            service.Stop();
        }

        [Fact]
        public void Service_suspended_for_sleep_still_stops()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Keys, false);
            var service = Start();
            WaitForLog("Require user authentication challenge");
            // As the power event calls it; its wait rethrows the run's cancellation.
            Record.Exception(() => service.SuspendWelteriaConnection(TimeSpan.FromSeconds(10)));
            WaitForLog("WELTERIA service suspended.");
            // Even after a suspend, Stop must still write its final log line.
            service.Stop();
            Assert.EndsWith("[DBG] Service stopped." + Environment.NewLine, File.ReadAllText(LogFile));
        }

        [Fact]
        public void Tenant_patch_fails_when_the_service_pipe_closes_before_its_response()
        {
            var hostCancellation = new CancellationTokenSource();
            // No service runs here; a bare host on the service's pipe name cancels itself on
            // receiving the patch request, so the pipe closes before any response.
            var host = new PipeHost(new Log(), "WELTERIAServicePipe");
            host.OnMessage("PatchTenantRequest", _ => hostCancellation.Cancel());
            var hostTask = host.RunAsync(hostCancellation.Token);
            var patch = new TenantConfigUtil(new Log()).PatchTenantAsync("i4", "ORG-1", "HT01", "Accounting", new { });
            // Waiting on the handle does not throw for a faulted task, unlike Task.Wait, so the
            // inner exception can be checked directly.
            Assert.True(((IAsyncResult)patch).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.IsType<IOException>(patch.Exception.InnerException);
            // ContinueWith makes the wait ignore whatever the host task's outcome was.
            hostTask.ContinueWith(_ => true).Wait(TimeSpan.FromSeconds(20));
        }

        [Fact]
        public void Invoice_submission_is_relayed_and_its_sub_tenant_ref_kept()
        {
            var service = StartConnected(out var app);
            var tenant = new TenantConfigUtil(new Log()).PatchTenantAsync("i3", "ORG-1", "HT01", "Accounting", new { CompanyName = "Harbour Trading" }).Result;
            Assert.Contains("\"SubtenantExternalRefId\":\"ST-1\"", tenant.SerializeToString());
            app.Channel.SendMessageAsync("SubmitInvoiceRequest", new { WorkspaceOrgId = "ORG-1", CompanyRefId = "HT01", InvoiceNumber = "SI-1" }).Wait();
            app.Expect("SubmitInvoiceResponse {\"Status\":\"Ok\",\"Result\":\"ST-1\"}");
            // The sub-tenant refs are stored as a JSON array.
            Assert.Equal("[\"ST-1\"]", Stored("WELTERIA.Client.MessageHubConnector.SubTenantRefs"));
            service.Stop();
        }

        [Fact]
        public void Handler_source_reads_registry_values_definition_files_and_assemblies()
        {
            var key = @"Software\WelteriaTest-" + Guid.NewGuid().ToString("N");
            using (var registry = Registry.CurrentUser.CreateSubKey(key))
            {
                registry.SetValue("IMA.Ledger", $"{TestsDll}>{typeof(Ledger).FullName}>LedgerA");
                // The test expects only values named with the IMA. prefix to be read, so "Ignored"
                // must not load.
                registry.SetValue("Other", $"{TestsDll}>{typeof(Ledger).FullName}>Ignored");
            }
            // The assembly is named relatively and resolved against the base directory given to
            // the loader; the blank line must add nothing.
            File.WriteAllLines(Path.Combine(_dir, "handlers.imadef"), new[] { $"Tests.dll>{typeof(Ledger.Factory).FullName}>LedgerB", "" });
            // Three sources separated by " | ": a registry key, a definition file and a .txt file
            // that is expected to contribute nothing.
            var config = AppConfig.CreateBuilder().MergeWith(new ProgramArgumentsConfigReader(new[]
            {
                $"WELTERIA.MessageHandlerSource=[HKCU:{key}] | {Path.Combine(_dir, "handlers.imadef")} | notes.txt"
            }).Read()).Build();

            var handlers = new MessageHandlerLoader(AppDomain.CurrentDomain.BaseDirectory).LoadHandlers(new Log(), config, RegistryReader.CurrentUserRegistry).ToList();

            Registry.CurrentUser.DeleteSubKeyTree(key);
            // Handlers come in source order: the registry value first, then the definition file.
            Assert.Equal(new[] { "LedgerA", "LedgerB" }, handlers.Select(h => h.GetMessageHandlerId()));
        }
    }
}
