/*
 * Builds a lookup of payment service providers by scanning the assembly that defines
 * IPaymentInServiceProvider, then lets COM clients list them, create one by id, and adjust the
 * process-wide TLS setting.
 */
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM
{
    using Models;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C7B5D712-B708-4E4D-B6D1-A2FF18CE57E0")]
    [ProgId("Sage.SF.Payment.UI.COM.PaymentInProviderFactory")]
    public class PaymentInProviderFactory : ICOMPaymentInProviderFactory
    {
        private Dictionary<string, ProviderInfo> _providerInfoLut = new Dictionary<string, ProviderInfo>();

        /// <summary>
        /// Every exported concrete class assignable to the interface gets a ProviderInfo keyed by
        /// its Id; Dictionary.Add throws if two types yield the same Id.
        /// </summary>
        public PaymentInProviderFactory()
        {
            var type = typeof(Sage.SF.Payment.UI.Interfaces.IPaymentInServiceProvider);
            foreach (var t in Assembly.GetAssembly(type).GetExportedTypes())
            {
                if (t.IsAbstract || !t.IsClass || !type.IsAssignableFrom(t)) continue;
                var providerInfo = new ProviderInfo(t);
                _providerInfoLut.Add(providerInfo.Id, providerInfo);
            }
        }

        public ICOMProviderInfoList GetProviderInfoList()
        {
            return new ProviderInfoList(_providerInfoLut.Values);
        }
        public ICOMPaymentInServiceProvider GetProvider(string providerId, ICOMProductInfo productInfo, ICOMLogger logger)
        {
            // An unknown providerId throws KeyNotFoundException from the indexer.
            return _providerInfoLut[providerId].Create(productInfo, logger);
        }
        /// <summary>
        /// True replaces the protocol set with TLS 1.2 alone; false ORs it in, so an existing Tls11
        /// setting becomes Tls11 | Tls12.
        /// </summary>
        public void UseSecurityProtocolTls12(bool enableExclusively)
        {
            if (enableExclusively)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            } else
            {
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
        }
    }
}
