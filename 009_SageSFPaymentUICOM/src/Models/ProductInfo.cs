/*
 * Collects product details and two string-to-string maps from a COM client, then hands them to
 * internal code as IProductInfo through CreateInfo. The returned adapter forwards every property
 * to this instance when it is read. It also exposes the very same dictionaries, so values set
 * after CreateInfo, through either side, are seen by both.
 */
using Sage.SF.Core.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Provides a COM-visible container for product information.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("291AD967-441F-4564-BE4C-972AC26984F9")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.ProductInfo")]
    public class ProductInfo : ICOMProductInfo
    {
        /// <inheritdoc/>
        public string ProductName { get; set; }

        /// <inheritdoc/>
        public string ProductId { get; set; }

        /// <inheritdoc/>
        public string ProviderId { get; set; }

        /// <inheritdoc/>
        public string ProductSigningKey { get; set; }

        /// <inheritdoc/>
        public string SerialNumber { get; set; }

        /// <inheritdoc/>
        public void SetLicenseData(string key, string value)
        {
            // Indexer assignment adds or overwrites, so a repeated key keeps the last value; a
            // null key throws ArgumentNullException.
            _licenseData[key] = value;
        }

        /// <inheritdoc/>
        public void SetClientData(string key, string value)
        {
            _clientData[key] = value;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="IProductInfo"/> from this instance.
        /// </summary>
        /// <returns>Instance of <see cref="IProductInfo"/>.</returns>
        internal IProductInfo CreateInfo()
        {
            return new ActualProductInfo(this);
        }

        /// <summary>
        /// Created here and never replaced, so every adapter from CreateInfo shares these
        /// instances.
        /// </summary>
        private Dictionary<string, string> _licenseData = new Dictionary<string, string>();
        private Dictionary<string, string> _clientData = new Dictionary<string, string>();

        private class ActualProductInfo : IProductInfo
        {
            private readonly ProductInfo _productInfo;

            public string ProductName => _productInfo.ProductName;

            public string ProductId => _productInfo.ProductId;

            public string ProviderId => _productInfo.ProviderId;

            public string ProductSigningKey => _productInfo.ProductSigningKey;

            public string SerialNumber => _productInfo.SerialNumber;

            /// <summary>
            /// Returns the owner's dictionary itself rather than a copy, so callers of IProductInfo
            /// can modify it.
            /// </summary>
            public Dictionary<string, string> LicenseData => _productInfo._licenseData;

            public Dictionary<string, string> ClientData => _productInfo._clientData;

            public ActualProductInfo(ProductInfo productInfo)
            {
                _productInfo = productInfo;
            }
        }
    }
}
