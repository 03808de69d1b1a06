using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using WELTERIA.Client.VFP;
using WELTERIA.Ext.ReceivedDocument;

namespace WELTERIA.COMLib.ReceivedDocument;

/// <summary>Called after DownloadReceivedDocumentToFile completes successfully.</summary>
public delegate void DownloadReceivedDocumentCompletedDelegate(string invocationId, string xmlFilePath, string attachmentFilePath);

/// <summary>Called after GetReceivedDocuments completes.</summary>
public delegate void GetReceivedDocumentsCompletedDelegate(string invocationId, object response);

/// <summary>Called when an asynchronous operation fails with an exception.</summary>
public delegate void OnExceptionDelegate(string invocationId, string errorMessage, string errorDetails);

/// <summary>
/// These DispIds are what late-bound clients such as VFP bind event handlers to. Changing them, or
/// the GUID, breaks existing handlers.
/// </summary>
[ComVisible(true)]
[Guid("06FC0B55-5BF3-4188-9C82-69F836187F6F")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IReceivedDocumentServiceEvents
{
    [DispId(0x70000000)]
    void DownloadReceivedDocumentCompleted(string invocationId, string xmlFilePath, string attachmentFilePath);

    [DispId(0x70000001)]
    void GetReceivedDocumentsCompleted(string invocationId, object response);

    [DispId(0x70000002)]
    void OnException(string invocationId, string errorMessage, string errorDetails);
}

/// <summary>
/// The DispIds and GUID form the published COM contract. Existing callers using late binding break
/// if any of them change.
/// </summary>
[ComVisible(true)]
[Guid("DF1DFE07-A88D-4ADC-A021-23261E9E60B7")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IReceivedDocumentService
{
    [DispId(100)]
    IVfpEntityMapper CreateMapper(object[,] fieldStructure);

    [DispId(101)]
    IVfpObjectWriter CreateObject();

    [DispId(102)]
    IVfpListWriter CreateList();

    [DispId(103)]
    object JsonDeserialize(string jsonString);

    [DispId(104)]
    object JsonDeserializeFromFile(string jsonFilepath);

    /// <summary>
    /// The call returns immediately. The result arrives through DownloadReceivedDocumentCompleted
    /// or OnException and through the Last* properties and counters.
    /// </summary>
    [DispId(1000)]
    void BeginDownloadReceivedDocument(string invocationId, string workspaceOrgId, string subtenantExternalRefId, string documentId, string outputDirectory);

    /// <summary>
    /// The call returns immediately. Poll IsDocumentsResponseReady, or handle
    /// GetReceivedDocumentsCompleted or OnException.
    /// </summary>
    [DispId(1001)]
    void BeginGetReceivedDocuments(string invocationId, string workspaceOrgId, string subtenantExternalRefId, string dateFrom, string dateTo, int pageNumber, int pageSize);

    [DispId(1002)]
    event DownloadReceivedDocumentCompletedDelegate DownloadReceivedDocumentCompleted;

    [DispId(1003)]
    event GetReceivedDocumentsCompletedDelegate GetReceivedDocumentsCompleted;

    [DispId(1004)]
    event OnExceptionDelegate OnException;

    [DispId(2000)]
    int CompletedDownloadCount { get; }

    [DispId(2001)]
    int FailedDownloadCount { get; }

    [DispId(2002)]
    void ResetDownloadCounters();

    [DispId(2003)]
    bool IsDocumentsResponseReady { get; }

    [DispId(2004)]
    object GetDocumentsResponse();

    [DispId(2005)]
    bool IsDocumentsResponseError { get; }

    [DispId(2006)]
    string LastErrorMessage { get; }

    [DispId(2007)]
    string LastDownloadXmlFilePath { get; }

    [DispId(2008)]
    string LastDownloadAttachmentFilePath { get; }

    [DispId(2009)]
    string LastDownloadInvocationId { get; }

    [DispId(3000)]
    string DocumentsResponseStatus { get; }

    [DispId(3001)]
    int DocumentsAttacheStatus { get; }

    [DispId(3002)]
    string DocumentsErrorDetail { get; }

    [DispId(3003)]
    int DocumentsTotalCount { get; }

    [DispId(3004)]
    int DocumentsPageNumber { get; }

    [DispId(3005)]
    int DocumentsPageSize { get; }

    [DispId(3006)]
    int DocumentsResultCount { get; }

    [DispId(3007)]
    string GetDocumentId(int index);

    [DispId(3008)]
    string GetDocumentNumber(int index);

    [DispId(3009)]
    string GetDocumentStatus(int index);

    [DispId(3010)]
    string GetDocumentType(int index);

    [DispId(3011)]
    string GetDocumentDate(int index);

    [DispId(3012)]
    string GetDocumentSender(int index);

    [DispId(3013)]
    string GetDocumentRecipient(int index);

    [DispId(3014)]
    string GetDocumentTaxInclusiveAmount(int index);

    [DispId(3015)]
    string GetDocumentTaxInclusiveCurrency(int index);

    [DispId(3016)]
    string GetDocumentCreatedOn(int index);

    [DispId(3017)]
    void ResetDocumentsResponse();
}

/// <summary>
/// COM class exposing received document operations to VFP and other COM clients.
///
/// VFP usage (get documents):
///   svc = CreateObject("WELTERIA.COMLib.ReceivedDocument.ReceivedDocumentService")
///   svc.BeginGetReceivedDocuments("inv-002", lcWorkspaceOrgId, lcSubtenantRefId, "2026-01-01T00:00:00Z", "2026-01-31T23:59:59Z", 1, 10)
///   ... wait for IsDocumentsResponseReady ...
///   If Not svc.IsDocumentsResponseError
///       For i = 0 to svc.DocumentsResultCount - 1
///           ? svc.GetDocumentId(i), svc.GetDocumentNumber(i), svc.GetDocumentStatus(i)
///       Endfor
///   Endif
///
/// VFP event handler methods:
///   PROCEDURE DownloadReceivedDocumentCompleted_COMLib_ReceivedDocument_ReceivedDocumentService(lcInvocationId, lcXmlFilePath, lcAttachmentFilePath)
///   PROCEDURE GetReceivedDocumentsCompleted_COMLib_ReceivedDocument_ReceivedDocumentService(lcInvocationId, loResponse)
///   PROCEDURE OnException_COMLib_ReceivedDocument_ReceivedDocumentService(lcInvocationId, lcErrorMessage, lcErrorDetails)
/// </summary>
[ComVisible(true)]
[Guid("3A0AE65D-C4E0-4CEF-A2E5-E8849579FE52")]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces(typeof(IReceivedDocumentServiceEvents))]
[ProgId("WELTERIA.COMLib.ReceivedDocument.ReceivedDocumentService")]
public class ReceivedDocumentService : IReceivedDocumentService
{
    /// <summary>
    /// All mapper, object and list writers handed to COM come from this one factory instance.
    /// </summary>
    private IVfpResponseFactory _responseFactory = new VfpResponseFactory();
    private volatile string _lastErrorMessage = "";
    private volatile string _lastDownloadXmlFilePath = "";
    private volatile string _lastDownloadAttachmentFilePath = "";
    private volatile string _lastDownloadInvocationId = "";
    private int _completedDownloadCount;
    private int _failedDownloadCount;

    // GetDocuments response state
    private volatile object? _documentsResponse;
    private volatile bool _documentsResponseReady;
    private volatile bool _documentsResponseError;
    private volatile string _documentsResponseStatus = "";
    private volatile int _documentsAttacheStatus;
    private volatile string _documentsErrorDetail = "";
    private volatile int _documentsTotalCount;
    private volatile int _documentsPageNumber;
    private volatile int _documentsPageSize;
    private List<DocumentEntry> _documentEntries = new();
    private readonly object _documentsLock = new();

    public IVfpEntityMapper CreateMapper(object[,] fieldStructure) => _responseFactory.CreateMapper(fieldStructure);
    public IVfpObjectWriter CreateObject() => _responseFactory.CreateObject();
    public IVfpListWriter CreateList() => _responseFactory.CreateList();

    public object JsonDeserialize(string jsonString)
    {
        // A malformed string throws back to the COM caller here. Only the Begin* methods turn
        // exceptions into events.
        var value = JsonValueExtension.DeserializeToJsonValue(jsonString);
        return VfpDataMapper.MapFrom(value);
    }

    public object JsonDeserializeFromFile(string jsonFilepath)
    {
        // ReadAllText detects a byte order mark and otherwise reads the file as UTF-8.
        var jsonString = File.ReadAllText(jsonFilepath);
        return JsonDeserialize(jsonString);
    }

    /// <summary>Fired after a download succeeds.</summary>
    public event DownloadReceivedDocumentCompletedDelegate? DownloadReceivedDocumentCompleted;

    /// <summary>Fired after getreceiveddocuments succeeds.</summary>
    public event GetReceivedDocumentsCompletedDelegate? GetReceivedDocumentsCompleted;

    /// <summary>Fired when an asynchronous operation throws an exception.</summary>
    public event OnExceptionDelegate? OnException;

    /// <summary>Number of downloads that completed successfully since the last reset.</summary>
    public int CompletedDownloadCount => _completedDownloadCount;

    /// <summary>Number of downloads that failed since the last reset.</summary>
    public int FailedDownloadCount => _failedDownloadCount;

    /// <summary>Resets both download counters back to zero.</summary>
    public void ResetDownloadCounters()
    {
        // Each counter is reset atomically on its own, but the two resets and the string clears
        // together are not one atomic step. A download finishing meanwhile can leave mixed values.
        Interlocked.Exchange(ref _completedDownloadCount, 0);
        Interlocked.Exchange(ref _failedDownloadCount, 0);
        _lastDownloadXmlFilePath = "";
        _lastDownloadAttachmentFilePath = "";
        _lastDownloadInvocationId = "";
        _lastErrorMessage = "";
    }

    /// <summary>True if a getreceiveddocuments call has completed (or errored) and the response is available.</summary>
    public bool IsDocumentsResponseReady => _documentsResponseReady;

    /// <summary>Returns the mapped response as a VFP object, then resets
    /// the ready and error flags so a new call can be initiated.</summary>
    public object? GetDocumentsResponse()
    {
        // The flags are cleared but the object is kept and returned, so a second call returns the
        // same object with IsDocumentsResponseReady already false.
        _documentsResponseReady = false;
        _documentsResponseError = false;
        return _documentsResponse;
    }

    /// <summary>True if the last getreceiveddocuments call ended with an error.</summary>
    public bool IsDocumentsResponseError => _documentsResponseError;

    /// <summary>The last error message from any operation on this service instance.</summary>
    public string LastErrorMessage => _lastErrorMessage;

    /// <summary>The path of the XML file produced by the last successful downloadreceiveddocumenttofile call,
    /// or "" if no download has succeeded since the last reset.</summary>
    public string LastDownloadXmlFilePath => _lastDownloadXmlFilePath;

    /// <summary>The path of the attachment file produced by the last successful downloadreceiveddocumenttofile call,
    /// or "" if no attachment was present or no download has succeeded since the last reset.</summary>
    public string LastDownloadAttachmentFilePath => _lastDownloadAttachmentFilePath;

    /// <summary>The invocationId passed to the last successful downloadreceiveddocumenttofile call,
    /// or "" if no download has succeeded since the last reset.</summary>
    public string LastDownloadInvocationId => _lastDownloadInvocationId;

    /// <summary>Top-level Status from the response (should be "Ok" on success).</summary>
    public string DocumentsResponseStatus => _documentsResponseStatus;

    /// <summary>Numeric status code from the response Result.</summary>
    public int DocumentsAttacheStatus => _documentsAttacheStatus;

    /// <summary>Error detail from the response (empty on success).</summary>
    public string DocumentsErrorDetail => _documentsErrorDetail;

    /// <summary>Total number of matching documents across all pages.</summary>
    public int DocumentsTotalCount => _documentsTotalCount;

    /// <summary>Current page number.</summary>
    public int DocumentsPageNumber => _documentsPageNumber;

    /// <summary>Page size.</summary>
    public int DocumentsPageSize => _documentsPageSize;

    /// <summary>Number of documents returned in the current page.</summary>
    public int DocumentsResultCount
    {
        // The lock keeps the count consistent with the list that GetDocumentField reads.
        get { lock (_documentsLock) { return _documentEntries.Count; } }
    }

    /// <summary>0-based index.</summary>
    public string GetDocumentId(int index) => GetDocumentField(index, e => e.DocumentId);

    /// <summary>0-based index.</summary>
    public string GetDocumentNumber(int index) => GetDocumentField(index, e => e.DocumentNumber);

    /// <summary>0-based index.</summary>
    public string GetDocumentStatus(int index) => GetDocumentField(index, e => e.Status);

    /// <summary>0-based index.</summary>
    public string GetDocumentType(int index) => GetDocumentField(index, e => e.DocumentType);

    /// <summary>0-based index.</summary>
    public string GetDocumentDate(int index) => GetDocumentField(index, e => e.DocumentDate);

    /// <summary>0-based index.</summary>
    public string GetDocumentSender(int index) => GetDocumentField(index, e => e.Sender);

    /// <summary>0-based index.</summary>
    public string GetDocumentRecipient(int index) => GetDocumentField(index, e => e.Recipient);

    /// <summary>0-based index.</summary>
    public string GetDocumentTaxInclusiveAmount(int index) => GetDocumentField(index, e => e.TaxInclusiveAmount);

    /// <summary>0-based index.</summary>
    public string GetDocumentTaxInclusiveCurrency(int index) => GetDocumentField(index, e => e.TaxInclusiveCurrency);

    /// <summary>0-based index.</summary>
    public string GetDocumentCreatedOn(int index) => GetDocumentField(index, e => e.CreatedOn);

    /// <summary>Resets the GetDocuments response state so a new call can be made.</summary>
    public void ResetDocumentsResponse()
    {
        _documentsResponseReady = false;
        _documentsResponseError = false;
        _documentsResponse = null;
        _documentsResponseStatus = "";
        _documentsAttacheStatus = 0;
        _documentsErrorDetail = "";
        _documentsTotalCount = 0;
        _documentsPageNumber = 0;
        _documentsPageSize = 0;
        // Only the list reference is replaced, under the same lock the readers take. A list
        // returned earlier is never modified in place.
        lock (_documentsLock)
        {
            _documentEntries = new();
        }
    }

    private string GetDocumentField(int index, Func<DocumentEntry, string> selector)
    {
        lock (_documentsLock)
        {
            // An out-of-range index returns "" instead of throwing. A loop from 0 to
            // DocumentsResultCount - 1 cannot fault even if a new page replaces the list between
            // calls.
            if (index < 0 || index >= _documentEntries.Count)
                return "";
            // Entries are built with "" in place of null, but the selector result is guarded as
            // well so COM callers always receive a string.
            return selector(_documentEntries[index]) ?? "";
        }
    }

    // ---------------------------------------------------------------
    // Async operations
    // ---------------------------------------------------------------

    /// <summary>
    /// Starts an asynchronous received document download operation.
    /// </summary>
    /// <param name="invocationId">Correlation identifier passed back to the callbacks.</param>
    /// <param name="workspaceOrgId">OrgId of the workspace.</param>
    /// <param name="subtenantExternalRefId">Subtenant ExternalRefId.</param>
    /// <param name="documentId">Document ID to download.</param>
    /// <param name="outputDirectory">Directory to write the downloaded file(s) into.</param>
    public void BeginDownloadReceivedDocument(string invocationId, string workspaceOrgId,
        string subtenantExternalRefId, string documentId, string outputDirectory)
    {
        DownloadReceivedDocumentAsync(invocationId, workspaceOrgId, subtenantExternalRefId, documentId, outputDirectory);
    }

    /// <summary>
    /// This method returns to BeginDownloadReceivedDocument at the first await, so the COM call
    /// does not block. Every exception is caught inside because nothing awaits this method.
    /// </summary>
    private async void DownloadReceivedDocumentAsync(string invocationId, string workspaceOrgId,
        string subtenantExternalRefId, string documentId, string outputDirectory)
    {
        // The log is disposed only when the whole method finishes, after the await and the
        // callbacks.
        using var log = new Log();

        try
        {
            var util = new ReceivedDocumentUtil(log);
            var result = await util.DownloadReceivedDocumentToFileAsync(
                invocationId, workspaceOrgId, subtenantExternalRefId, documentId, outputDirectory);

            // The path and invocation fields are set before the counter is incremented. A client
            // polling CompletedDownloadCount therefore sees this download's paths once the count
            // changes, because volatile writes keep this order.
            _lastDownloadInvocationId = invocationId;
            _lastDownloadXmlFilePath = result.XmlFilePath ?? "";
            _lastDownloadAttachmentFilePath = result.AttachmentFilePath ?? "";
            Interlocked.Increment(ref _completedDownloadCount);
            // The handler runs inside its own try so an exception thrown by the client's handler
            // is only logged. It does not reach the outer catch, so a finished download is never
            // also counted as failed or reported through OnException.
            try
            {
                // Null paths are passed as "" so VFP receives character values instead of null.
                DownloadReceivedDocumentCompleted?.Invoke(invocationId, result.XmlFilePath ?? "", result.AttachmentFilePath ?? "");
            }
            catch (Exception ce) { log.Error($"DownloadReceivedDocumentCompleted event threw: {ce.Message}"); }
        }
        catch (Exception ex)
        {
            // _lastErrorMessage is shared with GetReceivedDocuments, so it holds whichever
            // operation failed most recently.
            _lastErrorMessage = ex.Message;
            // The failed counter is incremented with Interlocked because several downloads may
            // finish on different threads at the same time.
            Interlocked.Increment(ref _failedDownloadCount);
            try
            {
                OnException?.Invoke(invocationId, ex.Message, ex.ToString());
            }
            catch (Exception ce) { log.Error($"OnException callback threw: {ce.Message}"); }
        }
    }

    /// <summary>
    /// Starts an asynchronous GetReceivedDocuments operation.
    /// Check IsDocumentsResponseReady in a timeout loop (pumping DoEvents), then
    /// call GetDocumentsResponse to retrieve the deserialized object.
    /// </summary>
    /// <param name="invocationId">Correlation identifier passed back to the callbacks.</param>
    /// <param name="workspaceOrgId">OrgId of the workspace.</param>
    /// <param name="subtenantExternalRefId">Subtenant ExternalRefId.</param>
    /// <param name="dateFrom">Start date/time in ISO 8601 format (e.g. "2026-01-01T00:00:00Z").</param>
    /// <param name="dateTo">End date/time in ISO 8601 format (e.g. "2026-01-31T23:59:59Z").</param>
    /// <param name="pageNumber">Page number.</param>
    /// <param name="pageSize">Page size.</param>
    public void BeginGetReceivedDocuments(string invocationId, string workspaceOrgId,
        string subtenantExternalRefId, string dateFrom, string dateTo, int pageNumber, int pageSize)
    {
        // Only the flags and the mapped object are cleared here. The parsed fields and the entry
        // list keep the previous page until the new response is parsed or ResetDocumentsResponse
        // is called.
        _documentsResponseReady = false;
        _documentsResponseError = false;
        _documentsResponse = null;
        GetReceivedDocumentsAsync(invocationId, workspaceOrgId, subtenantExternalRefId, dateFrom, dateTo, pageNumber, pageSize);
    }

    /// <summary>
    /// This method returns to BeginGetReceivedDocuments at the first await. Every exception is
    /// caught inside because nothing awaits this method.
    /// </summary>
    private async void GetReceivedDocumentsAsync(string invocationId, string workspaceOrgId,
        string subtenantExternalRefId, string dateFrom, string dateTo, int pageNumber, int pageSize)
    {
        using var log = new Log();

        try
        {
            var util = new ReceivedDocumentUtil(log);
            var response = await util.GetReceivedDocumentsAsync(
                invocationId, workspaceOrgId, subtenantExternalRefId, dateFrom, dateTo, pageNumber, pageSize);

            // The mapped object, parsed fields and entry list are all written before the ready
            // flag. A client polling IsDocumentsResponseReady therefore finds them filled in once
            // it reads true, because volatile writes keep this order.
            _documentsResponse = VfpDataMapper.MapFrom(response);
            ParseDocumentsResponse(response, log);
            _documentsResponseReady = true;

            try
            {
                // The handler receives the same object that GetDocumentsResponse returns.
                GetReceivedDocumentsCompleted?.Invoke(invocationId, _documentsResponse);
            }
            catch (Exception ce) { log.Error($"GetReceivedDocumentsCompleted event threw: {ce.Message}"); }
        }
        catch (Exception ex)
        {
            // The error flag is set before ready, so a poller that sees ready already sees the
            // error. An exception from ParseDocumentsResponse also lands here, with
            // _documentsResponse already holding the mapped object.
            _lastErrorMessage = ex.Message;
            _documentsResponseError = true;
            _documentsResponseReady = true;
            try
            {
                OnException?.Invoke(invocationId, ex.Message, ex.ToString());
            }
            catch (Exception ce) { log.Error($"OnException callback threw: {ce.Message}"); }
        }
    }

    private void ParseDocumentsResponse(IJsonValue response, ILog log)
    {
        // A non-object or non-"Ok" response is not an exception. The ready flag still becomes true
        // with IsDocumentsResponseError false, so clients must also check DocumentsResponseStatus.
        // In these early returns the entry list is left empty and the counts are zero.
        _documentsAttacheStatus = 0;
        _documentsTotalCount = 0;
        _documentsPageNumber = 0;
        _documentsPageSize = 0;
        lock (_documentsLock) { _documentEntries = new(); }
        if (response is not JsonObject resultObj)
        {
            _documentsResponseStatus = "Error";
            _documentsErrorDetail = "Unexpected response format";
            return;
        }

        resultObj.TryGetString("Status", out var status);
        _documentsResponseStatus = status ?? "";

        // This is an ordinal, case-sensitive comparison, so "ok" or "OK" is treated as a failure.
        // A missing Status gives null here and the detail reads "Pipe response status: null".
        if (status != "Ok")
        {
            _documentsErrorDetail = $"Pipe response status: {status ?? "null"}";
            return;
        }

        if (!resultObj.TryGetValue("Result", out var resultVal) || resultVal is not JsonObject result)
        {
            _documentsErrorDetail = "Missing Result in pipe response";
            return;
        }

        result.TryGetDecimal("Status", out var apiStatus);
        // The decimal-to-int cast truncates toward zero, so 3.9 becomes 3. A value outside the int
        // range throws OverflowException, which ends in the catch of GetReceivedDocumentsAsync. A
        // missing field gives 0.
        _documentsAttacheStatus = (int)(apiStatus ?? 0);

        result.TryGetString("ErrorDetail", out var errDetail);
        _documentsErrorDetail = errDetail ?? "";

        result.TryGetDecimal("TotalCount", out var totalCount);
        _documentsTotalCount = (int)(totalCount ?? 0);

        result.TryGetDecimal("PageNumber", out var pageNum);
        _documentsPageNumber = (int)(pageNum ?? 0);

        result.TryGetDecimal("PageSize", out var pageSz);
        _documentsPageSize = (int)(pageSz ?? 0);

        var entries = new List<DocumentEntry>();
        if (result.TryGetValue("Documents", out var docsVal) && docsVal is JsonArray docsArr)
        {
            foreach (var item in docsArr)
            {
                // Items that are not JSON objects are skipped. DocumentsResultCount can then be
                // smaller than the number of items in the Documents array.
                if (item is not JsonObject docObj) continue;
                var entry = new DocumentEntry();
                docObj.TryGetString("DocumentId", out var documentId); entry.DocumentId = documentId ?? "";
                docObj.TryGetString("DocumentNumber", out var documentNumber); entry.DocumentNumber = documentNumber ?? "";
                docObj.TryGetString("DocumentType", out var documentType); entry.DocumentType = documentType ?? "";
                docObj.TryGetString("Status", out var documentStatus); entry.Status = documentStatus ?? "";
                docObj.TryGetString("DocumentDate", out var documentDate); entry.DocumentDate = documentDate ?? "";
                docObj.TryGetString("CreatedOn", out var createdOn); entry.CreatedOn = createdOn ?? "";
                docObj.TryGetString("Sender", out var sender); entry.Sender = sender ?? "";
                docObj.TryGetString("Recipient", out var recipient); entry.Recipient = recipient ?? "";
                docObj.TryGetString("TaxInclusiveAmount", out var taxInclusiveAmount); entry.TaxInclusiveAmount = taxInclusiveAmount ?? "";
                docObj.TryGetString("TaxInclusiveCurrency", out var taxInclusiveCurrency); entry.TaxInclusiveCurrency = taxInclusiveCurrency ?? "";
                entries.Add(entry);
            }
        }
        // The whole list is built first and then swapped in under the lock. Readers see either the
        // previous page or the complete new one, never a partly filled list.
        lock (_documentsLock) { _documentEntries = entries; }
        log.Debug($"Parsed {entries.Count} document entries from response");
    }
}

/// <summary>
/// Every field defaults to "" so a partly filled entry never yields null through the Get*
/// accessors.
/// </summary>
internal class DocumentEntry
{
    public string DocumentId { get; set; } = "";
    public string DocumentNumber { get; set; } = "";
    public string DocumentType { get; set; } = "";
    public string Status { get; set; } = "";
    public string DocumentDate { get; set; } = "";
    public string CreatedOn { get; set; } = "";
    public string Sender { get; set; } = "";
    public string Recipient { get; set; } = "";
    public string TaxInclusiveAmount { get; set; } = "";
    public string TaxInclusiveCurrency { get; set; } = "";
}
