/*
 * Exercises the payment provider's COM client against a gateway served by the StandIn fixture that
 * the whole class shares. A host helper keeps a string store, an error list and a log list.
 * Onboarding fills the store, and a second host built from that store yields a signed-in client,
 * which is how Restored supplies most tests. The tests then follow a payment's life: create a
 * link, read its status and submissions, add gateway transactions with Record, cancel it, and
 * check how pairs of transactions collapse into one status. Dialogs are shown and answered on a UI
 * thread through OnUiThread, Answer and Click.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Sage.SF.Payment.UI.COM;
using Sage.SF.Payment.UI.COM.Models;
using Xunit;
using static Tests.PaymentIn.AsiaPayHost;

namespace Tests.PaymentIn
{
    public class PaymentInTests : IClassFixture<StandIn>
    {
        private readonly StandIn _standIn;

        public PaymentInTests(StandIn standIn) => _standIn = standIn;

        /// <summary>A client restored from a store that was onboarded once (as the host does on each start).</summary>
        private (AsiaPayHost Host, ICOMPaymentInServiceClient Client) Restored()
        {
            Dictionary<string, string> store = null;
            OnUiThread(() => { var host = new AsiaPayHost(_standIn); host.Onboard(); store = host.Store; });
            var restored = new AsiaPayHost(_standIn, store);
            return (restored, restored.Provider.GetClient());
        }

        [Fact]
        public void Factory_lists_the_providers_and_creates_one()
        {
            var factory = new PaymentInProviderFactory();
            // Even with false passed, the test expects Tls12 to be among the enabled protocols
            // afterwards.
            factory.UseSecurityProtocolTls12(false);
            var list = factory.GetProviderInfoList();
            // Each provider is shown as Id/Nickname, and exactly one is expected.
            Assert.Equal(new[] { "AsiaPay/AsiaPay" }, Enumerable.Range(0, list.Count).Select(i => list.GetElement(i).Id + "/" + list.GetElement(i).Nickname));
            Assert.True(ServicePointManager.SecurityProtocol.HasFlag(SecurityProtocolType.Tls12));
            // A null third argument is accepted and still yields a PaymentInServiceProvider.
            Assert.IsType<PaymentInServiceProvider>(factory.GetProvider("AsiaPay", new ProductInfo(), null));
        }

        [Fact]
        public void Onboarding_stores_the_credentials_encrypted_and_a_later_start_restores_the_client()
        {
            var host = new AsiaPayHost(_standIn);
            // A host that has not been onboarded has no client.
            Assert.Null(host.Provider.GetClient());
            OnUiThread(() => Assert.NotNull(host.Onboard()));
            // The merchant id and currency are stored as plain values. The app id and password
            // must not appear verbatim, and the org info holds the company name the gateway
            // returned.
            Assert.Equal(MerchantId, host.Store["APY:MerchantId"]);
            Assert.Equal("HKD", host.Store["APY:Currency"]);
            Assert.DoesNotContain(ApiId, host.Store["APY:MerchantAppId"]);
            Assert.DoesNotContain(Password, host.Store["APY:Password"]);
            Assert.Contains("Harbour Trading Ltd", host.Store["APY:OrgInfo"]);

            // the next start decrypts them: the gateway signs the restored client in
            var restored = new AsiaPayHost(_standIn, host.Store);
            // An empty first argument is used in every CreatePayment call here. The restored
            // client signs in with no errors, and payment ids take the form APY:merchant
            // id:number.
            var payment = restored.Provider.GetClient().CreatePayment("", NewPayment("INV-RESTORE"));
            Assert.Empty(restored.Errors);
            Assert.StartsWith("APY:" + MerchantId + ":", payment.Id);
        }

        [Fact]
        public void Account_setup_on_a_connected_client_disconnects_after_confirmation()
        {
            var (host, client) = Restored();
            var shown = new List<string>();
            OnUiThread(() =>
            {
                // Answer handles every form shown inside the using block. The setup form records
                // which of four named panels are visible and then presses Disconnect; any other
                // form, the confirmation, is answered with its Yes button.
                using (Answer(form =>
                {
                    if (form is Sage.SF.Payment.UI.PaymentInProviders.AsiaPay.AsiaPaySetupForm)
                    {
                        // Controls.Find searches children recursively, and [0] assumes every name
                        // exists on the form.
                        shown.Add(string.Join(",", new[] { "FlowLayoutPanel1", "TableLayoutPanel2", "TableLayoutPanel3", "CredentialNotice" }.Where(n => form.Controls.Find(n, true)[0].Visible)));
                        Click(form, "DisconnectButton");
                    }
                    else form.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "Yes").PerformClick();
                }))
                    client.AccountSetup(client.GetCompanies().GetElement(0).Id);
            });
            // A connected client's setup form appears once and shows only FlowLayoutPanel1.
            Assert.Equal(new[] { "FlowLayoutPanel1" }, shown);
            // After the confirmation, the store reads null for the merchant id and password, and
            // the client lists no accounts.
            Assert.Null(host.Store["APY:MerchantId"]);
            Assert.Null(host.Store["APY:Password"]);
            Assert.Equal(0, client.GetCompanyAccounts("").Count);
        }

        [Fact]
        public void Companies_and_payment_accounts_are_listed()
        {
            var (_, client) = Restored();
            var companies = client.GetCompanies();
            Assert.Equal("Harbour Trading Ltd", companies.GetElement(0).Name);
            var account = client.GetCompanyAccounts(companies.GetElement(0).Id).GetElement(0);
            // The account id is the merchant id, a hyphen and the currency.
            Assert.Equal(new[] { MerchantId + "-HKD", "HKD", "AsiaPay", "ACTIVE" }, new[] { account.Id, account.Currency, account.ServiceName, account.Status });
        }

        [Fact]
        public void A_payment_link_is_created_on_the_thread_that_showed_the_setup_dialog()
        {
            ICOMPaymentTransactionInfo payment = null;
            // Onboard returns the client, and the payment is created in the same callback, on the
            // thread that showed the setup dialog.
            OnUiThread(() => payment = new AsiaPayHost(_standIn).Onboard().CreatePayment("", NewPayment("INV-0001")));
            // The payment returned by CreatePayment reports "Pending", while GetPayment below
            // reports "PENDING".
            Assert.Equal(new object[] { "INV-0001", 12345, "Pending", 2030, 6, 30 },
                new object[] { payment.RemitReference, payment.InstructedAmount, payment.Status, payment.DueDateYear, payment.DueDateMonth, payment.DueDateDay });
            // The pay-now link must point at the StandIn server.
            Assert.StartsWith(_standIn.BaseUrl, payment.PayNowUrl);
        }

        [Fact]
        public void An_unpaid_payment_reads_pending_with_no_submissions_and_its_pay_now_url()
        {
            var (_, client) = Restored();
            var created = client.CreatePayment("", NewPayment("INV-READ"));
            var payment = client.GetPayment("", created.Id);
            Assert.Equal(new object[] { created.Id, "INV-READ", 12345, "PENDING" }, new object[] { payment.Id, payment.RemitReference, payment.InstructedAmount, payment.Status });
            // No transaction has been recorded yet, so there are no submissions.
            Assert.Equal(0, client.GetPaymentSubmissions("", created.Id).Count);
            Assert.Equal(created.PayNowUrl, client.GetPayNowUrl("", created.Id));
        }

        [Fact]
        public void A_paid_payment_reads_paid_with_its_submission()
        {
            var (_, client) = Restored();
            var created = client.CreatePayment("", NewPayment("INV-PAID"));
            // Adds an Accepted transaction of 123.45 for this reference at the gateway.
            Record(_standIn, "INV-PAID", "Accepted", "123.45");
            // The culture is saved here and restored in finally, so a failed assertion does not
            // leave de-DE on this thread for later tests.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a decimal comma: the gateway's amounts still read with their point
            try
            {
                Assert.Equal("PAID", client.GetPayment("", created.Id).Status);
                var submission = client.GetPaymentSubmissions("", created.Id).GetElement(0);
                // An Accepted record reads as a SUCCEEDED submission in HKD paid by VISA.
                Assert.Equal(new object[] { created.Id, "SUCCEEDED", 12345, "HKD", "VISA" },
                    new object[] { submission.PaymentId, submission.Status, submission.InstructedAmount, submission.InstructedAmountCurrency, submission.PaymentMethod });
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void An_unpaid_payment_is_cancelled_at_the_gateway()
        {
            var (_, client) = Restored();
            var created = client.CreatePayment("", NewPayment("INV-CANCEL"));
            // Deleting an unpaid payment returns it with status CANCELLED.
            Assert.Equal("CANCELLED", client.DeletePayment("", created.Id).Status);
            using (var http = new HttpClient())
            {
                // Queries the gateway directly with the merchant's credentials, so the test checks
                // the gateway's own status for the order rather than the client's view of it.
                var query = http.PostAsync(_standIn.BaseUrl + "b2c2/eng/merchant/api/DirectPaymentLinkApi.jsp", new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["merchantId"] = MerchantId, ["merchantApiId"] = ApiId, ["password"] = Password, ["actionType"] = "Query", ["orderRef"] = "INV-CANCEL" })).Result;
                Assert.Contains("<status>D</status>", query.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// Each case records two transactions in order and expects one overall status. An adjusted
        /// acceptance followed by a partial refund gives PARTIALLY_REFUNDED; a full refund gives
        /// REFUNDED; a void followed by a rejection still gives REFUNDED; a refund request followed
        /// by a rejection stays PAID.
        /// </summary>
        [Theory]
        [InlineData("INV-ADJ", "Accepted_Adj:123.45", "PartialRefunded:-23.45", "PARTIALLY_REFUNDED")]
        [InlineData("INV-REF", "Refunded:123.45", "Refunded:-123.45", "REFUNDED")]
        [InlineData("INV-VOID", "Voided:123.45", "Rejected:123.45", "REFUNDED")]
        [InlineData("INV-REQ", "RequestRefund:123.45", "Rejected:123.45", "PAID")]
        public void Transaction_records_collapse_to_one_payment_status(string reference, string first, string second, string status)
        {
            var (_, client) = Restored();
            var created = client.CreatePayment("", NewPayment(reference));
            // Each "Type:amount" string is split on ":" into the record type and the amount.
            foreach (var record in new[] { first, second }.Select(r => r.Split(':')))
                Record(_standIn, reference, record[0], record[1]);
            Assert.Equal(status, client.GetPayment("", created.Id).Status);
            // The submission's instructed amount stays 12345 whatever amounts were recorded.
            Assert.Equal(12345, client.GetPaymentSubmissions("", created.Id).GetElement(0).InstructedAmount);
        }

        [Fact]
        public void A_duplicate_order_reference_is_renamed_with_a_running_number()
        {
            var (_, client) = Restored();
            // Select is lazy, so the three payments are created only when Assert.Equal enumerates
            // it; enumerating it again would create more. The second and third uses of the
            // reference get -1 and -2.
            var references = Enumerable.Range(0, 3).Select(_ => client.CreatePayment("", NewPayment("INV-DUP")).RemitReference);
            Assert.Equal(new[] { "INV-DUP", "INV-DUP-1", "INV-DUP-2" }, references);
        }

        [Fact]
        public void Failures_reach_the_host_with_their_own_codes_and_the_calls_are_logged()
        {
            var (host, client) = Restored();
            var paid = client.CreatePayment("", NewPayment("INV-ERR"));
            Record(_standIn, "INV-ERR", "Accepted", "123.45");

            Assert.Null(client.GetPayment("", "APY:99999999:1"));
            Assert.Null(client.DeletePayment("", paid.Id));
            Assert.Null(client.GetPayment("", "APY:" + MerchantId + ":424242"));
            // Each failing call returns null and appends "code message" to Errors in call order:
            // -1 for an unknown merchant, -3 for cancelling a paid payment, -1000 for an unknown
            // payment number under the right merchant.
            Assert.Equal(new[] { "-1 Record not found", "-3 Payment is not cancellable", "-1000 Record Not Found" }, host.Errors);
            // Each HTTP call is logged with the client's prefix followed by the full URL.
            Assert.Contains(host.Logs, l => l.StartsWith("[AsiaPayClient] HTTP POST: " + _standIn.BaseUrl));
        }

        [Fact]
        public void The_file_logger_keeps_errors_and_warnings_only()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            var logger = new FileLogger { LogFile = path };
            logger.Debug("d");
            logger.Info("i");
            logger.Warning("w");
            logger.Error("e");
            // A line such as "[prefix][WARNING] w" is cut just after the first "]" of "][" and so
            // reads "[WARNING] w". Debug and Info lines are absent.
            Assert.Equal(new[] { "[WARNING] w", "[ERROR] e" }, File.ReadAllLines(path).Select(l => l.Substring(l.IndexOf("][") + 1)));
            File.Delete(path);
        }
    }
}
