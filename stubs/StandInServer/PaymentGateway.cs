// Stand-in for the AsiaPay payment gateway that 025's AsiaPayProvider calls (a billing service that
// can't be had here): the payment-link API (Query by dplId or orderRef, Generate, Update) and the order
// API (Query), answering from the request as the XML the provider parses. Merchant accounts are read
// from PaymentGateway/merchants.json. Links are kept in memory and stay unpaid (their order has no
// transaction records) until a test's own call posts one to /payment-gateway/record.
using System.Globalization;
using System.Text.Json;
using System.Xml.Linq;

public static class PaymentGateway
{
    private sealed record Merchant(string ApiId, string Password);

    private sealed class Link
    {
        public required string DplId, MerchantId, OrderRef, Amt, CurrCode, PayType, PayMethod, EDay, EMonth, EYear;
        public required string Status, DplUrl;
    }

    public static void MapPaymentGateway(this WebApplication app)
    {
        var file = Path.Combine(AppContext.BaseDirectory, "PaymentGateway", "merchants.json");
        var merchants = JsonSerializer.Deserialize<Dictionary<string, Merchant>>(File.ReadAllText(file))!;
        var links = new List<Link>();
        var records = new Dictionary<string, List<XElement>>();
        var nextId = 1;

        bool SignedIn(IFormCollection form, string idField) =>
            merchants.TryGetValue(form["merchantId"].ToString(), out var m) && m.ApiId == form[idField] && m.Password == form["password"];

        IResult Xml(string root, params object[] content) => Results.Content(new XElement(root, content).ToString(), "text/xml");

        XElement[] Result(string code, string msg) => new[] { new XElement("resultCode", code), new XElement("errMsg", msg) };

        app.MapPost("/b2c2/eng/merchant/api/DirectPaymentLinkApi.jsp", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (!SignedIn(form, "merchantApiId")) return Xml("response", Result("1", "Authentication Failed"));
            string merchantId = form["merchantId"]!, orderRef = form["orderRef"].ToString(), dplId = form["dplId"].ToString();
            lock (links)
            {
                var link = links.LastOrDefault(l => l.MerchantId == merchantId && (dplId == "" ? l.OrderRef == orderRef : l.DplId == dplId));
                switch (form["actionType"].ToString())
                {
                    case "Query":
                        if (link == null) return Xml("response", Result("1", "Record Not Found"));
                        return Xml("response", Result("0", "Query Successfully"), new XElement("dplRecord",
                            new XElement("dplId", link.DplId), new XElement("dplUrl", link.DplUrl), new XElement("amt", link.Amt),
                            new XElement("orderRef", link.OrderRef), new XElement("payMethod", link.PayMethod), new XElement("eDay", link.EDay),
                            new XElement("eMonth", link.EMonth), new XElement("eYear", link.EYear), new XElement("payType", link.PayType),
                            new XElement("currCode", link.CurrCode), new XElement("status", link.Status)));
                    case "Generate":
                        if (!decimal.TryParse(form["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amt) || amt <= 0)
                            return Xml("response", Result("1", "Invalid amt"));
                        if (orderRef == "" || form["currCode"].ToString() == "") return Xml("response", Result("1", "Missing orderRef or currCode"));
                        if (!DateTime.TryParseExact($"{form["eYear"]}-{form["eMonth"]}-{form["eDay"]}", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                            return Xml("response", Result("1", "Invalid expiry date"));
                        var id = (nextId++).ToString(CultureInfo.InvariantCulture);
                        link = new Link
                        {
                            DplId = id, MerchantId = merchantId, OrderRef = orderRef, Amt = amt.ToString(CultureInfo.InvariantCulture),
                            CurrCode = form["currCode"]!, PayType = form["payType"]!, PayMethod = form["payMethod"]!, EDay = form["eDay"]!,
                            EMonth = form["eMonth"]!, EYear = form["eYear"]!, Status = form["status"]!,
                            DplUrl = $"{request.Scheme}://{request.Host}/b2c2/eng/dpl/{merchantId}/{id}",
                        };
                        links.Add(link);
                        return Xml("response", Result("0", "Generated Successfully"), new XElement("dplId", link.DplId), new XElement("dplUrl", link.DplUrl));
                    case "Update":
                        if (link == null || link.OrderRef != orderRef) return Xml("response", Result("1", "Record Not Found"));
                        link.Status = form["status"]!;
                        return Xml("response", Result("0", "Record Updated Successfully"));
                    default:
                        return Xml("response", Result("1", "Invalid actionType"));
                }
            }
        });

        app.MapPost("/b2c2/eng/merchant/api/orderApi.jsp", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (!SignedIn(form, "loginId") || form["actionType"] != "Query") return Xml("records");
            lock (links)
                return Xml("records", records.GetValueOrDefault(form["merchantId"] + "\n" + form["orderRef"]) ?? new List<XElement>());
        });

        // Not part of the gateway: a test's own call records a transaction (Accepted, Refunded, Voided, ...)
        // on a link's order, which is how a link becomes paid.
        app.MapPost("/payment-gateway/record", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (links)
            {
                var link = links.LastOrDefault(l => l.MerchantId == form["merchantId"] && l.OrderRef == form["orderRef"]);
                if (link == null) return Results.NotFound();
                var key = link.MerchantId + "\n" + link.OrderRef;
                var list = records.TryGetValue(key, out var found) ? found : records[key] = new List<XElement>();
                var record = new XElement("record", new XElement("orderStatus", form["orderStatus"].ToString()),
                    new XElement("ref", link.OrderRef), new XElement("payRef", (nextId++).ToString(CultureInfo.InvariantCulture)),
                    new XElement("amt", form.ContainsKey("amt") ? form["amt"].ToString() : link.Amt), new XElement("cur", link.CurrCode),
                    new XElement("payMethod", form.ContainsKey("payMethod") ? form["payMethod"].ToString() : "VISA"),
                    new XElement("txTime", DateTime.Now.AddSeconds(list.Count).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                list.Add(record);
                return Results.Content(record.ToString(), "text/xml");
            }
        });
    }
}
