/*
 * COM facade over one payment service provider that hands out client wrappers and routes two
 * concerns back to the COM caller through events. Storage reads and writes requested by the
 * provider go through a private store that raises PersistentStoreRead and PersistentStoreWrite, so
 * the COM host supplies the actual storage. Exceptions from guarded calls are caught by a private
 * sentinel and raised as ExceptionCaught with a numeric error code when a handler is attached, or
 * rethrown when none is. Clients created here share this provider's sentinel.
 */
using Sage.SF.Core.Interfaces;
using Sage.SF.Payment.UI.COM.Internal;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace Sage.SF.Payment.UI.COM
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICOMPersistentStoreEvents), typeof(ICOMExceptionEvents))]
    [Guid("92316B17-6899-4FDA-B859-E66A5C39A843")]
    [ProgId("Sage.SF.Payment.UI.COM.PaymentInServiceProvider")]
    public class PaymentInServiceProvider : ICOMPaymentInServiceProvider
    {
        private readonly Interfaces.IPaymentInServiceProvider _serviceProvider;
        private readonly IPersistentStore _persistentStore;
        private readonly IExceptionSentinel _exceptionSentinel;

        public event PersistentStoreAccessDelegate PersistentStoreRead;
        public event PersistentStoreAccessDelegate PersistentStoreWrite;
        public event ExceptionCaughtEventHandler ExceptionCaught;

        public PaymentInServiceProvider() { }

        /// <summary>
        /// Store and sentinel hold a back reference to this instance so they can raise its events;
        /// they are created once and reused for every client.
        /// </summary>
        internal PaymentInServiceProvider(Interfaces.IPaymentInServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _persistentStore = new PersistentStore(this);
            _exceptionSentinel = new ExceptionSentinel(this);
        }

        public ICOMPaymentInServiceClient GetClient()
        {
            return _exceptionSentinel.Guard<PaymentInServiceClient>(() => {
                var client = _serviceProvider.GetClient(_persistentStore);
                // A null client from the provider is passed on as null rather than wrapped.
                return client != null ? new PaymentInServiceClient(client, _exceptionSentinel) : null;
            });
        }
        public ICOMPaymentInServiceClient OnboardClient(Models.ICOMCompanyInfo company, string primaryCountry, string defaultLanguage)
        {
            return _exceptionSentinel.Guard<PaymentInServiceClient>(() => {
                var dispatcher = Dispatcher.CurrentDispatcher;
                // This passes the main window handle, as AccountSetup does.
                var mainWindow = Process.GetCurrentProcess().MainWindowHandle;
                // The company must be the CompanyInfo class; its CreateInfo result is what the
                // wrapped provider receives.
                var client = _serviceProvider.OnboardClient(_persistentStore, ((Models.CompanyInfo)company).CreateInfo(), primaryCountry, defaultLanguage, mainWindow, dispatcher);
                return client != null ? new PaymentInServiceClient(client, _exceptionSentinel) : null;
            });
        }

        private class PersistentStore : IPersistentStore
        {
            private readonly PaymentInServiceProvider _serviceProvider;

            public PersistentStore(PaymentInServiceProvider serviceProvider)
            {
                _serviceProvider = serviceProvider;
            }

            /// <summary>
            /// The handler is expected to fill in Value on the passed object; without a handler, or
            /// if it leaves Value unset, the result is null.
            /// </summary>
            public string ReadValue(string key)
            {
                var data = new PersistentStoreData { Key = key };
                _serviceProvider.PersistentStoreRead?.Invoke(data);
                return data.Value;
            }

            public void WriteValue(string key, string value)
            {
                var data = new PersistentStoreData { Key = key, Value = value };
                _serviceProvider.PersistentStoreWrite?.Invoke(data);
            }
        }

        private class ExceptionSentinel : IExceptionSentinel
        {
            private readonly PaymentInServiceProvider _serviceProvider;

            public ExceptionSentinel(PaymentInServiceProvider serviceProvider)
            {
                _serviceProvider = serviceProvider;
            }

            /// <summary>
            /// PaymentException keeps its own Error code, and any other exception is reported as
            /// PaymentError.Other. Checking for a handler before invoking means an unobserved
            /// failure is rethrown with its stack intact rather than swallowed.
            /// </summary>
            public void Guard(Action action)
            {
                try
                {
                    action();
                } catch (Exceptions.PaymentException e)
                {
                    if (_serviceProvider.ExceptionCaught == null)
                        throw;
                    _serviceProvider.ExceptionCaught?.Invoke(e.Message, e.ToString(), (int)e.Error);
                } catch (Exception e)
                {
                    if (_serviceProvider.ExceptionCaught == null)
                        throw;
                    _serviceProvider.ExceptionCaught?.Invoke(e.Message, e.ToString(), (int)Enums.PaymentError.Other);
                }
            }
            
            public TResult Guard<TResult>(Func<TResult> action)
            {
                try {
                    return action();
                }
                catch (Exceptions.PaymentException e)
                {
                    if (_serviceProvider.ExceptionCaught == null)
                        throw;
                    _serviceProvider.ExceptionCaught?.Invoke(e.Message, e.ToString(), (int)e.Error);
                } catch (Exception e)
                {
                    if (_serviceProvider.ExceptionCaught == null)
                        throw;
                    _serviceProvider.ExceptionCaught?.Invoke(e.Message, e.ToString(), (int)Enums.PaymentError.Other);
                }
                // Reached only when a handler took the exception, so callers receive null or zero
                // rather than an exception.
                return default(TResult);
            }
        }
    }
}
