using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>Starts the stand-in server (stubs/StandInServer) on a free loopback port for a test class.</summary>
    public class StandIn : IDisposable
    {
        /// <summary>
        /// Owned by this fixture: started in the constructor, killed and disposed in Dispose.
        /// </summary>
        private readonly Process _process;

        public int Port { get; }
        /// <summary>
        /// Ends with a slash, so callers append a path segment directly.
        /// </summary>
        public string BaseUrl => $"http://127.0.0.1:{Port}/";

        public StandIn() : this(FreePort())
        {
        }

        protected StandIn(int port)
        {
            Port = port;
            // The configuration is the parent folder of the test output folder: a base directory
            // of …/bin/Debug/net48/ gives Debug, so the server is taken from the same build.
            var dll = Path.Combine(RepoRoot, "stubs", "StandInServer", "bin", Configuration, "net10.0", "StandInServer.dll");
            // No redirected output: under Mono a redirected pipe's handle was closed twice, once behind another
            // stream's back. The server writes its warnings and errors to the test run's output.
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" {Port}") { UseShellExecute = false };
            // The double underscores map to the Logging:LogLevel:Default setting, so only warnings
            // and errors reach the output.
            start.EnvironmentVariables["Logging__LogLevel__Default"] = "Warning";
            _process = Process.Start(start);
            // 300 tries 100 ms apart allow the server about 30 seconds to start listening.
            for (var i = 0; i < 300; i++)
            {
                try
                {
                    // A connect that succeeds means the server is listening, so the constructor
                    // returns.
                    using (var client = new TcpClient()) { client.Connect(IPAddress.Loopback, Port); return; }
                }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("the stand-in server did not start: " + dll);
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port; stopping the listener frees it again for the
            // server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string RepoRoot
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Suite.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                return dir;
            }
        }

        private static string Configuration => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')).Parent.Name;

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; catching
            // it lets Dispose still release the process.
            try { _process.Kill(); } catch (InvalidOperationException) { }
            _process.Dispose();
        }
    }
}
