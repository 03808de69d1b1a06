/*
 * Connects the application to the AsiaPay payment gateway. AsiaPayProvider builds or onboards an
 * AsiaPayClient from values kept in an IPersistentStore, and the client creates, queries and
 * cancels payment links by posting HTTP forms and reading the XML replies. Merchant credentials
 * enter through a setup dialog and are stored with the app id and password encrypted under a key
 * derived from the merchant id, currency and company id; they are reloaded each time a client is
 * constructed. Payment ids handed out take the form "APY:{merchantId}:{dplId}" and are split back
 * before each gateway call. Order-history records are reduced to a single payment status by flag
 * combinations before being reported.
 */
namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay {
    using Interfaces;
    using Sage.SF.Core.Attributes;
    using Sage.SF.Core.Interfaces;
    using Sage.SF.Payment.UI.PaymentInProviders.AsiaPay.Models;
    using Sage.SF.Payment.UI.Enums;
    using Sage.SF.Payment.UI.Exceptions;
    using Sage.SF.Payment.UI.Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
	using System.Linq;
	using System.Net.Http;
    using System.Runtime.Serialization;
	using System.Security.Cryptography;
	using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using System.Xml.Linq;
	using System.Globalization;
	using Sage.SF.Core.Extensions;

	/// <summary> Payment In Provider of Asia Pay. </summary>
    [ServiceProviderMetaInfo(Id="AsiaPay", Nickname="AsiaPay")]
    public class AsiaPayProvider : IPaymentInServiceProvider
    {
        /// <summary>
        /// Keys under which merchant settings are kept in the persistent store; the app id and
        /// password entries hold encrypted text, while merchant id and currency are stored as plain
        /// values.
        /// </summary>
        private const string PERSIST_MERCHANT_ID = "APY:MerchantId";
        private const string PERSIST_MERCHANT_API_ID = "APY:MerchantAppId";
        private const string PERSIST_PASSWORD = "APY:Password";
        private const string PERSIST_CURRENCY = "APY:Currency";
        /// <summary>
        /// Holds the JSON of PersistOrganizationInfo, written by OnboardClient and read back by
        /// GetClient.
        /// </summary>
        private const string PERSIST_ORG_INFO = "APY:OrgInfo";

        /// <summary>
        /// Reported as ServicerId and ServiceId on the accounts and submissions this client
        /// returns.
        /// </summary>
        public const string SERVICE_ID = "ce3d01fa-c31d-411a-87a0-3c4c5fe79baa";
        public const string SERVICE_NAME = "AsiaPay";

        private readonly IProductInfo _productInfo;
        private readonly ILogger _logger;

        /// <summary>
        /// Both dependencies are handed to every client this provider creates.
        /// </summary>
        public AsiaPayProvider(IProductInfo productInfo,
           ILogger logger)
        {
            _productInfo = productInfo;
            _logger = logger;
        }

        /// <summary>
        /// Rebuilds a client from the stored organization JSON, using only its first company.
        /// Returns null when nothing was onboarded, or when the stored record has no id or no
        /// companies. The stored company id must be the one used at onboarding, because the client
        /// derives its credential decryption key from it.
        /// </summary>
        public IPaymentInServiceClient GetClient(IPersistentStore persistentStore)
        {
            var organizationJson = persistentStore.ReadValue(PERSIST_ORG_INFO);
            if (organizationJson.NotNullNorEmpty())
            {
                var organizationInfo = organizationJson.JsonDeserialize<PersistOrganizationInfo>();
                if (organizationInfo.Id.NotNullNorEmpty() && organizationInfo.Companies.Count > 0)
                {
                    var companyInfo = organizationInfo.Companies[0];
                    return new AsiaPayClient(_productInfo, persistentStore, companyInfo.Id, companyInfo.Name, _logger);
                }
            }

            return null;
        }

        /// <summary>
        /// Runs GetClient on the calling thread and wraps its result in an already completed task.
        /// </summary>
        public Task<IPaymentInServiceClient> GetClientAsync(IPersistentStore persistentStore)
        {
            return Task.FromResult(GetClient(persistentStore));
        }

        /// <summary>
        /// Creates a client under a new random company id and lets the user enter credentials
        /// through AccountSetup. It then stores an organization record naming that same company id,
        /// so that GetClient can rebuild an equivalent client later.
        /// </summary>
        public IPaymentInServiceClient OnboardClient(IPersistentStore persistentStore,
            ICompanyInfo companyInfo,
            string primaryCountry,
            string defaultLanguage,
            IntPtr windowHandle,
            Dispatcher uiDispatcher = null)
        {
            // companyInfo supplies only the name; the id is a fresh GUID, and that GUID becomes
            // part of the credential encryption key.
            var persistCompanyInfo = new PersistCompanyInfo() { Id = Guid.NewGuid().ToString(), Name = companyInfo.Name };
            var client = new AsiaPayClient(_productInfo, persistentStore, persistCompanyInfo.Id, persistCompanyInfo.Name, _logger);

            // GetCompanies on this client returns the single company built from the ids above, so
            // companies[0] carries the GUID just generated.
            var companies = client.GetCompanies();
            if (companies.Length == 0)
            {
                return null;
            }

            // Blocks on the modal setup dialog; credentials are persisted inside it only when the
            // user confirms with complete values.
            client.AccountSetup(companies[0].Id, windowHandle, uiDispatcher);

            // The record is written whatever the dialog outcome. A client rebuilt later with no
            // stored credentials returns an empty account list from GetCompanyAccounts.
            var organizationInfo = new PersistOrganizationInfo()
            {
                Id = Guid.NewGuid().ToString(),
                Companies = new List<PersistCompanyInfo> { new PersistCompanyInfo() { Id = companies[0].Id, Name = companies[0].Name } }
            };

            persistentStore.WriteValue(PERSIST_ORG_INFO, organizationInfo.ToJsonString());

            return client;
        }

        public Task<IPaymentInServiceClient> OnboardClientAsync(
            IPersistentStore persistentStore, 
            ICompanyInfo companyInfo, 
            string primaryCountry,
            string defaultLanguage,
            IntPtr windowHandle, 
            Dispatcher uiDispatcher = null)
        {
            // Runs OnboardClient, including its modal dialog, on the calling thread before
            // returning a completed task.
            return Task.FromResult(OnboardClient(persistentStore, companyInfo, primaryCountry, defaultLanguage, windowHandle, uiDispatcher));
        }

        /// <summary>
        /// Shape of the JSON kept under the org-info key; DataMember marks each property that is
        /// serialized.
        /// </summary>
        [DataContract]
        private class PersistOrganizationInfo
        {
            [DataMember]
            public string Id { get; set; }

            [DataMember]
            public List<PersistCompanyInfo> Companies { get; set; }
        }

        [DataContract]
        private class PersistCompanyInfo
        {
            [DataMember]
            public string Id { get; set; }

            [DataMember]
            public string Name { get; set; }
        }

		/// <summary>
		/// Per-company gateway client. Construction loads merchant id, app id, password and
		/// currency from the store, decrypting the two secret values, and every gateway request
		/// attaches these fields. The values in effect are therefore those read at construction or
		/// after the last AccountSetup. The synchronous members block on their async counterparts.
		/// </summary>
		public class AsiaPayClient : IPaymentInServiceClient
        {
            private readonly IProductInfo _productInfo;
            private readonly IPersistentStore _persistentStore;
			private readonly ContextLogger _contextLogger;

            private string _merchantId;
            private string _merchantAppId;
            private string _password;
            private string _currency;

            /// <summary>
            /// _company.Id is mixed into the encryption key by Encrypt and Decrypt, so it must stay
            /// the same between writing and reading credentials.
            /// </summary>
            private CompanyInfo _company;

			/// <summary>
			/// Set by every RetrievePaymentAsync call to the object that call returns;
			/// DeletePaymentAsync reads it after RetrievePaymentByIdAsync.
			/// </summary>
			private DirectPaymentInfo paymentInfo;

			/// <summary>
			/// Fixed culture for formatting and parsing amounts and dates, so the decimal separator
			/// and date layout do not follow the machine's regional settings.
			/// </summary>
			private readonly CultureInfo _enUS = CultureInfo.CreateSpecificCulture("en-US");
			/// <summary>
			/// One HttpClient per client instance, reused for every post to the DPL API and the
			/// order API.
			/// </summary>
			public HttpClient _client = new HttpClient();
			/// <summary>
			/// Not implemented by this client; any read throws NotSupportedException.
			/// </summary>
			public IOrganizationInfo Organization
			{
				get { throw new NotSupportedException(); }
			}
			/// <summary>
			/// The app id and password reads decrypt with the merchant id and currency currently
			/// stored, so all four values must come from the same AccountSetup for decryption to
			/// succeed.
			/// </summary>
			public AsiaPayClient(IProductInfo productInfo, IPersistentStore persistentStore, string companyId, string companyName, ILogger logger)
            {
                _productInfo = productInfo;
                _persistentStore = persistentStore;
                _company = new CompanyInfo(companyId, companyName);

                _merchantId = PersistentStoreReadMid(_persistentStore);
                _merchantAppId = PersistentStoreReadAid(_persistentStore);
                _password = PersistentStoreReadPwd(_persistentStore);
                _currency = PersistentStoreReadCurrency(_persistentStore);

				_contextLogger = new ContextLogger("AsiaPayClient", logger);
            }

            /// <summary>
            /// Shows the setup dialog in connect mode when no merchant id is loaded, and in
            /// disconnect mode otherwise. Afterwards it reloads all four fields from the store, so
            /// they reflect what was actually saved or cleared.
            /// </summary>
            public void AccountSetup(
                string companyId,
                IntPtr windowHandle,
                Dispatcher uiDispatcher = null)
            {
				AsiaPaySetupForm detailsForm = new AsiaPaySetupForm();

				// A null or empty merchant id selects the connect flow, which hides
				// FlowLayoutPanel1 on the form.
				if (string.IsNullOrEmpty(_merchantId))
				{
					//Connect
					detailsForm.FlowLayoutPanel1.Visible = false;

					// Control.FromHandle resolves the host window handle to its owner control;
					// ShowDialog is modal and blocks until the form closes.
					if (detailsForm.ShowDialog(Control.FromHandle(windowHandle)) == DialogResult.OK)
					{
						_merchantId = detailsForm.MerchantId;
						_merchantAppId = detailsForm.MerchantAppId;
						_password = detailsForm.Password;
                        _currency = detailsForm.Currency;

						// Currency is not checked here. If it is null, the app id and password
						// writers below store null instead of ciphertext.
						if (!string.IsNullOrEmpty(_merchantId) && !string.IsNullOrEmpty(_merchantAppId) && !string.IsNullOrEmpty(_password))
						{
							// Merchant id and currency go to the store because the app id and
							// password reads take their decryption key inputs from these two
							// entries.
							PersistentStoreWriteMid(_persistentStore, _merchantId);
							PersistentStoreWriteCurrency(_persistentStore, _currency);
							PersistentStoreWriteAid(_persistentStore, _merchantId, _currency, _merchantAppId);
							PersistentStoreWritePwd(_persistentStore, _merchantId, _currency, _password);
						}
					}

				}
				else
				{
					// The disconnect flow hides both credential input panels and the credential
					// notice.
					detailsForm.TableLayoutPanel2.Visible = false;
					detailsForm.TableLayoutPanel3.Visible = false;
					detailsForm.CredentialNotice.Visible = false;
					//Disconnect
					if (detailsForm.ShowDialog(Control.FromHandle(windowHandle)) == DialogResult.Yes && MessageBox.Show("Are you sure to disconnect", "Confirm", MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk)==DialogResult.Yes)
					{
						// Clearing needs a Yes result from the form and a Yes in the confirmation
						// box. Nulls then overwrite all four entries, and the null branches of the
						// app id and password writers store null rather than encrypting anything.
						PersistentStoreWriteMid(_persistentStore, null);
						PersistentStoreWriteCurrency(_persistentStore, null);
						PersistentStoreWriteAid(_persistentStore, null, null, null);
						PersistentStoreWritePwd(_persistentStore, null, null, null);
					}
				}

				// Reloading from the store instead of keeping the dialog values makes the fields
				// match persisted state. After an incomplete connect they return to their stored
				// values, and after a disconnect they become null.
				_merchantId = PersistentStoreReadMid(_persistentStore);
				_merchantAppId = PersistentStoreReadAid(_persistentStore);
				_password = PersistentStoreReadPwd(_persistentStore);
				_currency = PersistentStoreReadCurrency(_persistentStore);

				return;
			}

            /// <summary>
            /// Runs the modal dialog synchronously and returns an already completed task.
            /// </summary>
            public Task AccountSetupAsync(string companyId, IntPtr windowHandle, Dispatcher uiDispatcher = null)
            {
                AccountSetup(companyId, windowHandle, uiDispatcher);
                return Task.FromResult(0);
            }

			/// <summary>
			/// Runs the async version on the thread pool and blocks for its result;
			/// GetAwaiter().GetResult() rethrows the original exception rather than an
			/// AggregateException.
			/// </summary>
			public IPaymentTransactionInfo CreatePayment(string companyId, 
                IPaymentTransactionInfo paymentTransaction)
            {
                return Task.Run(() => CreatePaymentAsync(companyId, paymentTransaction)).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Copies the transaction so its reference can change, then bumps the reference until
            /// the gateway reports no link with that order reference. The copy is then mapped to a
            /// DirectPaymentInfo and the gateway is asked to generate the link. A PaymentException
            /// passes through unchanged; any other failure, including an XML parse error or a
            /// missing element, is wrapped in a PaymentException.
            /// </summary>
            public async Task<IPaymentTransactionInfo> CreatePaymentAsync(string companyId, 
				IPaymentTransactionInfo paymentTransaction)
            {

				try
				{
					var txInfo = new CreatePaymentInfo(paymentTransaction);

					// Check reference duplication
                    while (await IsPaymentExistAsync(txInfo))
					{
						// Each existing match moves on to the next running number: "INV-1" becomes
						// "INV-1-1", then "INV-1-2", until a free reference is found. One gateway
						// query is sent per attempt.
						txInfo.NextOrderReference();
					}

					var createDirectPaymentInfo = CreateNativePayment(txInfo);

					var createDirectPayment = await CreatePaymentLinkAsync(createDirectPaymentInfo);

					return createDirectPayment.ConvertToInfo(_merchantId);
				}
				catch (PaymentException)
				{
					throw;
				}
				catch (Exception ex)
				{
					// Wrapping makes every failure reach callers as a PaymentException.
					throw new PaymentException(ex);
				}
			}

            public IPaymentTransactionInfo DeletePayment(string companyId, 
				string paymentId)
            {
                // Blocking wrapper over DeletePaymentAsync, following the same pattern as
                // CreatePayment.
                return Task.Run(() => DeletePaymentAsync(companyId, paymentId)).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Cancels a payment link only when no transaction can be derived for its order
            /// reference. The steps are: strip the "APY:" prefix and check the merchant part, look
            /// up the link by dplId, query the order history, then post a status update. A link
            /// that is not found raises a PaymentException carrying the gateway's message; a link
            /// with a derived transaction raises NonCancellable.
            /// </summary>
            public async Task<IPaymentTransactionInfo> DeletePaymentAsync(string companyId, 
				string paymentId)
            {

				try
				{
					// Example: "APY:M01:789" becomes "M01:789", and with _merchantId "M01" this
					// yields "789". A different merchant prefix or extra colons throws
					// PaymentNotFoundException. Replace removes every occurrence of "APY:", not
					// only a leading one.
					paymentId = ExtractPaymentId(paymentId.Replace("APY:", string.Empty), _merchantId);

					var paymentinfo = await RetrievePaymentByIdAsync(paymentId);

					// ResultCode "1" here means "Record Not Found", since RetrievePaymentAsync
					// throws for any other error message. The paymentInfo field was set by that
					// same call, so it refers to the object just returned.
					if (paymentinfo.ResultCode == "1")
					{
						throw new PaymentException(paymentInfo.ErrMsg);
					}

					// RetrieveTransactionAsync returns null both when there are no usable records
					// and when the status flags match no handled combination; in either case the
					// link is treated as cancellable.
					var orderInfo = await RetrieveTransactionAsync(paymentInfo.OrderRef);

					if (paymentinfo != null && orderInfo == null)
					{
						// Sends status "D" with the link's current currency code and amount; a
						// missing amount is sent as 0.
						await CancelPaymentAsync(paymentInfo.DplId, paymentInfo.OrderRef, paymentInfo.CurrCode, paymentInfo.Amount.GetValueOrDefault(0.00m));
						// The status is overwritten locally rather than read back from the
						// gateway.
						paymentinfo.Status = "CANCELLED";

						return paymentinfo.ConvertToInfo(_merchantId);
					}

					throw new PaymentException(PaymentError.NonCancellable, "Payment is not cancellable");
				}
				catch (PaymentException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new PaymentException(ex);
				}


			}

            /// <summary>
            /// Always exactly one company: the one this client was constructed with.
            /// </summary>
            public ICompanyInfo[] GetCompanies()
            {
                return new ICompanyInfo[] { _company };
            }

            public Task<ICompanyInfo[]> GetCompaniesAsync()
            {
                return Task.FromResult(GetCompanies());
            }

            /// <summary>
            /// Lists one account only when all four settings are present, and returns an empty
            /// array otherwise. Example: merchant "m01" with currency "hkd" gives an account Id of
            /// "m01-HKD".
            /// </summary>
            public IPaymentAccountInfo[] GetCompanyAccounts(string companyId)
            {
                if (_merchantId.NotNullNorEmpty() && _merchantAppId.NotNullNorEmpty() && _password.NotNullNorEmpty() && _currency.NotNullNorEmpty())
                {
                    return new IPaymentAccountInfo[] { new PaymentAccountInfo(_merchantId, _currency) }; 
                } 
                else
                {
                    return new IPaymentAccountInfo[] { };
                }
            }

            public Task<IPaymentAccountInfo[]> GetCompanyAccountsAsync(string companyId)
            {
                return Task.FromResult(GetCompanyAccounts(companyId));
            }

            public IPaymentTransactionInfo GetPayment(string companyId, string paymentId)
            {
                // Blocking wrapper over GetPaymentAsync.
                return Task.Run(() => GetPaymentAsync(companyId, paymentId)).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Looks up the link by dplId. When the order history yields a transaction, the link's
            /// "PENDING" status and its time are replaced by the transaction's, such as "PAID",
            /// "REFUNDED" or "PARTIALLY_REFUNDED". With no derivable transaction the status stays
            /// "PENDING".
            /// </summary>
            public async Task<IPaymentTransactionInfo> GetPaymentAsync(string companyId, string paymentId)
            {

				try
				{

					paymentId = ExtractPaymentId(paymentId.Replace("APY:", string.Empty), _merchantId);

					var getpayment = await RetrievePaymentByIdAsync(paymentId);

					// A link that is not found is reported as a PaymentException carrying the
					// gateway's error message.
					if (getpayment.ResultCode == "1")
					{
						throw new PaymentException(getpayment.ErrMsg);

					}
					var orderInfo = await RetrieveTransactionAsync(getpayment.OrderRef);
					if (orderInfo != null)
					{
						getpayment.Status = orderInfo.OrderStatus;
						getpayment.TxTime = orderInfo.TxTime;
					}
					return getpayment.ConvertToInfo(_merchantId);
				}
				catch (PaymentException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new PaymentException(ex);
				}




			}

            /// <summary>
            /// Runs the full GetPayment lookup, including the order-history query, only to read
            /// PayNowUrl.
            /// </summary>
            public string GetPayNowUrl(string companyId, string paymentId)
            {
                return GetPayment(companyId, paymentId).PayNowUrl;
            }

            public async Task<string> GetPayNowUrlAsync(string companyId, string paymentId)
            {
                var paymentInfo = await GetPaymentAsync(companyId, paymentId);

                return paymentInfo.PayNowUrl;
            }

            public IPaymentSubmissionInfo[] GetPaymentSubmissions(string companyId, string paymentId)
            {
                // Blocking wrapper over GetPaymentSubmissionsAsync.
                return Task.Run(() => GetPaymentSubmissionsAsync(companyId, paymentId)).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Builds submission records from the order history for the link's order reference.
            /// RetrieveTransactionListAsync yields at most one derived entry. That entry is stamped
            /// with the link's dplId, so ConvertToInfo can rebuild the composite payment id, and is
            /// then mapped to a PaymentSubmissionInfo.
            /// </summary>
            public async Task<IPaymentSubmissionInfo[]> GetPaymentSubmissionsAsync(string companyId, string paymentId)
            {

				try
				{
					paymentId = ExtractPaymentId(paymentId.Replace("APY:", string.Empty), _merchantId);

					List<DirectPaymentSubmissionInfo> nativePaymentSubmissions = new List<DirectPaymentSubmissionInfo>();

					var getpayment = await RetrievePaymentByIdAsync(paymentId);

					if (getpayment.ResultCode == "1")
					{

						throw new PaymentException(getpayment.ErrMsg);


					}

					var orderInfos =await RetrieveTransactionListAsync(getpayment.OrderRef);

					foreach (var orderInfo in orderInfos)
					{
						// Entries without an order status are dropped.
						if (orderInfo.OrderStatus.NotNullNorEmpty())
						{
							orderInfo.DplId = getpayment.DplId;
							nativePaymentSubmissions.Add(orderInfo);
						}
					}

					var submissionArray = nativePaymentSubmissions.Select(nativePaymentSubmission =>
					{
						return ConvertToInfo(nativePaymentSubmission);

					}).ToArray();

					return submissionArray;
				}
				catch (PaymentException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new PaymentException(ex);
				}




			}

			
			/// <summary>
			/// Returns true only when the gateway returns resultCode "0" and the found link's order
			/// reference equals the candidate exactly. A not-found reply (code "1") means the
			/// reference is free. Other gateway errors throw from RetrievePaymentAsync.
			/// </summary>
			private async Task<bool> IsPaymentExistAsync(IPaymentTransactionInfo paymentTransaction)
			{
				var existingPayment = await RetrievePaymentByOrderRefAsync(paymentTransaction.RemittanceInformation.Reference);
				if (existingPayment.ResultCode == "0" && existingPayment.OrderRef == paymentTransaction.RemittanceInformation.Reference)
				{
					return true;
				}
				return false;
			}



			#region Helper Method Conversion Ext


			/// <summary>
			/// Maps one derived order record to a submission. Amounts go from major to minor units:
			/// 123.45 × 100 = 12345, cast to int?, so a fraction below a cent (123.455 → 12345) is
			/// cut off. The id becomes "APY:{merchant}:{dplId}", which matches what
			/// ExtractPaymentId expects once the prefix is stripped. ReportingAmount carries an
			/// empty AmountPaidInfo.
			/// </summary>
			public PaymentSubmissionInfo ConvertToInfo(DirectPaymentSubmissionInfo nativeSubmissionInfo)
			{
				var factor = 100;
				var paymentSubmissionInfo = new PaymentSubmissionInfo()
				{
					PaymentId = "APY:" + _merchantId + ":" + nativeSubmissionInfo.DplId,
					ReportingAmount = new ReportingAmountInfo { Amount = new AmountPaidInfo() },
					InstructedAmount = new AmountInfo() { Amount = (int?)(nativeSubmissionInfo.Amount * factor), Currency = CodeToCurrencyConverter(nativeSubmissionInfo.CurrCode)},
					Status = nativeSubmissionInfo.OrderStatus,
					Id = nativeSubmissionInfo.PayRef,
					DebtorAccount = new DebtorAgentAccountInfo { Last4Digits = nativeSubmissionInfo.PanLast4 },
					PaymentMethodUsed = nativeSubmissionInfo.PayMethod,
					CreateDateTime = nativeSubmissionInfo.TxTime,
					CreditorAccount = new CreditorAccountInfo { AccountId = _merchantId + "-" + _currency, ServicerId = AsiaPayProvider.SERVICE_ID, ServicerName = AsiaPayProvider.SERVICE_NAME },
				};

				return paymentSubmissionInfo;
			}

			/// <summary>
			/// Maps ISO 4217 alphabetic codes to the numeric codes the gateway expects in currCode;
			/// an unlisted or null currency falls back to the code for USD.
			/// </summary>
			private static string CurrencyToCodeConverter(string currencyISO4217)
			{

				switch (currencyISO4217)
				{
					case "HKD":
						return "344";
					case "USD":
						return "840";
					case "SGD":
						return "702";
					case "CNY":
						return "156";
					case "JPY":
						return "392";
					case "TWD":
						return "901";
					case "AUD":
						return "036";
					case "EUR":
						return "978";
					case "GBP":
						return "826";
					case "CAD":
						return "124";
					case "MOP":
						return "446";
					case "PHP":
						return "608";
					case "THB":
						return "764";
					case "MYR":
						return "458";
					case "IDR":
						return "360";
					case "KRW":
						return "410";
					case "SAR":
						return "682";
					case "NZD":
						return "554";
					case "AED":
						return "784";
					case "BND":
						return "096";
					case "VND":
						return "704";
					case "INR":
						return "356";
					default:
						return "840";
				}



			}

			/// <summary>
			/// Inverse of CurrencyToCodeConverter for the same set of currencies; an unknown code
			/// reads as "USD".
			/// </summary>
			private static string CodeToCurrencyConverter(string currencyCode)
			{
				switch (currencyCode)
				{
					case "344":
						return "HKD";
					case "840":
						return "USD";
					case "702":
						return "SGD";
					case "156":
						return "CNY";
					case "392":
						return "JPY";
					case "901":
						return "TWD";
					case "036":
						return "AUD";
					case "978":
						return "EUR";
					case "826":
						return "GBP";
					case "124":
						return "CAD";
					case "446":
						return "MOP";
					case "608":
						return "PHP";
					case "764":
						return "THB";
					case "458":
						return "MYR";
					case "360":
						return "IDR";
					case "410":
						return "KRW";
					case "682":
						return "SAR";
					case "554":
						return "NZD";
					case "784":
						return "AED";
					case "096":
						return "BND";
					case "704":
						return "VND";
					case "356":
						return "INR";
					default:
						return "USD";
				}
			}

			/// <summary>
			/// Expects "{merchantId}:{dplId}" after the caller has removed the "APY:" prefix. Null
			/// passes through as null. A wrong number of parts, or a merchant part different from
			/// the current merchant id, throws PaymentNotFoundException, so ids belonging to
			/// another merchant are rejected.
			/// </summary>
			private static string ExtractPaymentId(string compositePaymentId,string merchantId)
			{
				if (compositePaymentId == null)
				{
					return null;
				}

				var parts = compositePaymentId.Split(':');
				if (parts.Length != 2 || parts[0] != merchantId)
				{
					throw new PaymentNotFoundException();
				}

				return parts[1];
			}
			#endregion

			#region Model
			/// <summary>
			/// Builds the gateway link model from the transaction. The amount arrives in minor
			/// units and is divided by 100, so 12345 becomes 123.45m; a null Amount gives a null
			/// amount, which CreatePaymentLinkAsync sends as 0. The due date is split into day,
			/// month and year fields.
			/// </summary>
			private DirectPaymentInfo CreateNativePayment(IPaymentTransactionInfo paymentTransactionInfo)
			{
				var factor = 100;
				DirectPaymentInfo payment = new DirectPaymentInfo();
				payment.PayType = "N";
				payment.PayMethod = "ALL";
				payment.Amount = (decimal?)paymentTransactionInfo.InstructedAmount?.Amount / factor;
				payment.CurrCode = CurrencyToCodeConverter(paymentTransactionInfo.InstructedAmount.Currency);
				payment.DueYear = paymentTransactionInfo.DueDate.Year;

				payment.DueMonth = paymentTransactionInfo.DueDate.Month;
				payment.DueDay = paymentTransactionInfo.DueDate.Day;
				payment.Status = "A";
				// A transaction with no Id leaves DplId null; otherwise the id must carry the
				// current merchant, or PaymentNotFoundException is thrown.
				payment.DplId = ExtractPaymentId(paymentTransactionInfo.Id?.Replace("APY:", string.Empty), _merchantId);
				// Uses the reference from CreatePaymentInfo, which may carry a running-number
				// suffix, not the caller's original reference.
				payment.OrderRef = paymentTransactionInfo.RemittanceInformation.Reference;
				payment.Remark = paymentTransactionInfo.RemittanceInformation.Description;
				payment.Lang = "E";
				return payment;
			}
			#endregion

			#region API
			/// <summary>
			/// Posts a "Generate" request. On a resultCode "0" reply it copies dplUrl and dplId
			/// onto the same object and sets Status to "Pending"; any other result throws with the
			/// gateway's errMsg. A missing resultCode element throws NullReferenceException, which
			/// CreatePaymentAsync wraps.
			/// </summary>
			private async Task<DirectPaymentInfo> CreatePaymentLinkAsync(
					DirectPaymentInfo directPaymentInfo)
			{
				var parameters = new Dictionary<string, string>();
				parameters["actionType"] = "Generate";
				parameters["currCode"] = directPaymentInfo.CurrCode;
				parameters["payType"] = directPaymentInfo.PayType;
				// Formatting with _enUS gives "123.45" regardless of the machine's culture.
				parameters["amt"] = directPaymentInfo.Amount.GetValueOrDefault(0.00m).ToString(_enUS);
				parameters["payMethod"] = directPaymentInfo.PayMethod;
				parameters["orderRef"] = directPaymentInfo.OrderRef;
                parameters["lang"] = directPaymentInfo.Lang;
				// Zero-padded, so day 5 becomes "05" and month 3 becomes "03".
				parameters["eDay"] = directPaymentInfo.DueDay.ToString("00",_enUS);
				parameters["eMonth"] = directPaymentInfo.DueMonth.ToString("00", _enUS);
				parameters["eYear"] = directPaymentInfo.DueYear.ToString("0000", _enUS);
				parameters["status"] = directPaymentInfo.Status;
				parameters["successUrl"] = "#";
				parameters["cancelUrl"] = "#";
				parameters["failUrl"] = "#";
                // Logged before HttpPostDplRequestAsync adds the credentials, so these log lines
                // hold only the request fields set above.
                _contextLogger.Log("CreatePaymentLink", parameters);

				var response = await HttpPostDplRequestAsync(parameters);
				var element = XElement.Parse(response);

				if (element.Element("resultCode").Value == "0")
				{
					directPaymentInfo.DplUrl = element.Element("dplUrl").Value;
					directPaymentInfo.DplId = element.Element("dplId").Value;
					directPaymentInfo.Status = "Pending";
				}
				else
				{
					throw new Exception(element.Element("errMsg").Value);
				}


				return directPaymentInfo;
			}

			/// <summary>
			/// Adds the merchant credentials to the caller's dictionary, form-encodes it and posts
			/// it to the DPL endpoint. The response body is returned as text, and callers parse it
			/// with XElement.Parse. The caller's dictionary keeps the added entries after the call.
			/// </summary>
			private async Task<string> HttpPostDplRequestAsync(Dictionary<string, string> parameters)
			{

				parameters["merchantId"] = _merchantId;
				parameters["merchantApiId"] = _merchantAppId;
				parameters["password"] = _password;

				_contextLogger.Info("HTTP POST: " + Constant.BaseUrlDplAPIEndpoint);

				var result = await _client.PostAsync(Constant.BaseUrlDplAPIEndpoint, new FormUrlEncodedContent(parameters));
				string resultContent = await result.Content.ReadAsStringAsync();

				_contextLogger.Info("RESPONSE: " + resultContent);

				return resultContent;
			}

			/// <summary>
			/// Same as the DPL post but for the order API, which takes the app id in a field named
			/// "loginId" instead of "merchantApiId".
			/// </summary>
			private async Task<string> HttpPostOrderAPIRequestAsync(Dictionary<string, string> parameters)
			{
				parameters["merchantId"] = _merchantId;
				parameters["loginId"] = _merchantAppId;
				parameters["password"] = _password;

				_contextLogger.Info("HTTP POST: " + Constant.BaseUrlOrderAPIEndpoint);

				var result = await _client.PostAsync(Constant.BaseUrlOrderAPIEndpoint, new FormUrlEncodedContent(parameters));
				string resultContent = await result.Content.ReadAsStringAsync();

				_contextLogger.Info("RESPONSE: " + resultContent);

				return resultContent;
			}

			/// <summary>
			/// Posts an "Update" with status "D" for the link. Any resultCode other than "0"
			/// throws.
			/// </summary>
			private async Task<DirectPaymentSubmissionInfo> CancelPaymentAsync(string dplId, string orderRef,string currCode, decimal amount)
			{
				var parameters = new Dictionary<string, string>();
				parameters["actionType"] = "Update";
				parameters["orderRef"] = orderRef;
				parameters["dplId"] = dplId;
				parameters["status"] = "D";
				parameters["currCode"] = currCode;
                parameters["amt"] = amount.ToString(_enUS);
                _contextLogger.Log("CancelPayment", parameters);

				var response = await HttpPostDplRequestAsync(parameters);

				var element = XElement.Parse(response);
				var resultCode = element.Element("resultCode").Value;
				var orderStatus = new DirectPaymentSubmissionInfo();

				if (resultCode == "0")
				{
					// Success depends on the exact message text; any other wording with code "0"
					// leaves OrderStatus unset on the returned object.
					if (element.Element("errMsg").Value == "Record Updated Successfully")
					{
						orderStatus.OrderStatus = "CANCELLED";
					}


				}
				else
				{
					throw new Exception("Payment cancellation failed");
				}

				return orderStatus;
			}

			/// <summary>
			/// Queries the order history for an order reference and reduces it to one record with a
			/// payment status. Rejected rows are skipped; the remaining rows set flags, are
			/// collected, and are sorted by transaction time. The first matching flag combination
			/// decides which rows count and what status results, and rows outside it are only
			/// logged. Null is returned when no combination matches, which includes the case of no
			/// rows at all.
			/// </summary>
			private async Task<DirectPaymentSubmissionInfo> RetrieveTransactionAsync(string orderRef)
			{

				var parameters = new Dictionary<string, string>();
				parameters["actionType"] = "Query";
				parameters["orderRef"] = orderRef;

				_contextLogger.Log("RetrieveTransaction", parameters);

				var response =await HttpPostOrderAPIRequestAsync(parameters);

				var element = XElement.Parse(response);
				var record = element.Element("record");

				var orderStatuses = new List<DirectPaymentSubmissionInfo>();

				var hasAccepted = false;
				var hasAcceptedAdj = false;
				var hasRequestRefund = false;
				var hasRefunded = false;
				var hasVoid = false;

				// Records are read as the first "record" child and then its following sibling
				// nodes in document order.
				while (record != null)
				{
					// Rejected rows neither set a flag nor join the list, so an order with only
					// rejections counts as having no transactions.
					var orderStatus = record.Element("orderStatus").Value;
					if (orderStatus == "Rejected")
					{
						record = (XElement)record.NextNode;
						continue;
					}
					if (orderStatus == "Accepted")
					{
						hasAccepted = true;
					}
					else if (orderStatus == "Accepted_Adj")
					{
						hasAcceptedAdj = true;
					}
					else if (orderStatus == "RequestRefund" || orderStatus == "RequestPartialRefund")
					{
						hasRequestRefund = true;
					}
					else if (orderStatus == "Refunded" || orderStatus == "PartialRefunded")
					{
						hasRefunded = true;
					}
					else if (orderStatus == "Voided")
					{
						hasVoid = true;
					}

					// A missing element throws NullReferenceException and an unparsable value
					// throws a format error; the public callers wrap both in PaymentException.
					orderStatuses.Add(new DirectPaymentSubmissionInfo()
					{
						OrderStatus = orderStatus,
						Amount = decimal.Parse(record.Element("amt").Value, _enUS),
						OrderRef = record.Element("ref").Value,
						CurrCode = record.Element("cur").Value,
						PayMethod = record.Element("payMethod").Value,
						PayRef = record.Element("payRef").Value,
						TxTime = DateTime.Parse(record.Element("txTime").Value, _enUS)
					});

					record = (XElement)record.NextNode;
				}

				// Compares by the difference in whole seconds. Each branch below keeps the
				// earliest qualifying row, so this order decides which record is reported.
				orderStatuses.Sort((x, y) => (int)(x.TxTime - y.TxTime).TotalSeconds);

				// Plain acceptance: the earliest Accepted row is reported as "PAID". Further
				// Accepted rows are logged, and other statuses such as refund requests are logged
				// and ignored.
				if (hasAccepted && !hasAcceptedAdj && !hasRefunded && !hasVoid)
				{
					_contextLogger.Info("Transaction process: Accepted");
					DirectPaymentSubmissionInfo acceptedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Accepted")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (acceptedTransaction != null)
						{
							_contextLogger.Warning("Unhandled status: Accepted appeared more than once");
						}
						else
						{
							acceptedTransaction = orderStatus;
							acceptedTransaction.OrderStatus = "PAID";
						}
					}
					return acceptedTransaction;
				}
				else if (hasRequestRefund && !hasAcceptedAdj && !hasRefunded && !hasVoid)
				{
					// Reached only when there is no Accepted row, because any Accepted order
					// without adjustment, refund or void takes the branch above. A pending refund
					// request is still reported as "PAID".
					_contextLogger.Info("Transaction process: RequestRefund");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "RequestRefund" && orderStatus.OrderStatus != "RequestPartialRefund")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (refundedTransaction != null)
						{
							_contextLogger.Warning("Unhandled status: RequestRefund appeared more than once");
						}
						else
						{
							refundedTransaction = orderStatus;
							refundedTransaction.OrderStatus = "PAID";
						}
					}
					return refundedTransaction;
				}
				else if (!hasAccepted && hasAcceptedAdj && hasRefunded && !hasVoid)
				{
					// Adjusted order: non-negative Accepted_Adj and PartialRefunded amounts add to
					// paid, and negative ones add their size to refunded. Example: Accepted_Adj
					// 100 and PartialRefunded -30 give paid 100 and refunded 30, so the status is
					// PARTIALLY_REFUNDED with Amount 100.
					_contextLogger.Info("Transaction process: Adjusted");
					DirectPaymentSubmissionInfo adjustedTransaction = null;
					decimal paid = 0, refunded = 0;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Accepted_Adj" && orderStatus.OrderStatus != "PartialRefunded")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						var amount = orderStatus.Amount.GetValueOrDefault(0);
						if (orderStatus.OrderStatus == "Accepted_Adj")
						{
							if (amount < 0.00m)
							{
								_contextLogger.Warning($"Unhandled status: Accepted_Adj contains negative amount ({amount})");
							}
							if (adjustedTransaction != null)
							{
								_contextLogger.Warning("Unhandled status: Accepted_Adj appeared more than once");
							}
							else
							{
								adjustedTransaction = orderStatus;
							}
						}
						if (amount >= 0.00m)
						{
							paid += amount;
						}
						else
						{
							refunded -= amount;
						}
					}
					// The chosen record's amount becomes the total paid, not its own row amount.
					adjustedTransaction.Amount = paid;
					// Equal totals count as a full refund: paid 100 with refunded 100 gives
					// REFUNDED.
					adjustedTransaction.OrderStatus = (refunded < paid) ? "PARTIALLY_REFUNDED" : "REFUNDED";
					return adjustedTransaction;
				}
				else if (!hasAccepted && !hasAcceptedAdj && hasRefunded && !hasVoid)
				{
					// Only rows whose status is exactly "Refunded" take part; PartialRefunded rows
					// also set the flag but are logged and skipped here. The earliest non-negative
					// Refunded row is reported, with paid and refunded totalled as in the adjusted
					// case.
					_contextLogger.Info("Transaction process: Refunded");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					decimal paid = 0, refunded = 0;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Refunded")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						var amount = orderStatus.Amount.GetValueOrDefault(0);
						if (amount >= 0.00m)
						{
							if (refundedTransaction == null)
							{
								refundedTransaction = orderStatus;
							}
							paid += amount;
						}
						else
						{
							refunded -= amount;
						}
					}
					refundedTransaction.Amount = paid;
					refundedTransaction.OrderStatus = (refunded < paid) ? "PARTIALLY_REFUNDED" : "REFUNDED";
					return refundedTransaction;
				}
				else if (!hasAccepted && !hasAcceptedAdj && !hasRefunded && hasVoid)
				{
					// Voided order: the earliest Voided row with a positive amount is reported as
					// "REFUNDED". Voids with a zero or negative amount are ignored, and if none is
					// positive the result is null.
					_contextLogger.Info("Transaction process: Voided");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Voided")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (orderStatus.Amount > 0.00m)
						{
							if (refundedTransaction != null)
							{
								_contextLogger.Warning("Unhandled status: Void appeared more than once with amount greater than 0");
							}
							else
							{
								refundedTransaction = orderStatus;
								refundedTransaction.OrderStatus = "REFUNDED";
							}
						}
					}
					return refundedTransaction;
				}

				// Any other mix, for example Accepted together with Voided, is logged and yields
				// null. GetPaymentAsync then leaves the status as "PENDING", and
				// DeletePaymentAsync treats the link as cancellable.
				_contextLogger.Warning($"Unhandled proces combination: Accepted = {hasAccepted}, Accepted_Adj = {hasAcceptedAdj}, PartialRefunded = {hasRefunded}, Voided = {hasVoid}");
				return null;
			}

			/// <summary>
			/// Sends a DPL "Query" with the given lookup key (dplId or orderRef) and parses the
			/// dplRecord. Result "1" with "Record Not Found" returns a stub carrying only
			/// ResultCode and ErrMsg, while any other "1" message throws. Every other code is
			/// parsed as a found record with status "PENDING", which callers refine from the order
			/// history.
			/// </summary>
			private async Task<DirectPaymentInfo> RetrievePaymentAsync(Dictionary<string, string> parameters)
			{
				parameters["actionType"] = "Query";
				_contextLogger.Log("RetreivePayment", parameters);

				var response = await HttpPostDplRequestAsync(parameters);

				var element = XElement.Parse(response);
				var resultCode = element.Element("resultCode").Value;
				// The shared field is replaced on every call, so it points at the result of the
				// most recent lookup.
				paymentInfo = new DirectPaymentInfo();

				if (resultCode == "1")
				{
					string errMsg = element.Element("errMsg").Value;

					if (errMsg == "Record Not Found")
					{
						paymentInfo.ResultCode = resultCode;
						paymentInfo.ErrMsg = element.Element("errMsg").Value;

						return paymentInfo;

					}
					else if (errMsg != "Record Not Found")
					{
						throw new Exception(errMsg);
					}
				}

				var dplRecord = element.Element("dplRecord");
				paymentInfo.ResultCode = resultCode;
				paymentInfo.DplId = dplRecord.Element("dplId").Value;
				paymentInfo.DplUrl = dplRecord.Element("dplUrl").Value;
				paymentInfo.Amount = decimal.Parse(dplRecord.Element("amt").Value, _enUS);
				paymentInfo.OrderRef = dplRecord.Element("orderRef").Value;
				paymentInfo.PayMethod = dplRecord.Element("payMethod").Value;
				paymentInfo.DueDay = int.Parse(dplRecord.Element("eDay").Value);
				paymentInfo.DueMonth = int.Parse(dplRecord.Element("eMonth").Value);
				paymentInfo.DueYear = int.Parse(dplRecord.Element("eYear").Value);
				paymentInfo.PayType = dplRecord.Element("payType").Value;
				paymentInfo.CurrCode = dplRecord.Element("currCode").Value;
				paymentInfo.Status = "PENDING";

				return paymentInfo;
			}

			/// <summary>
			/// Lookup by link id; used by the get, delete and submission queries.
			/// </summary>
			private Task<DirectPaymentInfo> RetrievePaymentByIdAsync(string paymentId)
			{
				var parameters = new Dictionary<string, string>();
				parameters["dplId"] = paymentId;
				return RetrievePaymentAsync(parameters);
			}

			/// <summary>
			/// Lookup by order reference; used by the duplicate check when a payment is created.
			/// </summary>
			private Task<DirectPaymentInfo> RetrievePaymentByOrderRefAsync(string orderRef)
			{
				var parameters = new Dictionary<string, string>();
				parameters["orderRef"] = orderRef;
				return RetrievePaymentAsync(parameters);
			}

			/// <summary>
			/// Runs the same order-history query with the same flag rules as
			/// RetrieveTransactionAsync. The difference is that every chosen record is marked
			/// "SUCCEEDED" and returned in a one-element list. Unmatched combinations give an empty
			/// list.
			/// </summary>
			private async Task<List<DirectPaymentSubmissionInfo>> RetrieveTransactionListAsync(string orderRef)
			{
				var parameters = new Dictionary<string, string>();
				parameters["actionType"] = "Query";
				parameters["orderRef"] = orderRef;

				_contextLogger.Log("RetreiveTransactionList", parameters);

				var response = await HttpPostOrderAPIRequestAsync(parameters);

				var element = XElement.Parse(response);
				var record = element.Element("record");

				var orderStatuses = new List<DirectPaymentSubmissionInfo>();

				var hasAccepted = false;
				var hasAcceptedAdj = false;
				var hasRequestRefund = false;
				var hasRefunded = false;
				var hasVoid = false;

				while (record != null)
				{
					var orderStatus = record.Element("orderStatus").Value;
					if (orderStatus == "Rejected")
					{
						record = (XElement)record.NextNode;
						continue;
					}
					if (orderStatus == "Accepted")
					{
						hasAccepted = true;
					}
					else if (orderStatus == "Accepted_Adj")
					{
						hasAcceptedAdj = true;
					}
					else if (orderStatus == "RequestRefund" || orderStatus == "RequestPartialRefund")
					{
						
						hasRequestRefund = true;
					}
					else if (orderStatus == "Refunded" || orderStatus == "PartialRefunded")
					{
						hasRefunded = true;
					}
					else if (orderStatus == "Voided")
					{
						hasVoid = true;
					}

					var directPaymentSubmissionInfo = new DirectPaymentSubmissionInfo()
					{
						OrderStatus = orderStatus,
						Amount = decimal.Parse(record.Element("amt").Value, _enUS),
						OrderRef = record.Element("ref").Value,
						CurrCode = record.Element("cur").Value,
						PayMethod = record.Element("payMethod").Value,
						PayRef = record.Element("payRef").Value,
						TxTime = DateTime.Parse(record.Element("txTime").Value, _enUS)
					};
					
					orderStatuses.Add(directPaymentSubmissionInfo);

					record = (XElement)record.NextNode;
				}

				// Each branch below keeps the earliest qualifying row, so this order decides which
				// record is reported.
				orderStatuses.Sort((x, y) => (int)(x.TxTime - y.TxTime).TotalSeconds);

				if (hasAccepted && !hasAcceptedAdj && !hasRefunded && !hasVoid)
				{
					_contextLogger.Info("Transaction process: Accepted");
					DirectPaymentSubmissionInfo acceptedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Accepted")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (acceptedTransaction != null)
						{
							_contextLogger.Warning("Unhandled status: Accepted appeared more than once");
						}
						else
						{
							acceptedTransaction = orderStatus;
							acceptedTransaction.OrderStatus = "SUCCEEDED";
						}
					}
					return new List<DirectPaymentSubmissionInfo>() { acceptedTransaction };
				}
				else if (hasRequestRefund && !hasAcceptedAdj && !hasRefunded && !hasVoid)
				{
					_contextLogger.Info("Transaction process: RequestRefund");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "RequestRefund" && orderStatus.OrderStatus != "RequestPartialRefund")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (refundedTransaction != null)
						{
							_contextLogger.Warning("Unhandled status: RequestRefund appeared more than once");
						}
						else
						{
							refundedTransaction = orderStatus;
							refundedTransaction.OrderStatus = "SUCCEEDED";
						}
					}
					return new List<DirectPaymentSubmissionInfo>() { refundedTransaction };
				}
				else if (!hasAccepted && hasAcceptedAdj && hasRefunded && !hasVoid)
				{
					_contextLogger.Info("Transaction process: Adjusted");
					DirectPaymentSubmissionInfo adjustedTransaction = null;
					// Only non-negative amounts are totalled here and refunds are not tracked, so
					// the submission shows the gross amount paid. Example: Accepted_Adj 100 plus
					// PartialRefunded -30 gives Amount 100.
					decimal paid = 0;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Accepted_Adj" && orderStatus.OrderStatus != "PartialRefunded")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						var amount = orderStatus.Amount.GetValueOrDefault(0);
						if (orderStatus.OrderStatus == "Accepted_Adj")
						{
							if (amount < 0.00m)
							{
								_contextLogger.Warning($"Unhandled status: Accepted_Adj contains negative amount ({amount})");
							}
							if (adjustedTransaction != null)
							{
								_contextLogger.Warning("Unhandled status: Accepted_Adj appeared more than once");
							}
							else
							{
								adjustedTransaction = orderStatus;
								adjustedTransaction.OrderStatus = "SUCCEEDED";
							}
						}
						if (amount >= 0.00m)
						{
							paid += amount;
						}
					}
					adjustedTransaction.Amount = paid;
					return new List<DirectPaymentSubmissionInfo>() { adjustedTransaction };
				}
				else if (!hasAccepted && !hasAcceptedAdj && hasRefunded && !hasVoid)
				{
					_contextLogger.Info("Transaction process: Refunded");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					// Sums the non-negative Refunded rows only; negative rows are passed over.
					decimal paid = 0;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Refunded")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						var amount = orderStatus.Amount.GetValueOrDefault(0);
						if (amount >= 0.00m)
						{
							if (refundedTransaction == null)
							{
								refundedTransaction = orderStatus;
								refundedTransaction.OrderStatus = "SUCCEEDED";
							}
							paid += amount;
						}
					}
					refundedTransaction.Amount = paid;
					return new List<DirectPaymentSubmissionInfo>() { refundedTransaction };
				}
				else if (!hasAccepted && !hasAcceptedAdj && !hasRefunded && hasVoid)
				{
					_contextLogger.Info("Transaction process: Voided");
					DirectPaymentSubmissionInfo refundedTransaction = null;
					foreach (var orderStatus in orderStatuses)
					{
						if (orderStatus.OrderStatus != "Voided")
						{
							_contextLogger.Warning($"Unhandled status: {orderStatus.OrderStatus}, OrderRef: {orderStatus.OrderRef}, PayRef: {orderStatus.PayRef}, Amount: {orderStatus.Amount}");
							continue;
						}

						if (orderStatus.Amount > 0.00m)
						{
							if (refundedTransaction != null)
							{
								_contextLogger.Warning("Unhandled status: Void appeared more than once with amount greater than 0");
							}
							else
							{
								refundedTransaction = orderStatus;
								refundedTransaction.OrderStatus = "SUCCEEDED";
							}
						}
					}
					return new List<DirectPaymentSubmissionInfo>() { refundedTransaction };
				}

				_contextLogger.Warning($"Unhandled proces combination: Accepted = {hasAccepted}, Accepted_Adj = {hasAcceptedAdj}, PartialRefunded = {hasRefunded}, Voided = {hasVoid}");
				// An empty list makes GetPaymentSubmissionsAsync return no submissions.
				return new List<DirectPaymentSubmissionInfo>() { };
			}

			#endregion

			#region PersistStore
			/// <summary>
			/// Plain-text write; null clears the entry.
			/// </summary>
			private void PersistentStoreWriteMid(IPersistentStore persistentStore, string merchantId)
            {
                persistentStore.WriteValue(PERSIST_MERCHANT_ID, merchantId);
            }

            private string PersistentStoreReadMid(IPersistentStore persistentStore)
            {
                return persistentStore.ReadValue(PERSIST_MERCHANT_ID);
            }

            private void PersistentStoreWriteCurrency(IPersistentStore persistentStore, string currency)
            {
                persistentStore.WriteValue(PERSIST_CURRENCY, currency);
            }

            private string PersistentStoreReadCurrency(IPersistentStore persistentStore)
            {
                return persistentStore.ReadValue(PERSIST_CURRENCY);
            }

            /// <summary>
            /// Stores the app id encrypted with mode "Api"; if any input is null, the entry is set
            /// to null instead.
            /// </summary>
            private void PersistentStoreWriteAid(IPersistentStore persistentStore, string merchantId, string currency, string merchantAppId)
            {
                if (merchantId != null && currency != null && merchantAppId != null)
                {
                    persistentStore.WriteValue(PERSIST_MERCHANT_API_ID, Encrypt(merchantId, "Api", currency, merchantAppId));
                }
                else
                {
                    persistentStore.WriteValue(PERSIST_MERCHANT_API_ID, null);
                }
            }

            /// <summary>
            /// Decrypts with the merchant id and currency currently in the store, so these must be
            /// the values written alongside the app id. A mismatch makes decryption fail or produce
            /// wrong text, and the client constructor would hit that result.
            /// </summary>
            private string PersistentStoreReadAid(IPersistentStore persistentStore)
            {
                var merchantId = persistentStore.ReadValue(PERSIST_MERCHANT_ID);
                var currency = persistentStore.ReadValue(PERSIST_CURRENCY);
                var merchantAppId = persistentStore.ReadValue(PERSIST_MERCHANT_API_ID);

                if (merchantId != null && currency != null && merchantAppId != null)
                {
                    return Decrypt(merchantId, "Api", currency, merchantAppId);
                }

                return null;

            }

            /// <summary>
            /// Password counterpart of the app id writer; it uses mode "Key", so the two secrets
            /// get different derived keys.
            /// </summary>
            private void PersistentStoreWritePwd(IPersistentStore persistentStore, string merchantId, string currency, string pwd)
            {
                if (merchantId != null && currency != null && pwd != null)
                {
                    persistentStore.WriteValue(PERSIST_PASSWORD, Encrypt(merchantId, "Key", currency, pwd));
                }
                else
                {
                    persistentStore.WriteValue(PERSIST_PASSWORD, null);
                }
            }

            private string PersistentStoreReadPwd(IPersistentStore persistentStore)
            {
                var merchantId = persistentStore.ReadValue(PERSIST_MERCHANT_ID);
                var currency = persistentStore.ReadValue(PERSIST_CURRENCY);
                var pwd = persistentStore.ReadValue(PERSIST_PASSWORD);

                if (merchantId != null && currency != null && pwd != null)
                {
                    return Decrypt(merchantId, "Key", currency, pwd);
                }

                return null;
            }

            /// <summary>
            /// Derives key material with PBKDF2 (Rfc2898DeriveBytes) from merchantId + mode +
            /// currency + company id and the fixed salt. It takes 32 bytes as the key and the next
            /// 16 as the IV, encrypts the UTF-8 text with Rijndael and returns Base64. Because the
            /// IV comes from the same derivation, the same inputs always give the same ciphertext.
            /// </summary>
            private string Encrypt(string merchantId, string mode, string currency, string text)
            {

                using (var pbkdf2 = new Rfc2898DeriveBytes(merchantId + mode + currency + _company.Id, _salt))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        var rijndael = Rijndael.Create();
                        // The key and then the IV must be drawn in this order; Decrypt repeats it
                        // so both sides read the same bytes from the derivation stream.
                        rijndael.Key = pbkdf2.GetBytes(32);
                        rijndael.IV = pbkdf2.GetBytes(16);
                        using (var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            var bytes = Encoding.UTF8.GetBytes(text);
                            cryptoStream.Write(bytes, 0, bytes.Length);
                            // FlushFinalBlock writes the padded last block; reading the memory
                            // stream before it would lose the tail.
                            cryptoStream.FlushFinalBlock();

                            return Convert.ToBase64String(memoryStream.ToArray());
                        }
                    }
                }
            }

            /// <summary>
            /// Mirror of Encrypt: the same derivation and draw order, with a decryptor written into
            /// the stream and the result decoded as UTF-8. Any change to the merchant id, currency
            /// or company id between write and read changes the key.
            /// </summary>
            private string Decrypt(string merchantId, string mode, string currency, string cipherText)
            {
                using (var pbkdf2 = new Rfc2898DeriveBytes(merchantId + mode + currency + _company.Id, _salt))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        var rijndael = Rijndael.Create();
                        rijndael.Key = pbkdf2.GetBytes(32);
                        rijndael.IV = pbkdf2.GetBytes(16);
                        using (var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            var bytes = Convert.FromBase64String(cipherText);
                            cryptoStream.Write(bytes, 0, bytes.Length);
                            cryptoStream.FlushFinalBlock();

                            return Encoding.UTF8.GetString(memoryStream.ToArray());
                        }
                    }
                }
            }

           
            /// <summary>
            /// Shared by Encrypt and Decrypt; changing it makes every stored app id and password
            /// undecryptable.
            /// </summary>
            private static byte[] _salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			#endregion

		#region IPaymentTransactionInfo etc clase definition


		/// <summary>
		/// Read-through wrapper over the caller's transaction. Only RemittanceInformation is a
		/// separate mutable copy, so reference suffixes never alter the caller's object.
		/// </summary>
		private class CreatePaymentInfo : IPaymentTransactionInfo
        {
            private readonly IPaymentTransactionInfo _source;
            private readonly RemitInfo _remitInfo;
            private string _orderReference;
            private int _runningNum;

            public string Id { get { return _source.Id; } }
            public string EndToEndIdentifier { get { return _source.EndToEndIdentifier; } }
            public IRemitInfo RemittanceInformation { get { return _remitInfo; } }
            public IAccountContactInfo DebtorAccount { get { return _source.DebtorAccount; } }
            public IAmountInfo InstructedAmount { get { return _source.InstructedAmount; } }
            public DateTime DueDate { get { return _source.DueDate; } }
            public DateTime InitiatedDate { get { return _source.InitiatedDate; } }
            public DateTime UpdateDateTime { get { return _source.UpdateDateTime; } }
            public string PayNowUrl { get { return _source.PayNowUrl; } }
            public string Status { get { return _source.Status; } }

            public CreatePaymentInfo(IPaymentTransactionInfo source)
            {
                _source = source;
                _remitInfo = new RemitInfo(_source.RemittanceInformation);
            }

            /// <summary>
            /// Remembers the first reference as the base, so suffixes replace each other instead of
            /// stacking: "A" → "A-1" → "A-2". When base plus suffix is longer than 34 characters,
            /// the base is cut to 34 minus the suffix length. For example, a 40-character base with
            /// suffix "3" keeps 33 characters, then "-3".
            /// </summary>
            public void NextOrderReference()
            {
                if (_orderReference == null)
                {
                    _orderReference = _remitInfo.Reference;
                }

                _runningNum++;
                var runningSuffix = _runningNum.ToString();
                if (_orderReference.Length + runningSuffix.Length > 34)
                {
                    _remitInfo.Reference = _orderReference.Substring(0, 34 - runningSuffix.Length) + "-" + runningSuffix;
                }
                else
                {
                    _remitInfo.Reference = _orderReference + "-" + runningSuffix;
                }
            }

            /// <summary>
            /// Reference is settable so NextOrderReference can change it; Description stays the
            /// source's value.
            /// </summary>
            private class RemitInfo : IRemitInfo
            {
                public string Reference { get; set; }
                public string Description { get; }

                public RemitInfo(IRemitInfo source)
                {
                    Reference = source.Reference;
                    Description = source.Description;
                }
            }
        }
		/// <summary>
		/// Minimal company record: only Id and Name carry data, and every other field is empty.
		/// </summary>
		private class CompanyInfo : ICompanyInfo
		{
			public string Id { get; }
			public string Name { get; }
			public string TaxNumber
			{
				get
				{
					return string.Empty;
				}
			}

			public string StdIndustryCode
			{
				get
				{
					return string.Empty;
				}
			}

			public string ContactEmail
			{
				get
				{
					return string.Empty;
				}
			}

			public string ContactTel
			{
				get
				{
					return string.Empty;
				}
			}

			public string ExternalId
			{
				get
				{
					return string.Empty;
				}
			}

			/// <summary>
			/// Each company instance gets its own empty address.
			/// </summary>
			public IAddressInfo Address { get; } = new AddressInfo();

			public CompanyInfo(string companyId, string companyName)
			{
				Id = companyId;
				Name = companyName;
			}
		}

		/// <summary>
		/// Address in which every field is an empty string.
		/// </summary>
		private class AddressInfo : IAddressInfo
		{
			public string AddressLine1
			{
				get { return string.Empty; }
			}

			public string AddressLine2
			{
				get { return string.Empty; }
			}

			public string AddressLine3
			{
				get { return string.Empty; }
			}

			public string AddressLine4
			{
				get { return string.Empty; }
			}

			public string City
			{
				get { return string.Empty; }
			}

			public string State
			{
				get { return string.Empty; }
			}

			public string Postcode
			{
				get { return string.Empty; }
			}

			public string Country
			{
				get { return string.Empty; }
			}
		}

		/// <summary>
		/// Account descriptor built from the merchant id and currency: "m01" and "hkd" give Id
		/// "m01-HKD", AccountUserName "M01" and Currency "HKD". Status is always "ACTIVE", and the
		/// nickname and authorisation values are null.
		/// </summary>
		private class PaymentAccountInfo : IPaymentAccountInfo
		{

			public string Id { get; private set; }
			public string ServiceId { get { return AsiaPayProvider.SERVICE_ID; } }
			public string ServiceName { get { return AsiaPayProvider.SERVICE_NAME; } }
			public string AccountUserName { get; private set; }
			public string Currency { get; private set; }
			public string Nickname { get { return null; } }
			public string Status { get { return "ACTIVE"; } }
			public IPaymentAccountAuthInfo Authorisation { get; } = new AuthInfo();

			public PaymentAccountInfo(string merchantId, string currency)
			{
				// The char '-' is concatenated as text because the left operand is a string; a
				// null currency would throw at ToUpper.
				Id = merchantId + '-' + currency.ToUpper();
				AccountUserName = merchantId.ToUpper();
				Currency = currency.ToUpper();
			}

			private class AuthInfo : IPaymentAccountAuthInfo
			{
				public string ActivationLink
				{
					get { return null; }
				}
				public string AuthorisationCode
				{
					get { return null; }
				}
			}
		}

		/// <summary>
		/// The gateway base comes from the AsiaPayGatewayUrl app setting, falling back to a
		/// built-in host, and is read each time an endpoint property is accessed.
		/// </summary>
		private static class Constant
        {
            private static string GatewayUrl => System.Configuration.ConfigurationManager.AppSettings["AsiaPayGatewayUrl"] ?? "https://www.paydollar.com";
            public static string BaseUrlDplAPIEndpoint => GatewayUrl + "/b2c2/eng/merchant/api/DirectPaymentLinkApi.jsp";
            public static string BaseUrlOrderAPIEndpoint => GatewayUrl + "/b2c2/eng/merchant/api/orderApi.jsp";
        }

        /// <summary>
        /// Prefixes every message with "[ContextName] " and forwards it to the injected logger;
        /// with a null logger every call does nothing. The Log overloads flatten an object into one
        /// Info line per field, passing "&lt;null&gt;" to ToStringSafe for each value.
        /// </summary>
        private class ContextLogger
        {
            public string ContextName { get; }
            public ILogger Logger { get; }

            public ContextLogger(
                string contextName,
                ILogger logger)
            {
                ContextName = contextName;
                Logger = logger;
            }

            public void Log(string prefix, IOrganizationInfo organizationInfo)
            {
                Log(prefix + ".Id: " + organizationInfo.Id.ToStringSafe("<null>"));
                Log(prefix + ".Name: " + organizationInfo.Name.ToStringSafe("<null>"));
                Log(prefix + ".CrmId: " + organizationInfo.CrmId.ToStringSafe("<null>"));
                Log(prefix + ".AdminEmail: " + organizationInfo.AdminEmail.ToStringSafe("<null>"));
                Log(prefix + ".PrimaryCountry: " + organizationInfo.PrimaryCountry.ToStringSafe("<null>"));
                Log(prefix + ".DefaultLanguage: " + organizationInfo.DefaultLanguage.ToStringSafe("<null>"));
                Log(prefix + ".ExternalId: " + organizationInfo.ExternalId.ToStringSafe("<null>"));
            }

            public void Log(string prefix, ICompanyInfo companyInfo)
            {
                Log(prefix + ".Id: " + companyInfo.Id.ToStringSafe("<null>"));
                Log(prefix + ".Name: " + companyInfo.Name.ToStringSafe("<null>"));
                Log(prefix + ".TaxNumber: " + companyInfo.TaxNumber.ToStringSafe("<null>"));
                Log(prefix + ".StdIndustryCode: " + companyInfo.StdIndustryCode.ToStringSafe("<null>"));
                Log(prefix + ".ContactEmail: " + companyInfo.ContactEmail.ToStringSafe("<null>"));
                Log(prefix + ".ContactTel: " + companyInfo.ContactTel.ToStringSafe("<null>"));
                Log(prefix + ".ExternalId: " + companyInfo.ExternalId.ToStringSafe("<null>"));

                // The nested address is logged under the prefix extended with ".Address".
                Log(prefix + ".Address", companyInfo.Address);
            }

            public void Log(string prefix, IAddressInfo addressInfo)
            {
                Log(prefix + ".AddressLine1: " + addressInfo.AddressLine1.ToStringSafe("<null>"));
                Log(prefix + ".AddressLine2: " + addressInfo.AddressLine2.ToStringSafe("<null>"));
                Log(prefix + ".AddressLine3: " + addressInfo.AddressLine3.ToStringSafe("<null>"));
                Log(prefix + ".AddressLine4: " + addressInfo.AddressLine4.ToStringSafe("<null>"));
                Log(prefix + ".City: " + addressInfo.City.ToStringSafe("<null>"));
                Log(prefix + ".State: " + addressInfo.State.ToStringSafe("<null>"));
                Log(prefix + ".Postcode: " + addressInfo.Postcode.ToStringSafe("<null>"));
                Log(prefix + ".Country: " + addressInfo.Country.ToStringSafe("<null>"));
            }

            public void Log(string prefix, IPaymentAccountInfo accountInfo)
            {
                Log(prefix + ".Id: " + accountInfo.Id.ToStringSafe("<null>"));
                Log(prefix + ".ServiceId: " + accountInfo.ServiceId.ToStringSafe("<null>"));
                Log(prefix + ".ServiceName: " + accountInfo.ServiceName.ToStringSafe("<null>"));
                Log(prefix + ".AccountUserName: " + accountInfo.AccountUserName.ToStringSafe("<null>"));
                Log(prefix + ".Currency: " + accountInfo.Currency.ToStringSafe("<null>"));
                Log(prefix + ".Nickname: " + accountInfo.Nickname.ToStringSafe("<null>"));
                Log(prefix + ".Status: " + accountInfo.Status.ToStringSafe("<null>"));

                Log(prefix + ".Authorisation", accountInfo.Authorisation);
            }

            public void Log(string prefix, IPaymentAccountAuthInfo authorisationInfo)
            {
                Log(prefix + ".ActivationLink: " + authorisationInfo.ActivationLink.ToStringSafe("<null>"));
                Log(prefix + ".AuthorisationCode: " + authorisationInfo.AuthorisationCode.ToStringSafe("<null>"));
            }

			/// <summary>
			/// Writes one line per entry as "prefix.Parameters[key]: value", with each value
			/// written as it is.
			/// </summary>
			public void Log(string prefix, Dictionary<string, string> parameters)
			{
				foreach (var param in parameters)
				{
					Log(prefix + ".Parameters[" + param.Key + "]: " + param.Value);
				}
			}

            /// <summary>
            /// Log is an alias for Info.
            /// </summary>
            public void Log(string msg)
            {
                Info(msg);
            }

            public void Debug(string msg)
            {
                Logger?.Debug("[" + ContextName + "] " + msg);
            }

            public void Error(string msg)
            {
                Logger?.Error("[" + ContextName + "] " + msg);
            }

            public void Info(string msg)
            {
                Logger?.Info("[" + ContextName + "] " + msg);
            }

            public void Warning(string msg)
            {
                Logger?.Warning("[" + ContextName + "] " + msg);
            }
        }
		#endregion
		}
	}
}
