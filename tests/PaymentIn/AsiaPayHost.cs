using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sage.SF.Payment.UI.COM;
using Sage.SF.Payment.UI.COM.Models;
using Sage.SF.Payment.UI.PaymentInProviders.AsiaPay;
using Xunit;

namespace Tests.PaymentIn
{
    /// <summary>
    /// Plays the accounting app for the tests: the provider made by the factory, the host store
    /// kept in a dictionary through the two events, and a user answering the setup dialog.
    /// </summary>
    internal sealed class AsiaPayHost
    {
        public const string MerchantId = "88001234", ApiId = "hostapi", Password = "Secr3t!";

        public readonly Dictionary<string, string> Store;
        public readonly List<string> Errors = new List<string>();
        public readonly List<string> Logs = new List<string>();
        public readonly PaymentInServiceProvider Provider;

        public AsiaPayHost(StandIn standIn, Dictionary<string, string> store = null)
        {
            // The host's .config points the gateway at the stand-in, whose port is only known now: set it in
            // the configuration Mono has loaded (its AppSettings hands out a new read-only copy on each call).
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            settings.Remove("AsiaPayGatewayUrl");
            settings.Add("AsiaPayGatewayUrl", standIn.BaseUrl.TrimEnd('/'));
            Store = store ?? new Dictionary<string, string>();
            var logger = new Logger();
            logger.LogInfo += Logs.Add;
            logger.LogWarning += Logs.Add;
            Provider = (PaymentInServiceProvider)new PaymentInProviderFactory().GetProvider("AsiaPay", new ProductInfo { ProductName = "Accounts", ProviderId = "AsiaPay" }, logger);
            Provider.PersistentStoreRead += d => d.Value = Store.TryGetValue(d.Key, out var v) ? v : null;
            Provider.PersistentStoreWrite += d => Store[d.Key] = d.Value;
            Provider.ExceptionCaught += (message, details, code) => Errors.Add(code + " " + message);
        }

        /// <summary>Onboards a company, the user filling the dialog in with the given currency.</summary>
        public ICOMPaymentInServiceClient Onboard(string currency = "HKD")
        {
            using (Answer(form => { if (!(form is AsiaPaySetupForm)) return; Fill(form, "MerchantIdTextBox", MerchantId); Fill(form, "MerchantAppIdTextBox", ApiId); Fill(form, "PasswordTextBox", Password); Fill(form, "CurrencyTextBox", currency); Click(form, "ConnectButton"); }))
                return Provider.OnboardClient(new CompanyInfo { Name = "Harbour Trading Ltd" }, "HK", "en");
        }

        public static ICOMPaymentTransactionInfo NewPayment(string reference) => new PaymentTransactionInfo
        {
            RemitReference = reference, RemitDescription = "Invoice " + reference, HasInstructedAmount = true, InstructedAmount = 12345,
            InstructedAmountCurrency = "HKD", DueDateYear = 2030, DueDateMonth = 6, DueDateDay = 30,
        };

        /// <summary>Posts a transaction record on an order at the stand-in gateway (how a payment gets paid).</summary>
        public static void Record(StandIn standIn, string orderRef, string orderStatus, string amt)
        {
            using (var http = new HttpClient())
                http.PostAsync(standIn.BaseUrl + "payment-gateway/record", new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["merchantId"] = MerchantId, ["orderRef"] = orderRef, ["orderStatus"] = orderStatus, ["amt"] = amt })).Result.EnsureSuccessStatusCode();
        }

        /// <summary>Acts on each setup dialog or confirmation box that opens (the user at the dialog) until disposed.</summary>
        public static IDisposable Answer(Action<Form> act)
        {
            var done = new HashSet<Form>();
            EventHandler idle = (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is AsiaPaySetupForm || f.Text == "Confirm") && done.Add(f)).ToList()) act(form);
            };
            Application.Idle += idle;
            return new Unsubscribe(() => Application.Idle -= idle);
        }

        public static void Fill(Form form, string name, string text) => form.Controls.Find(name, true)[0].Text = text;

        public static void Click(Form form, string name) => ((Button)form.Controls.Find(name, true)[0]).PerformClick();

        /// <summary>Runs a host session on the tests' UI thread, as the accounting app's main thread; fails if it hangs.</summary>
        public static void OnUiThread(Action action) => UiThread.Run(action, TimeSpan.FromSeconds(60), "the host's call never returned");

        private sealed class Unsubscribe : IDisposable
        {
            private readonly Action _action;
            public Unsubscribe(Action action) => _action = action;
            public void Dispose() => _action();
        }
    }
}
