/*
 * Holds one license's product code and serial number, plus its extra and general property strings.
 * Both strings go into one property set as subsets named "Extra" and "General".
 */
using BRIRITOR.Phoenix.Infrastructure.Common.Utils;

namespace SisPremiseApp.Core
{
    internal class LicenseInfo
    {
        private string _productCode = null;
        private string _productSno = null;
        private PropertySetVer1 _properties = new PropertySetVer1();

        public LicenseInfo(string productCode, string productSno, string extraProp, string generalProp)
        {
            _productCode = productCode;
            _productSno = productSno;
            _properties.AddSubSet("Extra", extraProp);
            _properties.AddSubSet("General", generalProp);
        }

        public string ProductCode
        {
            get
            {
                return _productCode;
            }
        }

        public string ProductSno
        {
            get
            {
                return _productSno;
            }
        }

        /// <summary>
        /// Passes the name straight to the property set's indexer, so lookup rules and missing-name
        /// handling are the set's own.
        /// </summary>
        public string Properties(string propertyName)
        {
            return _properties[propertyName];
        }
    }
}
