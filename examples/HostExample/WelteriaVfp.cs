/*
 * Each subcommand creates its own service object and reaches its result in one of two ways. patch
 * and download start a Begin call and block on the shared done event, which either the completion
 * handler or OnException sets, for up to 130 s. documents polls IsDocumentsResponseReady every 100
 * ms for up to about the same time. json makes no call to the client service: it deserializes the
 * file locally and, when a list key is given, maps that list's rows. An unknown subcommand returns
 * 2 without printing anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using WELTERIA.Client.VFP;
using WELTERIA.COMLib.ReceivedDocument;
using WELTERIA.COMLib.TenantConfig;

namespace HostExample
{
    /// <summary>
    /// Plays the VFP program that calls the WELTERIA COM libraries 015 and 020 (they reach the client service 017):
    ///   welteriavfp patch ORG COMPANY WEBHOOKAPPID NAME=VALUE...        (015: company info by CreateObject/SetValue)
    ///   welteriavfp documents ORG SUBTENANT DATEFROM DATETO PAGE SIZE  (020: polled as the VFP program does)
    ///   welteriavfp download ORG SUBTENANT DOCUMENTID OUTDIR           (020: events, counters, LastDownload*)
    ///   welteriavfp json FILE [LISTKEY NAME:TYPE...]                   (020: JsonDeserializeFromFile; the list's rows by CreateMapper)
    /// </summary>
    internal static class WelteriaVfp
    {
        public static int Run(string[] args)
        {
            // One event serves whichever subcommand runs; a timeout is not reported, and the run
            // simply goes on to print whatever state the service holds.
            var done = new ManualResetEventSlim();
            // Local function shared as the OnException handler of both services; it also sets
            // done, so a failure ends the wait just as a completion does.
            void OnException(string id, string message, string details) { Console.WriteLine($"OnException {id}: {message}"); done.Set(); }
            switch (args[0].ToLowerInvariant())
            {
                case "patch":
                    var tenants = new TenantConfigService();
                    var company = tenants.CreateObject();
                    // Arguments from the fifth on are split at the first '=' only, so "Note=a=b"
                    // sets Note to "a=b"; an argument with no '=' yields one part, and pair[1]
                    // throws.
                    foreach (var pair in args.Skip(4).Select(a => a.Split(new[] { '=' }, 2))) company.SetValue(pair[0], pair[1]);
                    // Both handlers are attached before BeginPatchTenant, so they are in place
                    // before the call starts.
                    tenants.PatchTenantCompleted += (id, response) => { Console.WriteLine($"PatchTenantCompleted {id}: {((IVfpObject)response).ToJsonString()}"); done.Set(); };
                    tenants.OnException += OnException;
                    tenants.BeginPatchTenant("patch-1", args[1], args[2], args[3], company);
                    // Returns after the completion, the exception or 130 s, whichever comes first.
                    done.Wait(TimeSpan.FromSeconds(130));
                    return 0;
                case "documents":
                    var list = new ReceivedDocumentService();
                    // The last two arguments are the page number and page size and must parse as
                    // integers, or int.Parse throws before any request.
                    list.BeginGetReceivedDocuments("documents-1", args[1], args[2], args[3], args[4], int.Parse(args[5]), int.Parse(args[6]));
                    // Up to 1300 checks 100 ms apart (about 130 s). The fields below are printed
                    // whether or not the response became ready.
                    for (var i = 0; i < 1300 && !list.IsDocumentsResponseReady; i++) Thread.Sleep(100);
                    Console.WriteLine($"Ready {list.IsDocumentsResponseReady}, error {list.IsDocumentsResponseError} {list.LastErrorMessage}, " +
                        $"status {list.DocumentsResponseStatus} {list.DocumentsAttacheStatus} {list.DocumentsErrorDetail}, total {list.DocumentsTotalCount}, " +
                        $"page {list.DocumentsPageNumber} of size {list.DocumentsPageSize}, rows {list.DocumentsResultCount}");
                    // Rows are read by 0-based index up to DocumentsResultCount - 1.
                    for (var i = 0; i < list.DocumentsResultCount; i++)
                    {
                        Console.WriteLine(string.Join(" | ", list.GetDocumentId(i), list.GetDocumentNumber(i), list.GetDocumentType(i), list.GetDocumentStatus(i),
                            list.GetDocumentDate(i), list.GetDocumentCreatedOn(i), list.GetDocumentSender(i), list.GetDocumentRecipient(i),
                            list.GetDocumentTaxInclusiveAmount(i), list.GetDocumentTaxInclusiveCurrency(i)));
                    }
                    return 0;
                case "download":
                    var downloads = new ReceivedDocumentService();
                    // The completion handler receives the two saved file paths and releases the
                    // wait.
                    downloads.DownloadReceivedDocumentCompleted += (id, xml, attachment) => { Console.WriteLine($"DownloadReceivedDocumentCompleted {id}: {xml} {attachment}"); done.Set(); };
                    downloads.OnException += OnException;
                    downloads.BeginDownloadReceivedDocument("download-1", args[1], args[2], args[3], args[4]);
                    done.Wait(TimeSpan.FromSeconds(130));
                    // The counters and LastDownload fields are read after the wait, so they show
                    // the service's state whichever of completion, exception or timeout ended it.
                    Console.WriteLine($"Completed {downloads.CompletedDownloadCount}, failed {downloads.FailedDownloadCount}, last {downloads.LastDownloadInvocationId}: " +
                        $"{downloads.LastDownloadXmlFilePath} {downloads.LastDownloadAttachmentFilePath}");
                    // Only paths that exist are opened; File.Exists returns false for a null or
                    // empty path.
                    foreach (var file in new[] { downloads.LastDownloadXmlFilePath, downloads.LastDownloadAttachmentFilePath }.Where(File.Exists))
                    {
                        // First requires at least one line, so an empty file makes this throw
                        // InvalidOperationException.
                        Console.WriteLine($"{file}: {new FileInfo(file).Length} bytes, {File.ReadLines(file).First()}");
                    }
                    return 0;
                case "json":
                    var service = new ReceivedDocumentService();
                    // The cast assumes the file's top level is an object; each of its keys is
                    // listed below.
                    var data = (IVfpObject)service.JsonDeserializeFromFile(args[1]);
                    foreach (var key in data.Keys)
                    {
                        var value = data.GetData(key);
                        // Nested objects and lists are printed as JSON and other values as they
                        // are; for a null value the type name in parentheses stays empty.
                        Console.WriteLine($"{key} = {(value is IVfpObject o ? o.ToJsonString() : value is IVfpList l ? l.ToJsonString() : value)} ({value?.GetType().Name})");
                    }
                    // Mapping runs only when a list key is given; with a key but no NAME:TYPE
                    // pairs, the array has zero rows.
                    if (args.Length > 2)
                    {
                        // a VFP array: 1-based, one row per field (name, type)
                        var fields = (object[,])Array.CreateInstance(typeof(object), new[] { args.Length - 3, 2 }, new[] { 1, 1 });
                        for (var i = 3; i < args.Length; i++)
                        {
                            // args[i] fills row i - 2, so args[3] is row 1, with the name in
                            // column 1 and the type in column 2; an argument without ':' makes
                            // Split(':')[1] throw.
                            fields[i - 2, 1] = args[i].Split(':')[0];
                            fields[i - 2, 2] = args[i].Split(':')[1];
                        }
                        // The array goes to CreateMapper, and the resulting mapper is passed to
                        // GetEntityList together with the list key from args[2].
                        var rows = data.GetEntityList(args[2], service.CreateMapper(fields));
                        // Entities are read by 0-based index up to Count - 1, one output line
                        // each.
                        for (var i = 0; i < rows.Count; i++) Console.WriteLine(string.Join(" | ", rows.GetEntity(i)));
                    }
                    return 0;
            }
            // Reached only for an unknown subcommand; every known one returns from inside the
            // switch.
            return 2;
        }
    }
}
