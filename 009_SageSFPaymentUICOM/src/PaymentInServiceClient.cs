/*
 * Wraps an IPaymentInServiceClient for COM: each operation runs inside the exception sentinel
 * shared with the provider that created it, and results are converted into COM model objects or
 * lists. When the sentinel reports a failure through the provider's ExceptionCaught event,
 * operations that return a value give null instead of throwing; with no handler attached the
 * exception propagates. The Organization properties are read directly, outside the sentinel.
 */
using Sage.SF.Payment.UI.COM.Internal;
using Sage.SF.Payment.UI.COM.Models;
using Sage.SF.Payment.UI.Interfaces;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace Sage.SF.Payment.UI.COM
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0EDFDBB5-2AFD-40A6-AEAE-744DEAE9F016")]
    [ProgId("Sage.SF.Payment.UI.COM.PaymentInServiceClient")]
    public class PaymentInServiceClient : ICOMPaymentInServiceClient
    {
        private readonly IPaymentInServiceClient _client;
        private readonly IExceptionSentinel _exceptionSentinel;

        public string OrganizationId => _client.Organization.Id;
        public string OrganizationName => _client.Organization.Name;
        public string OrganizationCrmId => _client.Organization.CrmId;
        public string OrganizationAdminEmail => _client.Organization.AdminEmail;
        public string OrganizationPrimaryCountry => _client.Organization.PrimaryCountry;
        public string OrganizationDefaultLanguage => _client.Organization.DefaultLanguage;
        public string OrganizationExternalId => _client.Organization.ExternalId;

        public PaymentInServiceClient() { }

        /// <summary>
        /// Used by the provider after a successful GetClient or OnboardClient; the sentinel is the
        /// provider's, so failures surface on that provider's ExceptionCaught event.
        /// </summary>
        internal PaymentInServiceClient(IPaymentInServiceClient client, IExceptionSentinel exceptionSentinel)
        {
            _client = client;
            _exceptionSentinel = exceptionSentinel;
        }

        public void AccountSetup(string companyId)
        {
            // The dispatcher of the calling thread and the process main window handle are taken at
            // call time and passed on with the company id.
            _exceptionSentinel.Guard(() => {
                var dispatcher = Dispatcher.CurrentDispatcher;
                var mainWindow = Process.GetCurrentProcess().MainWindowHandle;
                _client.AccountSetup(companyId, mainWindow, dispatcher);
            });
        }
        public ICOMCompanyInfoList GetCompanies()
        {
            // Each returned record is wrapped in a CompanyInfo before being collected into the COM
            // list.
            return _exceptionSentinel.Guard(() => {
                return new CompanyInfoList(
                    _client.GetCompanies().Select(d => new CompanyInfo(d))
                );
            });
        }
        public ICOMPaymentAccountInfoList GetCompanyAccounts(string companyId)
        {
            return _exceptionSentinel.Guard(() => {
                return new PaymentAccountInfoList(
                    _client.GetCompanyAccounts(companyId).Select(d => new PaymentAccountInfo(d))
                );
            });
        }
        public ICOMPaymentTransactionInfo CreatePayment(string companyId, ICOMPaymentTransactionInfo paymentTransaction)
        {
            return _exceptionSentinel.Guard(() => {
                // The argument must be the PaymentTransactionInfo class itself; any other
                // ICOMPaymentTransactionInfo implementation fails the cast, which the guard then
                // handles like any other exception. The result is wrapped in a new object rather
                // than returned as the passed one.
                return new PaymentTransactionInfo(_client.CreatePayment(companyId, ((PaymentTransactionInfo)paymentTransaction).CreateInfo()));
            });
        }
        public ICOMPaymentTransactionInfo DeletePayment(string companyId, string paymentId)
        {
            return _exceptionSentinel.Guard(() => {
                return new PaymentTransactionInfo(_client.DeletePayment(companyId, paymentId));
            });
        }
        public ICOMPaymentTransactionInfo GetPayment(string companyId, string paymentId)
        {
            return _exceptionSentinel.Guard(() => {
                return new PaymentTransactionInfo(_client.GetPayment(companyId, paymentId));
            });
        }
        public ICOMPaymentSubmissionInfoList GetPaymentSubmissions(string companyId, string paymentId)
        {
            return _exceptionSentinel.Guard(() => {
                return new PaymentSubmissionInfoList(
                    _client.GetPaymentSubmissions(companyId, paymentId).Select(d => new PaymentSubmissionInfo(d))
                );
            });
        }
        public string GetPayNowUrl(string companyId, string paymentId)
        {
            // Returns the URL string as given by the wrapped client, or null when a failure is
            // reported through the event.
            return _exceptionSentinel.Guard(() => _client.GetPayNowUrl(companyId, paymentId));
        }
    }
}
