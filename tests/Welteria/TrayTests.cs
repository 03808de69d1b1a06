/*
 * Runs the tray app's classes against a real ClientService on its pipe. One test creates the
 * non-public TrayApp by reflection and follows its icon, tooltip and menu through the
 * disconnected, connected and service-gone states. The other drives ServiceControlConnector
 * directly through a service restart. The tray's log messages pass through LineLogger into a
 * blocking collection, which ExpectLog matches against regexes while pumping Windows Forms
 * messages. The constructor clears the service's stored key and Dispose stops any service still
 * running.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WELTERIA.ClientService;
using WELTERIA.ClientTray;
using WELTERIA.ClientTray.Properties;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using Xunit;

namespace Tests.Welteria
{
    /// <summary>
    /// The tray app (029) beside the client service (017) on the service's pipe.
    /// </summary>
    public class TrayTests : IClassFixture<StandIn>, IDisposable
    {
        private readonly string _platform;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "welteria-tray-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds the tray's log messages; ExpectLog consumes them.
        /// </summary>
        private readonly BlockingCollection<string> _trayLog = new BlockingCollection<string>();
        private ClientService _service;

        private sealed class LineLogger : ILogger
        {
            private readonly BlockingCollection<string> _lines;
            public LineLogger(BlockingCollection<string> lines) { _lines = lines; }
            /// <summary>
            /// Only the message is kept, without type or tags, so patterns match the message text
            /// alone.
            /// </summary>
            public void Write(string type, string[] tags, string message) => _lines.Add(message);
            public void Dispose() { }
        }

        public TrayTests(StandIn standIn)
        {
            _platform = standIn.BaseUrl + "welteria";
            Directory.CreateDirectory(_dir);
            // No AuthKey stored: the service waits for a sign-in through the link.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Fabrikam\WELTERIA.ClientService", false);
        }

        public void Dispose()
        {
            _service?.Stop();
            Directory.Delete(_dir, true);
            PipeHandles.FinalizeSockets();
        }

        private void StartService()
        {
            _service = new ClientService();
            _service.Start(new[]
            {
                $"WELTERIA.AuthServiceBaseUrl={_platform}", $"WELTERIA.MessageServiceBaseUrl={_platform}",
                $"WELTERIA.LogFilepath={Path.Combine(_dir, "WELTERIA.ClientService.Log-{0:yyyyMMdd}.txt")}",
            });
        }

        private Log TrayLog()
        {
            var log = new Log();
            log.AddLogger(new LineLogger(_trayLog));
            return log;
        }

        /// <summary>
        /// Reads the tray's log up to the line that matches and returns the match. The tray's connector runs on
        /// the thread that created the tray, as under Application.Run: its messages are pumped meanwhile.
        /// </summary>
        private Match ExpectLog(string pattern)
        {
            // At most 600 tries of up to 50 ms each, about 30 seconds plus pumping time. DoEvents
            // runs on every try because otherwise nothing posted to this thread would run during
            // the wait. Lines that don't match are discarded.
            for (var i = 0; i < 600; i++)
            {
                Application.DoEvents();
                if (_trayLog.TryTake(out var line, 50) && Regex.Match(line, pattern) is var match && match.Success) return match;
            }
            throw new TimeoutException("not in the tray's log: " + pattern);
        }

        /// <summary>Takes the statuses up to the given one and returns them.</summary>
        private static ServiceConnectorStatus[] Expect(BlockingCollection<ServiceConnectorStatus> statuses, ServiceConnectorStatus status)
        {
            var seen = new System.Collections.Generic.List<ServiceConnectorStatus>();
            // Waits up to 30 seconds for each next status and returns every status seen up to the
            // match.
            while (statuses.TryTake(out var next, TimeSpan.FromSeconds(30)))
            {
                seen.Add(next);
                if (next == status) return seen.ToArray();
            }
            throw new TimeoutException($"no {status} after: {string.Join(", ", seen)}");
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and
        /// GetValue then throws.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Icons are compared by one pixel at (8, 8), so the tray icons for each state must differ
        /// there for these asserts to tell the states apart.
        /// </summary>
        private static Color Colour(Icon icon) => icon.ToBitmap().GetPixel(8, 8);

        [Fact]
        public void Tray_follows_the_service_status_and_its_menu_connects_and_disconnects() =>
            UiThread.Run(TrayFollowsTheServiceStatus, TimeSpan.FromMinutes(3), "the tray test hung");

        private void TrayFollowsTheServiceStatus()
        {
            StartService();
            // TrayApp is a non-public type nested in Program, so it is found and constructed by
            // reflection with the test's log and a built config; nothing else is called before its
            // status shows up in the log.
            var trayType = typeof(WELTERIA.ClientTray.Program).GetNestedType("TrayApp", BindingFlags.NonPublic);
            var tray = Activator.CreateInstance(trayType, TrayLog(), AppConfig.CreateBuilder(false).Build());
            var icon = Field<NotifyIcon>(tray, "_trayIcon");

            ExpectLog("Service Connector status: WelteriaDisconnected");
            Assert.Equal("WELTERIA platform disconnected", icon.Text);
            Assert.Equal(Colour(Resources.TrayIconDisconnected), Colour(icon.Icon));

            // The service sends the tray the sign-in link to open; Mono can't start a browser, so the test opens it.
            Field<MenuItem>(tray, "_menuConnect").PerformClick();
            // The group captures the link from the StartProcess message as the tray logs it; the
            // pattern needs the payload to be a plain string with no escaped quotes.
            var link = ExpectLog("\"Type\":\"StartProcess\",\"Payload\":\"([^\"]+)\"").Groups[1].Value;
            using (var http = new HttpClient())
            {
                http.GetStringAsync(link).Wait();
                ExpectLog("Service Connector status: WelteriaConnected");
                Assert.Equal("WELTERIA platform connected", icon.Text);
                Assert.Equal(Colour(Resources.TrayIconConnected), Colour(icon.Icon));

                // The Document.Received notice is broadcast by the service, and the tray logs the
                // notification it shows.
                http.PostAsync($"{_platform}/test/send", new StringContent(
                    "{\"headers\":{\"MessageType\":\"RPC\",\"AppId\":\"Accounting\",\"MethodName\":\"Notify\"},\"content\":{\"Type\":\"Document.Received\"}}",
                    Encoding.UTF8, "application/json")).Wait();
                ExpectLog("Show document received notification: A new document has been received.");
            }

            Field<MenuItem>(tray, "_menuDisconnect").PerformClick();
            ExpectLog("Service Connector status: WelteriaDisconnected");
            // After a disconnect the Connect item is visible again.
            Assert.True(Field<MenuItem>(tray, "_menuConnect").Visible);

            // The service goes away: the tray waits for it.
            _service.Stop();
            // Once the service stops, the connector goes back to ServiceConnecting and the icon to
            // the inactive one.
            ExpectLog("Service Connector status: ServiceConnecting");
            Assert.Equal(Colour(Resources.TrayIconInactive), Colour(icon.Icon));
            // Stopping the connector ends its run, which the tray logs as "Stopped.".
            Field<ServiceControlConnector>(tray, "_serviceControl").Stop();
            ExpectLog("Stopped.");
            // Mono's tray icon keeps a hidden form open; the UI thread goes on to other tests' screens.
            icon.Dispose();
        }

        [Fact]
        public void Tray_connects_to_the_service_again_after_its_pipe_goes_away()
        {
            StartService();
            // The connector is used without the tray; its status events are queued for Expect.
            var connector = new ServiceControlConnector(TrayLog());
            var statuses = new BlockingCollection<ServiceConnectorStatus>();
            connector.OnStatusChanged += statuses.Add;
            connector.Start();
            Expect(statuses, ServiceConnectorStatus.WelteriaDisconnected);

            _service.Stop();
            Expect(statuses, ServiceConnectorStatus.ServiceConnecting);
            StartService();
            // Connected to the new service, which sends its status.
            Assert.Equal(ServiceConnectorStatus.ServiceConnected, Expect(statuses, ServiceConnectorStatus.WelteriaDisconnected).First());

            // The connector is stopped before the service, and RunningTask must then end within 20
            // seconds instead of waiting for a service again.
            connector.Stop();
            _service.Stop();
            Assert.True(connector.RunningTask.Wait(TimeSpan.FromSeconds(20)));
        }
    }
}
