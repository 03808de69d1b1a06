using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using WELTERIA.Ext.EInvoice.Attache;
using WELTERIA.Ext.ReceivedDocument;
using WELTERIA.Ext.TenantConfig;

namespace HostExample
{
    /// <summary>
    /// Plays a local app of the WELTERIA client service (017) on its pipe WELTERIAServicePipe:
    ///   welteria documents ORG SUBTENANT DATEFROM DATETO PAGE SIZE   (010 ReceivedDocumentUtil)
    ///   welteria download ORG SUBTENANT DOCUMENTID OUTDIR           (010 ReceivedDocumentUtil)
    ///   welteria patch ORG COMPANY WEBHOOKAPPID COMPANYINFO.json    (019 TenantConfigUtil)
    ///   welteria MESSAGETYPE [PAYLOAD.json] [SECONDS]               (e.g. ConnectWelteria, DisconnectWelteria,
    ///                                                                SubmitInvoiceRequest, or "watch")
    /// The last form prints what the service sends for SECONDS (default 5); a sign-in link it asks to open
    /// (StartProcess) is fetched, as the user's browser would.
    /// </summary>
    internal static class Welteria
    {
        public static int Run(string[] args)
        {
            var log = new Log();
            switch (args[0].ToLowerInvariant())
            {
                case "documents":
                    Console.WriteLine(new ReceivedDocumentUtil(log).GetReceivedDocumentsAsync("example", args[1], args[2], args[3], args[4],
                        int.Parse(args[5]), int.Parse(args[6])).Result.SerializeToString());
                    return 0;
                case "download":
                    var result = new ReceivedDocumentUtil(log).DownloadReceivedDocumentToFileAsync("example", args[1], args[2], args[3], args[4]).Result;
                    Console.WriteLine($"XML: {result.XmlFilePath}\nAttachment: {result.AttachmentFilePath}");
                    return 0;
                case "patch":
                    Console.WriteLine(new TenantConfigUtil(log).PatchTenantAsync("example", args[1], args[2], args[3],
                        File.ReadAllText(args[4]).DeserializeToJsonValue()).Result.SerializeToString());
                    return 0;
            }
            var seconds = int.TryParse(args.Last(), out var s) ? s : 5;
            using (var cancellation = new CancellationTokenSource())
            {
                var client = new PipeClient(log, "WELTERIAServicePipe", 5000, cancellation.Token);
                foreach (var type in new[] { "ServiceStatus", "DocumentReceived", AttacheEInvoice.SubmitInvoiceResponse })
                {
                    client.OnMessage<IJsonValue>(type, payload => Console.WriteLine($"{type}: {payload.SerializeToString()}"));
                }
                client.OnMessage<string>("StartProcess", url =>
                {
                    Console.WriteLine("StartProcess: " + url);
                    using (var browser = new HttpClient()) Console.WriteLine(browser.GetStringAsync(url).Result);
                });
                var channel = client.GetConnectedHostChannelAsync().Result;
                if (!args[0].Equals("watch", StringComparison.OrdinalIgnoreCase))
                {
                    channel.SendMessageAsync(args[0], args.Length > 1 && File.Exists(args[1]) ? File.ReadAllText(args[1]).DeserializeToJsonValue() : null).Wait();
                }
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
                cancellation.Cancel();
            }
            return 0;
        }
    }
}
