// Stand-in for the WELTERIA platform that the client service (017) connects to: its auth service and
// hubs, and the EInvoiceService behind them (it commands client machines and can't be had here). All
// under /welteria, with SignalR's JSON hub protocol:
// - POST api/Auth/Signin: a known AuthKey signs in at once; otherwise the answer carries a sign-in link
//   on this server, and fetching it (the user signing in) approves the sign-in.
// - authhub (bearer = AuthenticationId): sends NotifyAuthResultAsync once the sign-in is approved.
// - messagehub (bearer = AuthSessionId, 401 otherwise): ClientNodeRegisterAsync, ClientNodeResponseAsync,
//   ClientNodeSendMessageAsync (EInvoiceService), ClientNodePingAsync.
// - EInvoiceService works on the documents in WelteriaPlatform/documents (setting WelteriaDocuments):
//   GetReceivedDocuments lists the UBL documents (paged), DownloadReceivedDocument returns one's XML and
//   its attachment (a file of the same name); PatchTenant and SubmitInvoice record tenants and invoices.
// - For a tester: POST test/send sends its body as a MessageSendAsync request to every connected node
//   and answers their responses; POST test/drop[?revoke=true] drops the nodes (and ends their sessions);
//   GET test/state shows the nodes' registrations and the tenants.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using Microsoft.AspNetCore.SignalR;

public static class WelteriaPlatform
{
    private sealed record Signin(string ClientId, string MachineId, string AuthKey) { public bool Approved; public string? HubConnection; }

    private static readonly ConcurrentDictionary<string, Signin> Signins = new();
    private static readonly ConcurrentDictionary<string, string> AuthKeys = new(); // AuthKey -> MachineId
    private static readonly ConcurrentDictionary<string, string> Sessions = new(); // AuthSessionId -> MachineId
    private sealed record Node(HubCallerContext Context) { public JsonObject? Info; }

    private static readonly ConcurrentDictionary<string, Node> Nodes = new(); // by connection
    private static readonly ConcurrentDictionary<string, TaskCompletionSource<JsonNode?>> Pending = new();
    private static readonly Dictionary<string, JsonObject> Tenants = new();
    private static IHubContext<AuthHub> _authHub = null!;
    private static string _documents = "";

    private static string NewId(string prefix) => prefix + Guid.NewGuid().ToString("N")[..12];

    private static string? Token(HttpContext c)
    {
        var header = c.Request.Headers.Authorization.ToString();
        return header.StartsWith("Bearer ") ? header[7..] : c.Request.Query["access_token"].ToString();
    }

    public static void MapWelteriaPlatform(this WebApplication app)
    {
        _documents = app.Configuration["WelteriaDocuments"] ?? Path.Combine(AppContext.BaseDirectory, "WelteriaPlatform", "documents");
        // The hubs get a service provider of their own, so the server's Program needs no SignalR setup.
        var services = new ServiceCollection().AddLogging().AddRouting().AddSingleton(app.Lifetime)
            .AddSingleton(app.Services.GetRequiredService<System.Diagnostics.DiagnosticListener>());
        services.AddSignalR();
        var provider = services.BuildServiceProvider();
        _authHub = provider.GetRequiredService<IHubContext<AuthHub>>();
        var messageHub = provider.GetRequiredService<IHubContext<MessageHub>>();

        app.MapWhen(c => c.Request.Path.StartsWithSegments("/welteria"), branch =>
        {
            branch.ApplicationServices = provider;
            branch.Use(async (c, next) =>
            {
                var path = c.Request.Path;
                if ((path.StartsWithSegments("/welteria/messagehub") && !Sessions.ContainsKey(Token(c) ?? ""))
                    || (path.StartsWithSegments("/welteria/authhub") && !Signins.ContainsKey(Token(c) ?? "")))
                {
                    c.Response.StatusCode = 401;
                    return;
                }
                await next();
            });
            branch.UseRouting();
            branch.UseEndpoints(e =>
            {
                e.MapHub<AuthHub>("/welteria/authhub");
                e.MapHub<MessageHub>("/welteria/messagehub");
                e.MapPost("/welteria/api/Auth/Signin", async (HttpRequest request) =>
                {
                    var body = await JsonNode.ParseAsync(request.Body) as JsonObject;
                    var info = body?["ClientEnvironmentInfo"] as JsonObject;
                    var authKey = body?["AuthKey"]?.GetValue<string>();
                    var known = authKey != null && AuthKeys.ContainsKey(authKey);
                    var machineId = known ? AuthKeys[authKey!] : info?["MachineId"]?.GetValue<string>() ?? NewId("M-");
                    var id = NewId("A-");
                    Signins[id] = new Signin(info?["ClientId"]?.GetValue<string>() ?? "", machineId, known ? authKey! : NewId("K-")) { Approved = known };
                    var link = known ? null : $"{request.Scheme}://{request.Host}/welteria/signin/{id}";
                    return Results.Json(new { SigninLink = link, AuthenticationId = id }, new JsonSerializerOptions());
                });
                e.MapGet("/welteria/signin/{id}", async (string id) =>
                {
                    if (!Signins.TryGetValue(id, out var signin)) return Results.NotFound("No such sign-in.");
                    signin.Approved = true;
                    await NotifyAsync(id, signin);
                    return Results.Text($"{signin.ClientId} is signed in to WELTERIA.");
                });
                e.MapPost("/welteria/test/send", async (HttpRequest request) =>
                {
                    var body = await JsonNode.ParseAsync(request.Body);
                    var replies = Nodes.Keys.Select(async connection =>
                    {
                        var invocationId = NewId("inv-");
                        var reply = Pending[invocationId] = new TaskCompletionSource<JsonNode?>();
                        await messageHub.Clients.Client(connection).SendAsync("MessageSendAsync", invocationId, body);
                        var done = await Task.WhenAny(reply.Task, Task.Delay(TimeSpan.FromSeconds(60)));
                        Pending.TryRemove(invocationId, out _);
                        return done == reply.Task ? reply.Task.Result : null;
                    });
                    return Results.Json(await Task.WhenAll(replies));
                });
                e.MapPost("/welteria/test/drop", (bool? revoke) =>
                {
                    if (revoke == true) Sessions.Clear();
                    // The connections end as on a lost network.
                    var nodes = Nodes.Values.ToList();
                    nodes.ForEach(n => n.Context.GetHttpContext()!.Abort());
                    return Results.Text($"{nodes.Count} node(s) dropped.");
                });
                e.MapGet("/welteria/test/state", () =>
                {
                    lock (Tenants) return Results.Json(new { Nodes = Nodes.Values.Select(n => n.Info).ToArray(), Tenants = Tenants.Values.Select(t => t.DeepClone()).ToArray() });
                });
            });
        });
    }

    private static async Task NotifyAsync(string id, Signin signin)
    {
        if (!signin.Approved || signin.HubConnection == null) return;
        var session = NewId("S-");
        Sessions[session] = signin.MachineId;
        AuthKeys[signin.AuthKey] = signin.MachineId;
        await _authHub.Clients.Client(signin.HubConnection).SendAsync("NotifyAuthResultAsync",
            new { machineId = signin.MachineId, authenticationId = id, authSessionId = session, authKey = signin.AuthKey });
    }

    private sealed class AuthHub : Hub
    {
        public override async Task OnConnectedAsync()
        {
            var id = Token(Context.GetHttpContext()!)!;
            var signin = Signins[id];
            signin.HubConnection = Context.ConnectionId;
            await NotifyAsync(id, signin);
        }
    }

    private sealed class MessageHub : Hub
    {
        public override Task OnConnectedAsync()
        {
            Nodes[Context.ConnectionId] = new Node(Context);
            return Task.CompletedTask;
        }

        public override Task OnDisconnectedAsync(Exception? exception)
        {
            Nodes.TryRemove(Context.ConnectionId, out _);
            return Task.CompletedTask;
        }

        public string ClientNodeRegisterAsync(JsonObject clientNodeInfo)
        {
            Nodes[Context.ConnectionId].Info = clientNodeInfo;
            return "Registered";
        }

        public string ClientNodeResponseAsync(string invocationId, JsonNode? response)
        {
            return Pending.TryGetValue(invocationId, out var reply) && reply.TrySetResult(response) ? "Received" : "Unknown invocation";
        }

        public DateTime ClientNodePingAsync(DateTime timestamp) => DateTime.UtcNow;

        public JsonObject ClientNodeSendMessageAsync(JsonObject request)
        {
            var headers = request["headers"] as JsonObject ?? new JsonObject();
            var content = request["content"] as JsonObject ?? new JsonObject();
            if (Text(headers, "AppId") != "EInvoiceService") return Failure("Error", $"No application {Text(headers, "AppId")} on the platform.");
            return Text(headers, "MethodName") switch
            {
                "GetReceivedDocuments" => GetReceivedDocuments(content),
                "DownloadReceivedDocument" => DownloadReceivedDocument(content),
                "PatchTenant" => PatchTenant(content),
                "SubmitInvoice" => SubmitInvoice(content),
                var method => Failure("Error", $"EInvoiceService has no method {method}."),
            };
        }
    }

    private static string? Text(JsonObject o, string name) =>
        o.FirstOrDefault(p => p.Key.Equals(name, StringComparison.OrdinalIgnoreCase)).Value is JsonValue v && v.TryGetValue<string>(out var s) ? s : null;

    private static JsonObject Success(JsonNode? content) => new() { ["headers"] = new JsonObject(), ["content"] = content };

    private static JsonObject Failure(string reason, string message) =>
        new() { ["headers"] = new JsonObject { ["FailReason"] = reason, ["FailMessage"] = message }, ["content"] = message };

    private static JsonObject Describe(string file)
    {
        var root = XDocument.Load(file).Root!;
        XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        string? Party(string name) => root.Element(cac + name)?.Descendants(cbc + "RegistrationName").FirstOrDefault()?.Value;
        var total = root.Element(cac + "LegalMonetaryTotal")?.Element(cbc + "TaxInclusiveAmount");
        return new JsonObject
        {
            ["DocumentId"] = Path.GetFileNameWithoutExtension(file),
            ["DocumentNumber"] = root.Element(cbc + "ID")?.Value,
            ["DocumentType"] = root.Name.LocalName,
            ["Status"] = "Received",
            ["DocumentDate"] = root.Element(cbc + "IssueDate")?.Value,
            ["CreatedOn"] = File.GetLastWriteTimeUtc(file).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
            ["Sender"] = Party("AccountingSupplierParty"),
            ["Recipient"] = Party("AccountingCustomerParty"),
            ["TaxInclusiveAmount"] = total?.Value,
            ["TaxInclusiveCurrency"] = total?.Attribute("currencyID")?.Value,
        };
    }

    private static JsonObject GetReceivedDocuments(JsonObject content)
    {
        string from = Text(content, "DateFrom") ?? "", to = Text(content, "DateTo") ?? "";
        var documents = Directory.GetFiles(_documents, "*.xml").Select(Describe)
            .Where(d => (from == "" || string.CompareOrdinal((string?)d["DocumentDate"], from) >= 0) && (to == "" || string.CompareOrdinal((string?)d["DocumentDate"], to) <= 0))
            .OrderBy(d => (string?)d["DocumentDate"]).ThenBy(d => (string?)d["DocumentId"]).ToList();
        var pageNumber = Math.Max(1, (int?)content["PageNumber"] ?? 1);
        var pageSize = (int?)content["PageSize"] ?? 0;
        if (pageSize <= 0) pageSize = 20;
        return Success(new JsonObject
        {
            ["Status"] = 0, ["ErrorDetail"] = null, ["TotalCount"] = documents.Count, ["PageNumber"] = pageNumber, ["PageSize"] = pageSize,
            ["Documents"] = new JsonArray(documents.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToArray<JsonNode?>()),
        });
    }

    private static JsonObject DownloadReceivedDocument(JsonObject content)
    {
        var id = Path.GetFileName(Text(content, "DocumentId") ?? "");
        var xml = Path.Combine(_documents, id + ".xml");
        if (id == "" || !File.Exists(xml)) return Failure("NotFound", $"No received document {id}.");
        var attachment = Directory.GetFiles(_documents, id + ".*").FirstOrDefault(f => f != xml);
        return Success(new JsonObject
        {
            ["PeppolDocument"] = File.ReadAllText(xml),
            ["AttachmentData"] = attachment == null ? null : Convert.ToBase64String(File.ReadAllBytes(attachment)),
        });
    }

    private static JsonObject PatchTenant(JsonObject content)
    {
        string? org = Text(content, "WorkspaceOrgId"), company = Text(content, "CompanyRefId");
        if (string.IsNullOrEmpty(org) || string.IsNullOrEmpty(company)) return Failure("Error", "WorkspaceOrgId and CompanyRefId are required.");
        lock (Tenants)
        {
            if (!Tenants.TryGetValue($"{org}/{company}", out var tenant))
            {
                Tenants[$"{org}/{company}"] = tenant = new JsonObject
                {
                    ["WorkspaceOrgId"] = org, ["CompanyRefId"] = company, ["SubtenantExternalRefId"] = $"ST-{Tenants.Count + 1}",
                    ["CompanyInfo"] = new JsonObject(), ["Invoices"] = new JsonArray(),
                };
            }
            if (Text(content, "WebhookAppId") is { } webhook) tenant["WebhookAppId"] = webhook;
            if (content["CompanyInfo"] is JsonObject info)
            {
                foreach (var field in info) tenant["CompanyInfo"]![field.Key] = field.Value?.DeepClone();
            }
            var answer = (JsonObject)tenant.DeepClone();
            answer.Remove("Invoices");
            return Success(answer);
        }
    }

    private static JsonObject SubmitInvoice(JsonObject content)
    {
        lock (Tenants)
        {
            if (!Tenants.TryGetValue($"{Text(content, "WorkspaceOrgId")}/{Text(content, "CompanyRefId")}", out var tenant))
                return Failure("NotFound", "No tenant for this WorkspaceOrgId and CompanyRefId: patch it first.");
            tenant["Invoices"]!.AsArray().Add(content.DeepClone());
            return Success(tenant["SubtenantExternalRefId"]!.DeepClone());
        }
    }
}
