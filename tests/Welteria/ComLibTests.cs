/*
 * Runs the VFP host's COM-facing services against a started service. TenantConfigService reports
 * results through events, while ReceivedDocumentService also exposes a poll-style response that
 * the host reads through a ready flag, properties and indexed getters. Each test starts the
 * service, makes a Begin... call tagged with an invocation id, waits on an event or polls, and
 * then stops the service. The last test shows the two ways a call ends badly: an Offline answer
 * while the service is up but not signed in, and a timeout error once it is stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Client.VFP;
using WELTERIA.COMLib.ReceivedDocument;
using WELTERIA.COMLib.TenantConfig;
using Xunit;

namespace Tests.Welteria
{
    /// <summary>
    /// The VFP host's COM libraries (015, 020) through the service (017) to the platform's stand-in.
    /// </summary>
    public partial class ServiceTests
    {
        /// <summary>
        /// Brings the event callbacks back to the test thread. It waits up to 60 seconds and
        /// otherwise throws TimeoutException; a faulted source rethrows from Result wrapped in an
        /// AggregateException.
        /// </summary>
        private static T Await<T>(TaskCompletionSource<T> result) =>
            result.Task.Wait(TimeSpan.FromSeconds(60)) ? result.Task.Result : throw new TimeoutException();

        /// <summary>
        /// Waits up to 600 × 100 ms, about 60 seconds, for the ready flag and then asserts it, so a
        /// response that never arrives fails here rather than in later reads.
        /// </summary>
        private static void Poll(ReceivedDocumentService documents)
        {
            for (var i = 0; i < 600 && !documents.IsDocumentsResponseReady; i++) Thread.Sleep(100);
            Assert.True(documents.IsDocumentsResponseReady);
        }

        [Fact]
        public void Vfp_host_patches_the_tenant_with_a_company_object()
        {
            var service = StartConnected(out _);
            var tenants = new TenantConfigService();
            // SetValue returns the object, which allows chaining; the values keep their order and
            // types, as the CompanyInfo JSON below shows.
            var company = tenants.CreateObject().SetValue("CompanyName", "Harbour Trading").SetValue("Employees", 12);
            var result = new TaskCompletionSource<object>();
            // The invocation id comes back with the event; any id but "p1" completes with null, so
            // the reads below fail.
            tenants.PatchTenantCompleted += (id, response) => result.TrySetResult(id == "p1" ? response : null);
            // TrySet keeps only the first outcome, so a later exception can't overwrite a result
            // that has already arrived.
            tenants.OnException += (id, message, details) => result.TrySetException(new Exception(message));

            tenants.BeginPatchTenant("p1", "ORG-9", "HT09", "Accounting", company);

            var response = (IVfpObject)Await(result);
            Assert.Equal("Ok", response.GetString("Status"));
            Assert.StartsWith("ST-", response.GetObject("Result").GetString("SubtenantExternalRefId"));
            // CompanyInfo comes back as the same JSON the company object was built from.
            Assert.Equal("{\"CompanyName\":\"Harbour Trading\",\"Employees\":12}", response.GetObject("Result").GetObject("CompanyInfo").ToJsonString());
            service.Stop();
        }

        [Fact]
        public void Vfp_host_lists_the_received_documents_by_polling()
        {
            var service = StartConnected(out _);
            var documents = new ReceivedDocumentService();

            documents.BeginGetReceivedDocuments("l1", "ORG-1", "ST-1", "2024-03-01", "2024-03-31", 1, 10);

            Poll(documents);
            Assert.False(documents.IsDocumentsResponseError);
            // The paging values come back as requested (page 1, size 10), with a total of 2
            // documents.
            Assert.Equal(("Ok", 2, 1, 10), (documents.DocumentsResponseStatus, documents.DocumentsTotalCount, documents.DocumentsPageNumber, documents.DocumentsPageSize));
            // Documents are read by index from 0 to DocumentsResultCount - 1, in the order they
            // were received.
            Assert.Equal(new[] { "INV-2024-0117", "CN-2024-0009" }, Enumerable.Range(0, documents.DocumentsResultCount).Select(documents.GetDocumentId));
            // Amounts come back as strings that keep their two decimals.
            Assert.Equal(("CreditNote", "21.80", "SGD"), (documents.GetDocumentType(1), documents.GetDocumentTaxInclusiveAmount(1), documents.GetDocumentTaxInclusiveCurrency(1)));
            // The whole response is also available as an object, where numbers are decimals.
            Assert.Equal(2m, ((IVfpObject)documents.GetDocumentsResponse()).GetObject("Result").GetNumber("TotalCount"));
            service.Stop();
        }

        [Fact]
        public void Vfp_host_downloads_a_received_document_and_fails_on_an_unknown_one()
        {
            var service = StartConnected(out _);
            var documents = new ReceivedDocumentService();
            var completed = new TaskCompletionSource<string>();
            var failed = new TaskCompletionSource<string>();
            documents.DownloadReceivedDocumentCompleted += (id, xml, attachment) => completed.TrySetResult($"{id} {xml} {attachment}");
            documents.OnException += (id, message, details) => failed.TrySetResult($"{id} {message}");

            // The files are written into the given folder, named after the document id with .xml
            // and .att extensions, and their paths come back in the completed event.
            documents.BeginDownloadReceivedDocument("d1", "ORG-1", "ST-1", "INV-2024-0117", _dir);

            var xmlFile = Path.Combine(_dir, "INV-2024-0117.xml");
            var attachmentFile = Path.Combine(_dir, "INV-2024-0117.att");
            Assert.Equal($"d1 {xmlFile} {attachmentFile}", Await(completed));
            Assert.Contains("<cbc:ID>INV-2024-0117</cbc:ID>", File.ReadAllText(xmlFile));
            Assert.StartsWith("Delivery note for INV-2024-0117", File.ReadAllText(attachmentFile));

            // An unknown id raises OnException with the status and message from the reply and
            // leaves no file. The Last... properties still hold the d1 download.
            documents.BeginDownloadReceivedDocument("d2", "ORG-1", "ST-1", "INV-9999", _dir);

            Assert.Equal("d2 DownloadReceivedDocument failed with status 'NotFound': No received document INV-9999.", Await(failed));
            Assert.Equal((1, 1), (documents.CompletedDownloadCount, documents.FailedDownloadCount));
            Assert.Equal(("d1", xmlFile, attachmentFile), (documents.LastDownloadInvocationId, documents.LastDownloadXmlFilePath, documents.LastDownloadAttachmentFilePath));
            Assert.False(File.Exists(Path.Combine(_dir, "INV-9999.xml")));
            service.Stop();
        }

        [Fact]
        public void Vfp_host_sees_the_service_offline_and_then_stopped()
        {
            // With this key tree removed, the service starts unauthenticated; the test waits for
            // its sign-in log line before calling.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Keys, false);
            var service = Start();
            WaitForLog("Require user authentication challenge");
            var documents = new ReceivedDocumentService();

            documents.BeginGetReceivedDocuments("o1", "ORG-1", "ST-1", "", "", 1, 10);

            Poll(documents);
            Assert.False(documents.IsDocumentsResponseError);
            // Offline is not an error: the flag stays false, the status is "Offline" with a
            // detail, and there are no results.
            Assert.Equal(("Offline", "Pipe response status: Offline", 0), (documents.DocumentsResponseStatus, documents.DocumentsErrorDetail, documents.DocumentsResultCount));

            service.Stop();
            // With the service stopped, nothing answers, so the call ends in a timeout and the
            // error flag is set.
            documents.BeginGetReceivedDocuments("o2", "ORG-1", "ST-1", "", "", 1, 10);

            Poll(documents);
            Assert.True(documents.IsDocumentsResponseError);
            Assert.Equal("The operation has timed out.", documents.LastErrorMessage);
        }
    }
}
