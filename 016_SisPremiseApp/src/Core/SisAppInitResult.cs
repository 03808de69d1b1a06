/*
 * Groups a LicenseInfo and a System.Version as one result; both are plain settable properties and
 * stay null until assigned.
 */
namespace SisPremiseApp.Core
{
    internal class SisAppInitResult
    {
        public LicenseInfo LicenseInfo
        {
            get => _licenseInfo;
            set => _licenseInfo = value;
        }

        public System.Version Version
        {
            get => _version;
            set => _version = value;
        }

        private LicenseInfo _licenseInfo;
        private System.Version _version;
    }
}
