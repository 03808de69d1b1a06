// Stand-in for the Singapore GST submission gateway (the host's appSettings BaseUrl) that stands between
// the GST client (012) and the government's GST API and its sign-in service, none of which can be had here.
// api/SubmitGstF5F8CorpPass keeps the return under its X-Gst-RequestId and answers with a sign-in URL on
// this server; fetching that URL (the browser does) signs the submission in and files the return, checked
// field by field; api/GetGstSubmissionStatus answers 9 until then, then 10 with an acknowledgement number
// or 30 with the fields at fault; api/CancelGstSubmission answers by the submission's state.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

public static class SgGstGateway
{
    private const int Filed = 10, Rejected = 30, InProgress = 9, UserCancelled = -99999001, InvalidRequestId = -99999003;

    private sealed class Submission
    {
        public required JsonObject Return;
        public string BusinessName = "";
        public int State = InProgress;
        public object? Data;
        public List<object> FieldInfo = new();
    }

    private static readonly ConcurrentDictionary<string, Submission> Submissions = new();
    private static int _ackCount;

    public static void MapSgGstGateway(this WebApplication app)
    {
        app.MapPost("/sggst/api/SubmitGstF5F8CorpPass", async (HttpRequest request) =>
        {
            var id = request.Headers["X-Gst-RequestId"].ToString();
            if (id.Length == 0) return Results.BadRequest();
            JsonObject? body;
            try { body = JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject; }
            catch (System.Text.Json.JsonException) { body = null; }
            if (body == null) return Results.Json(new { Success = false, Message = "The request holds no return." });
            if (!Submissions.TryAdd(id, new Submission { Return = body, BusinessName = request.Headers["X-Gst-BusinessName"].ToString() }))
                return Results.Json(new { Success = false, Message = "The request id has already been used." });
            return Results.Json(new { Success = true, Url = $"{request.Scheme}://{request.Host}/sggst/signin/{Uri.EscapeDataString(id)}" });
        });

        app.MapGet("/sggst/signin/{id}", (string id) =>
        {
            if (!Submissions.TryGetValue(id, out var s)) return Results.NotFound();
            lock (s)
            {
                if (s.State == InProgress) File(s);
            }
            var text = s.State switch
            {
                Filed => "Signed in. The return has been filed.",
                Rejected => "Signed in. The return was rejected: " + s.FieldInfo.Count + " field(s) at fault.",
                _ => "This submission was cancelled."
            };
            return Results.Content($"<html><body><p>{text}</p></body></html>", "text/html");
        });

        app.MapGet("/sggst/api/GetGstSubmissionStatus", (HttpRequest request) => Status(request, false));
        app.MapPost("/sggst/api/CancelGstSubmission", (HttpRequest request) => Status(request, true));
    }

    private static IResult Status(HttpRequest request, bool cancel)
    {
        var id = request.Headers["X-Gst-RequestId"].ToString();
        if (id.Length == 0) return Results.BadRequest();
        if (!Submissions.TryGetValue(id, out var s)) return Reply(InvalidRequestId, "Invalid or expired request id.", null, null);
        lock (s)
        {
            if (cancel && s.State == InProgress) s.State = UserCancelled;
            return s.State switch
            {
                InProgress => Reply(InProgress, "The submission waits for the sign-in.", null, null),
                UserCancelled => Reply(UserCancelled, "The submission was cancelled.", null, null),
                Filed => Reply(Filed, cancel ? "The return has been filed and can't be cancelled." : "The return has been filed.", s.Data, null),
                _ => Reply(Rejected, "The return was rejected.", null, s.FieldInfo)
            };
        }
    }

    private static IResult Reply(int code, string message, object? data, List<object>? fields) =>
        Results.Json(new { ReturnCode = code, Info = new { MessageCode = code, Message = message, FieldInfoList = fields }, Data = data });

    // Files the return as the government API would: the fields it needs, then the echo of the return with
    // every value as text and the filing's own figures.
    private static void File(Submission s)
    {
        var r = s.Return;
        foreach (var field in new[] { "taxRefNo", "formType", "dtPeriodStart", "dtPeriodEnd" })
            if (string.IsNullOrWhiteSpace(r["filingInfo"]?[field]?.ToString())) Fault(s, "filingInfo." + field, "is mandatory");
        foreach (var field in new[] { "declareTrueCompleteChk", "declareIncRtnFalseInfoChk" })
            if (!string.Equals(r["declaration"]?[field]?.ToString(), "true", StringComparison.OrdinalIgnoreCase)) Fault(s, "declaration." + field, "must be ticked");
        foreach (var (tick, text) in new[] { ("grp1OtherReasonChk", "grp1OtherReasons"), ("grp2OtherReasonsChk", "grp2OtherReasons"), ("grp3OtherReasonsChk", "grp3OtherReasons") })
            if (string.Equals(r["reasons"]?[tick]?.ToString(), "true", StringComparison.OrdinalIgnoreCase) && string.IsNullOrWhiteSpace(r["reasons"]?[text]?.ToString()))
                Fault(s, "reasons." + text, "is mandatory when " + tick + " is ticked");
        if (s.FieldInfo.Count > 0)
        {
            s.State = Rejected;
            return;
        }
        var data = new JsonObject(new JsonNodeOptions { PropertyNameCaseInsensitive = true });
        foreach (var (name, section) in r)
        {
            if (section is not JsonObject fields) continue;
            var copy = new JsonObject();
            foreach (var (key, value) in fields) copy[key] = value?.ToString() ?? "";
            data[name] = copy;
        }
        var filingInfo = (JsonObject)data["filingInfo"]!;
        filingInfo["ackNo"] = $"{DateTime.Now:yyyyMMdd}{Interlocked.Increment(ref _ackCount):D6}";
        filingInfo["dtSubmission"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        filingInfo["companyName"] = s.BusinessName;
        s.Data = data;
        s.State = Filed;
    }

    private static void Fault(Submission s, string field, string message) => s.FieldInfo.Add(new { Field = field, Message = field + " " + message + "." });
}
