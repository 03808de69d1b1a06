using Sage.SF.Payment.UI.COM.Models;
using System;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    /// <summary>
    /// COM-visible PaymentIn service provider factory interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("FB94ACFB-E8B2-4D37-97A9-4A92BA40098D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentInProviderFactory
    {
        /// <summary>
        /// Get a list of privoder information records.
        /// </summary>
        [DispId(0x11000100)]
        ICOMProviderInfoList GetProviderInfoList();

        /// <summary>
        /// Get a PaymentIn service provider instance.
        /// <remarks>
        /// If the value of 'providerId' is an empty string,
        /// then the first available provider will be returned.
        /// </remarks>
        /// </summary>
        /// <param name="providerId">Provider identifier.</param>
        /// <param name="productInfo">Product information.</param>
        /// <param name="logger">Logger.</param>
        [DispId(0x11000101)]
        ICOMPaymentInServiceProvider GetProvider(string providerId, ICOMProductInfo productInfo, ICOMLogger logger);

        /// <summary>
        /// Force PaymentIn to use Transport Layer Security protocol version 1.2. Defined
        /// values in order from least to most secure are Ssl3, Tls, Tls11, and Tls12.
        /// This method must be called once before invoking any of the other PaymentIn methods.
        /// </summary>
        /// <param name="enableExclusively">
        /// False - You may use Tls12 instead of the current protocol. Other secure protocols may be used.
        /// True - Tls12 blocks less secure protocols and so other methods in the library WILL FAIL.
        /// </param>
        [DispId(0x11000102)]
        void UseSecurityProtocolTls12(bool enableExclusively);
    }

    /// <summary>
    /// Data associated with persistent storage events.
    /// </summary>
    [ComVisible(true)]
    [Guid("4B9DDA2D-6870-4896-96E1-A3CC52119EFF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPersistentStoreData
    {
        /// <summary>
        /// Unique key corresponding to the persistent storage request.
        /// </summary>
        [DispId(0x7F201000)]
        string Key { get; set; }

        /// <summary>
        /// The value corresponding to the key passed from PaymentIn for a write operation.
        /// </summary>
        [DispId(0x7F201001)]
        string Value { get; set; }
    }

    /// <summary>
    /// COM-visible delegate for handlers of <see cref="ICOMPersistentStoreEvents"/> interface events.
    /// </summary>
    /// <param name="data">Instance of <see cref="ICOMPersistentStoreData"/>.</param>
    public delegate void PersistentStoreAccessDelegate(ICOMPersistentStoreData data);

    /// <summary>
    /// COM-visible persistent storage events interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("9F578C31-E776-4F65-9209-DAF7883F8FC3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMPersistentStoreEvents
    {
        /// <summary>
        /// Triggered when PaymentIn page has requested data from local persistent storage.
        /// It is necessary to set the value of <see cref="ICOMPersistentStoreData.Value"/> for the caller to
        /// successfully receive the value of the requested key.
        /// </summary>
        /// <param name="data">Instance of <see cref="ICOMPersistentStoreData"/>.</param>
        [DispId(0x7E000100)]
        void PersistentStoreRead(ICOMPersistentStoreData data);

        /// <summary>
        /// Triggered when PaymentIn page has written data to local persistent storage.
        /// </summary>
        /// <param name="data">Instance of <see cref="ICOMPersistentStoreData"/>.</param>
        [DispId(0x7E000101)]
        void PersistentStoreWrite(ICOMPersistentStoreData data);
    }

    /// <summary>
    /// COM-visible PaymentIn service client interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("80030D4A-1706-4547-AEAA-86D1A9F49D3B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentInServiceClient
    {
        /// <summary>
        /// Organization ID for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000100)]
        string OrganizationId { get; }

        /// <summary>
        /// Organization name for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000101)]
        string OrganizationName { get; }

        /// <summary>
        /// Organization CRM ID for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000102)]
        string OrganizationCrmId { get; }

        /// <summary>
        /// Organization admin user email for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000103)]
        string OrganizationAdminEmail { get; }

        /// <summary>
        /// Organization primary country for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000104)]
        string OrganizationPrimaryCountry { get; }

        /// <summary>
        /// Organization default language for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000105)]
        string OrganizationDefaultLanguage { get; }

        /// <summary>
        /// External ID for which this client instance has been authenticated.
        /// </summary>
        [DispId(0x13000106)]
        string OrganizationExternalId { get; }

        /// <summary>
        /// Account setup UI will be presented to the user in the default web browser. This method
        /// will not return until the user has completed or aborted the single-sign on process.
        /// </summary>
        /// <param name="companyId">Company ID to target. Linked payment accounts will be viewed in that company context.</param>
        [DispId(0x13000200)]
        void AccountSetup(string companyId);

        /// <summary>
        /// Get a list of companies that have been created by the onboarded organization.
        /// </summary>
        [DispId(0x13000300)]
        ICOMCompanyInfoList GetCompanies();

        /// <summary>
        /// Get a list of payment accounts that have been assigned to a company.
        /// </summary>
        [DispId(0x13000400)]
        ICOMPaymentAccountInfoList GetCompanyAccounts(string companyId);

        /// <summary>
        /// Create a new payment transaction.
        /// </summary>
        /// <param name="companyId">Company ID to create payment in.</param>
        /// <param name="paymentTransaction">Instance of <see cref="ICOMPaymentTransactionInfo"/>.</param>
        [DispId(0x13000500)]
        ICOMPaymentTransactionInfo CreatePayment(string companyId, ICOMPaymentTransactionInfo paymentTransaction);

        /// <summary>
        /// Delete a payment transaction.
        /// </summary>
        /// <param name="companyId">Company ID to delete payment in.</param>
        /// <param name="paymentId">ID of the payment to delete.</param>
        [DispId(0x13000501)]
        ICOMPaymentTransactionInfo DeletePayment(string companyId, string paymentId);

        /// <summary>
        /// Get information about a specific payment.
        /// </summary>
        /// <param name="companyId">Company ID to get payment from.</param>
        /// <param name="paymentId">ID of the payment to query.</param>
        [DispId(0x13000502)]
        ICOMPaymentTransactionInfo GetPayment(string companyId, string paymentId);

        /// <summary>
        /// Get information about the submission status for a payment transaction.
        /// </summary>
        /// <param name="companyId">Company ID to query.</param>
        /// <param name="paymentId">ID of the payment to query.</param>
        [DispId(0x13000503)]
        ICOMPaymentSubmissionInfoList GetPaymentSubmissions(string companyId, string paymentId);

        /// <summary>
        /// Generates or retrieves an existing PayNow URL for a payment transaction.
        /// </summary>
        /// <param name="companyId">Company ID to query payment from.</param>
        /// <param name="paymentId">ID of the payment to produce URI for.</param>
        /// <returns>A plaintext payment URI that may be redirected to, or displayed as an image in a user interface.</returns>
        [DispId(0x13000504)]
        string GetPayNowUrl(string companyId, string paymentId);
    }

    /// <summary>
    /// COM-visible PaymentIn service provider interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("CF92B82C-12C6-49F1-B680-39FE6C3CE99C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentInServiceProvider
    {
        /// <summary>
        /// Get client to communicate with PaymentIn service.
        /// </summary>
        [DispId(0x12000100)]
        ICOMPaymentInServiceClient GetClient();

        /// <summary>
        /// Perform onboarding to produce a client for use with PaymentIn service.
        /// </summary>
        /// <param name="company">Company to create a payment account for on onboarding.</param>
        /// <param name="primaryCountry">Default country for PaymentIn service debit mandates.</param>
        /// <param name="defaultLanguage">Default language for PaymentIn service to display with.</param>
        [DispId(0x12000101)]
        ICOMPaymentInServiceClient OnboardClient(ICOMCompanyInfo company, string primaryCountry, string defaultLanguage);
    }
}

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Container to provide information about a company.
    /// </summary>
    [ComVisible(true)]
    [Guid("229EF4C3-9BA1-41B7-BB9B-7E8C23EF81E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMCompanyInfo
    {
        /// <summary>
        /// Company identifier.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000200)]
        string Id { get; }

        /// <summary>
        /// Company name.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000201)]
        string Name { get; set; }

        /// <summary>
        /// Company tax identification number.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000202)]
        string TaxNumber { get; set; }

        /// <summary>
        /// Company standard industry classification.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000203)]
        string StdIndustryCode { get; set; }

        /// <summary>
        /// Email address associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000204)]
        string ContactEmail { get; set; }

        /// <summary>
        /// Telephone number associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000205)]
        string ContactTel { get; set; }

        /// <summary>
        /// External ID of the company as provided by the parent application.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000206)]
        string ExternalId { get; set; }

        /// <summary>
        /// Address, Line 1 associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000207)]
        string AddressLine1 { get; set; }

        /// <summary>
        /// Address, Line 2 associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000208)]
        string AddressLine2 { get; set; }

        /// <summary>
        /// Address, Line 3 associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000209)]
        string AddressLine3 { get; set; }

        /// <summary>
        /// Address, Line 4 associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F00020A)]
        string AddressLine4 { get; set; }

        /// <summary>
        /// Address, City associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F00020B)]
        string AddressCity { get; set; }

        /// <summary>
        /// Address, State associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F00020C)]
        string AddressState { get; set; }

        /// <summary>
        /// Address, Post Code associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F00020D)]
        string AddressPostcode { get; set; }

        /// <summary>
        /// Address, Country associated with the company.
        /// <para>This field must be populated by the parent application on company creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F00020E)]
        string AddressCountry { get; set; }
    }

    /// <summary>
    /// List of <see cref="ICOMCompanyInfo"/>.
    /// </summary>
    [ComVisible(true)]
    [Guid("35B2D220-89D6-4B2E-B42E-42C2D46D1F49")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMCompanyInfoList
    {
        /// <summary>
        /// Number of elements in the list.
        /// </summary>
        [DispId(0x7F000030)]
        int Count { get; }

        /// <summary>
        /// Get the element at the given position.
        /// </summary>
        /// <param name="index">Zero-based element index.</param>
        [DispId(0x7F000031)]
        ICOMCompanyInfo GetElement(int index);
    }

    /// <summary>
    /// Container to provide information about a payment account.
    /// </summary>
    [ComVisible(true)]
    [Guid("04E7CB7A-2AEB-49B8-9D64-B00581CC3AD5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentAccountInfo
    {
        /// <summary>
        /// Payment account identifier.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000300)]
        string Id { get; }

        /// <summary>
        /// Payment account service identifier.
        /// <para>This field must be provided by the parent application on account creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000301)]
        string ServiceId { get; set; }

        /// <summary>
        /// Payment account service name.
        /// <para>This field must be provided by the parent application on account creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000302)]
        string ServiceName { get; set; }

        /// <summary>
        /// Payment account username.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000303)]
        string AccountUserName { get; set; }

        /// <summary>
        /// Payment account currency.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000304)]
        string Currency { get; set; }

        /// <summary>
        /// Payment account nickname as used by the parent application.
        /// <para>This field must be provided by the parent application on account creation, or client onboarding.</para>
        /// </summary>
        [DispId(0x7F000305)]
        string Nickname { get; set; }

        /// <summary>
        /// Current payment account status.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000306)]
        string Status { get; set; }

        /// <summary>
        /// Payment account activation URI for a payment account service.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000307)]
        string ActivationLink { get; set; }

        /// <summary>
        /// Payment account unique authorisation code as provided by the account service.
        /// <para>This field is populated and updated by the client.</para>
        /// </summary>
        [DispId(0x7F000308)]
        string AuthorisationCode { get; set; }
    }

    /// <summary>
    /// List of <see cref="ICOMPaymentAccountInfo"/>.
    /// </summary>
    [ComVisible(true)]
    [Guid("8C7AC59F-AE35-45CB-ACB9-4730DA0EAACC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentAccountInfoList
    {
        /// <summary>
        /// Number of elements in the list.
        /// </summary>
        [DispId(0x7F000040)]
        int Count { get; }

        /// <summary>
        /// Get the element at the given position.
        /// </summary>
        /// <param name="index">Zero-based element index.</param>
        [DispId(0x7F000041)]
        ICOMPaymentAccountInfo GetElement(int index);
    }
}
