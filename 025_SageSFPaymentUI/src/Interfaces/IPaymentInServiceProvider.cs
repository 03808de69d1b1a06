using Sage.SF.Core.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Sage.SF.Payment.UI.Interfaces
{
  /// <summary>
  /// Entry point for a payment collection provider; state is kept in the supplied persistent store
  /// so onboarding need not be repeated.
  /// </summary>
  public interface IPaymentInServiceProvider
  {
    /// <summary>
    /// Returns an existing IPaymentInServiceClient, if previously created, based on the information held in the persistent storage.
    /// </summary>
    /// <param name="persistentStore">Storage area to save any state information.</param>
    /// <returns>Returns an existing client or null if not found in state information.</returns>
    IPaymentInServiceClient GetClient(IPersistentStore persistentStore);

    /// <summary>
    /// Returns an existing IPaymentInServiceClient, if previously created, based on the information held in the persistent storage.
    /// </summary>
    /// <param name="persistentStore">Storage area to save any state information.</param>
    /// <returns>Returns an existing client or null if not found in state information.</returns>
    Task<IPaymentInServiceClient> GetClientAsync(IPersistentStore persistentStore);

    /// <summary>
    /// Perform the onboarding process with the payment service provider which may involve launching one or more browser windows for the user interactions.
    /// This would give the Service Provider the opportunity to validate the credentials, link and configure your account. This method should only be called as a last resort when **first time** onboarding users.
    /// The "caller's" code may be blocked here until the onboarding is "completed" or "aborted" at some stage.
    /// At this stage the service provider connection should be configured ready for use.
    /// </summary>
    /// <param name="persistentStore">Storage area to save any state information, in order to avoid having to repeat the onboarding process.</param>
    /// <param name="companyInfo">The company data</param>
    /// <param name="primaryCountry">The country code of the company to driver what payment methods ties to provide</param>
    /// <param name="defaultLanguage">Default language/culture code</param>
    /// <param name="windowHandle">The handle of the calling window. This is required to be passed as the owner to any browser authentication UI windows that need to be created.</param>
    /// <param name="uiDispatcher">The UI Dispatcher (optional). If provided and <paramref name="windowHandle"/> is invalid, the UI dialog will use this dispatcher. If both <paramref name="windowHandle"/> and <paramref name="uiDispatcher"/> are null, an exception may occur.</param>
    IPaymentInServiceClient OnboardClient(IPersistentStore persistentStore, ICompanyInfo companyInfo, string primaryCountry, string defaultLanguage, nint windowHandle, Dispatcher uiDispatcher = null);

    /// <summary>
    /// Perform the onboarding process with the payment service provider which may involve launching one or more browser windows for the user interactions.
    /// This would give the Service Provider the opportunity to validate the credentials, link and configure your account. This method should only be called as a last resort when **first time** onboarding users.
    /// The "caller's" code may block here until the onboarding is "completed" or "aborted" at some stage.
    /// At this stage the service provider connection should be configured ready for use.
    /// </summary>
    /// <param name="persistentStore">Storage area to save any state information, in order to avoid having to repeat the onboarding process.</param>
    /// <param name="companyInfo">The company data</param>
    /// <param name="primaryCountry">The country code of the company to driver what payment methods ties to provide</param>
    /// <param name="defaultLanguage">Default language/culture code</param>
    /// <param name="windowHandle">The calling window handle. This is required to be passed as the owner to any browser authentication UI windows that need to be created.</param>
    /// <param name="uiDispatcher">The UI Dispatcher (optional). If provided and <paramref name="windowHandle"/> is invalid, the UI dialog will use this dispatcher. If both <paramref name="windowHandle"/> and <paramref name="uiDispatcher"/> are null, an exception may occur.</param>
    Task<IPaymentInServiceClient> OnboardClientAsync(IPersistentStore persistentStore, ICompanyInfo companyInfo, string primaryCountry, string defaultLanguage, nint windowHandle, Dispatcher uiDispatcher = null);
  }
}
