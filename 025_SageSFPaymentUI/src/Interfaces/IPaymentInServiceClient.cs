using Sage.SF.Core.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Sage.SF.Payment.UI.Interfaces
{
  /// <summary>
  /// Obtained from a provider, either restored from persistent storage or created by onboarding;
  /// every operation except company listing is scoped by a company ID.
  /// </summary>
  public interface IPaymentInServiceClient
  {
    /// <summary>
    /// Returns the associated organization, if created or found via an authenticated session.
    /// </summary>
    IOrganizationInfo Organization { get; }

    /// <summary>
    /// Perform the account setup tasks which may involve launching one or more browser windows for the user interactions.
    /// The "caller's" code may be blocked here until the setup is "completed" or "aborted" at some stage.
    /// This would give the Service Provider the opportunity to perform the necessary tasks to validate the accounts and perform the various linking activities.
    /// </summary>
    /// <param name="companyId">The company ID. Pass this value as a security flag to ensure the user's identity has been validated and they are authorised for this company. Optional.</param>
    /// <param name="windowHandle">The handle of the calling window. This is required to be passed as the owner to any browser authentication UI windows that need to be created.</param>
    /// <param name="uiDispatcher">The UI Dispatcher (optional). If provided and <paramref name="windowHandle"/> is invalid, the UI dialog will use this dispatcher. If both <paramref name="windowHandle"/> and <paramref name="uiDispatcher"/> are null, an exception may occur.</param>
    void AccountSetup(string companyId, nint windowHandle, Dispatcher uiDispatcher = null);

    /// <summary>
    /// Perform the account setup tasks which may involve launching one or more browser windows for the user interactions.
    /// The "caller's" code may await on this method until the setup is "completed" or "aborted" at some stage.
    /// This would give the Service Provider the opportunity to perform the necessary tasks to validate the accounts and perform the various linking activities.
    /// </summary>
    /// <param name="companyId">The company ID. Pass this value as a security flag to ensure the user's identity has been validated and they are authorised for this company. Optional.</param>
    /// <param name="windowHandle">The calling window handle. This is required to be passed as the owner to any browser authentication UI windows that need to be created.</param>
    /// <param name="uiDispatcher">The UI Dispatcher (optional). If provided and <paramref name="windowHandle"/> is invalid, the UI dialog will use this dispatcher. If both <paramref name="windowHandle"/> and <paramref name="uiDispatcher"/> are null, an exception may occur.</param>
    Task AccountSetupAsync(string companyId, nint windowHandle, Dispatcher uiDispatcher = null);

    /// <summary>
    /// Retrieves the list of companies that the service provider found.
    /// Typically this step is omitted if the account setup populated it for you.
    /// </summary>
    ICompanyInfo[] GetCompanies();

    /// <summary>
    /// Retrieves the list of companies that the service provider found.
    /// Typically this step is omitted if the account setup populated it for you.
    /// </summary>
    Task<ICompanyInfo[]> GetCompaniesAsync();

    /// <summary>
    /// Get the list of payment accounts with this payment service provider for the given company.
    /// </summary>
    /// <param name="companyId">The company ID</param>
    IPaymentAccountInfo[] GetCompanyAccounts(string companyId);

    /// <summary>
    /// Get the list of payment accounts with this payment service provider for the given company.
    /// </summary>
    /// <param name="companyId">The company ID</param>
    Task<IPaymentAccountInfo[]> GetCompanyAccountsAsync(string companyId);

    /// <summary>
    /// Attempts to create payment within the service provider and it returns the details of the transaction.
    /// </summary>
    IPaymentTransactionInfo CreatePayment(string companyId, IPaymentTransactionInfo paymentTransaction);

    /// <summary>
    /// Attempts to create payment within the service provider and it returns the details of the transaction.
    /// </summary>
    Task<IPaymentTransactionInfo> CreatePaymentAsync(string companyId, IPaymentTransactionInfo paymentTransaction);

    /// <summary>
    /// Attempts to delete/cancel a payment within the service provider and it returns the details of the transaction if possible.
    /// </summary>
    IPaymentTransactionInfo DeletePayment(string companyId, string paymentId);

    /// <summary>
    /// Attempts to delete/cancel a payment within the service provider and it returns the details of the transaction if possible.
    /// </summary>
    Task<IPaymentTransactionInfo> DeletePaymentAsync(string companyId, string paymentId);

    /// <summary>
    /// Gets the details of the payment transaction.
    /// </summary>
    IPaymentTransactionInfo GetPayment(string companyId, string paymentId);

    /// <summary>
    /// Gets the details of the payment transaction.
    /// </summary>
    Task<IPaymentTransactionInfo> GetPaymentAsync(string companyId, string paymentId);

    /// <summary>
    /// Gets the list of submission details of the payment transaction.
    /// </summary>
    Task<IPaymentSubmissionInfo[]> GetPaymentSubmissionsAsync(string companyId, string paymentId);

    /// <summary>
    /// Gets the list of submission details of the payment transaction.
    /// </summary>
    IPaymentSubmissionInfo[] GetPaymentSubmissions(string companyId, string paymentId);

    /// <summary>
    /// Attempts to get the Pay Now URL of a payment within the service provider.
    /// </summary>
    string GetPayNowUrl(string companyId, string paymentId);

    /// <summary>
    /// Attempts to get the Pay Now URL of a payment within the service provider.
    /// </summary>
    Task<string> GetPayNowUrlAsync(string companyId, string paymentId);
  }
}
