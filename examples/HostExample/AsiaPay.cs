using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Sage.SF.Payment.UI.COM;
using Sage.SF.Payment.UI.COM.Models;

namespace HostExample
{
    /// <summary>
    /// Payment-in (009, 025) as the accounting app calls it: the factory, the AsiaPay provider, the host
    /// store kept in a key=value file, onboarding through the setup dialog on the first run, then
    /// companies, accounts and one verb: pay (create, read, submissions, pay-now URL, cancel), get or setup.
    /// </summary>
    internal static class AsiaPay
    {
        public static int Run(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: asiapay <store-file> <company-name> pay <order-ref> <amount> <currency> <due yyyy-mm-dd> | get <payment-id> | setup");
                return 2;
            }
            var storeFile = Path.GetFullPath(args[0]);
            var store = File.Exists(storeFile) ? File.ReadAllLines(storeFile).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]) : new System.Collections.Generic.Dictionary<string, string>();

            var factory = new PaymentInProviderFactory();
            factory.UseSecurityProtocolTls12(false);
            var providers = factory.GetProviderInfoList();
            for (var i = 0; i < providers.Count; i++) Console.WriteLine($"provider: {providers.GetElement(i).Id} ({providers.GetElement(i).Nickname})");

            var fileLogger = new FileLogger { LogFile = storeFile + ".log" };
            var logger = new Logger();
            logger.LogInfo += m => Console.WriteLine("  log: " + m.Split('\n')[0]);
            logger.LogWarning += m => { Console.WriteLine("  warning: " + m); fileLogger.Warning(m); };
            logger.LogError += m => { Console.WriteLine("  error: " + m); fileLogger.Error(m); };
            var provider = (PaymentInServiceProvider)factory.GetProvider("AsiaPay", new ProductInfo { ProductName = "Accounts", ProviderId = "AsiaPay" }, logger);
            provider.PersistentStoreRead += d => d.Value = store.TryGetValue(d.Key, out var v) ? v : null;
            provider.PersistentStoreWrite += d =>
            {
                if (d.Value == null) store.Remove(d.Key); else store[d.Key] = d.Value;
                File.WriteAllLines(storeFile, store.Select(p => p.Key + "=" + p.Value));
            };
            provider.ExceptionCaught += (message, details, code) => Console.WriteLine($"ExceptionCaught: code {code}: {message}");

            var client = provider.GetClient();
            Console.WriteLine(client != null ? "client restored from " + storeFile : "onboarding " + args[1] + " (setup dialog)");
            client = client ?? provider.OnboardClient(new CompanyInfo { Name = args[1] }, "HK", "en");
            if (client == null) return 1;
            var company = client.GetCompanies().GetElement(0);
            Console.WriteLine($"company: {company.Id} {company.Name}");
            if (args[2] == "setup") client.AccountSetup(company.Id);
            var accounts = client.GetCompanyAccounts(company.Id);
            for (var i = 0; i < accounts.Count; i++) Console.WriteLine($"account: {accounts.GetElement(i).Id} {accounts.GetElement(i).ServiceName} {accounts.GetElement(i).Currency} {accounts.GetElement(i).Status}");

            if (args[2] == "get") Print("payment", client.GetPayment(company.Id, args[3]));
            if (args[2] != "pay") return 0;
            var due = DateTime.ParseExact(args[6], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            var created = Print("created", client.CreatePayment(company.Id, new PaymentTransactionInfo
            {
                RemitReference = args[3], RemitDescription = "Invoice " + args[3], HasInstructedAmount = true,
                InstructedAmount = (int)(decimal.Parse(args[4], CultureInfo.InvariantCulture) * 100), InstructedAmountCurrency = args[5],
                DueDateYear = due.Year, DueDateMonth = due.Month, DueDateDay = due.Day,
            }));
            if (created == null) return 1;
            Print("read", client.GetPayment(company.Id, created.Id));
            var submissions = client.GetPaymentSubmissions(company.Id, created.Id);
            Console.WriteLine($"submissions: {submissions.Count}");
            for (var i = 0; i < submissions.Count; i++) Console.WriteLine($"  {submissions.GetElement(i).Id} {submissions.GetElement(i).Status} {submissions.GetElement(i).InstructedAmount / 100m} {submissions.GetElement(i).PaymentMethod}");
            Console.WriteLine("pay now: " + client.GetPayNowUrl(company.Id, created.Id));
            Print("cancelled", client.DeletePayment(company.Id, created.Id));
            return 0;
        }

        private static ICOMPaymentTransactionInfo Print(string what, ICOMPaymentTransactionInfo p)
        {
            if (p != null)
                Console.WriteLine($"{what}: {p.Id} ref {p.RemitReference} {p.InstructedAmount / 100m} {p.InstructedAmountCurrency} due {p.DueDateYear:0000}-{p.DueDateMonth:00}-{p.DueDateDay:00} status {p.Status} url {p.PayNowUrl}");
            return p;
        }
    }
}
