/*
 * Application-level error codes, where NoLicenseFound is -1, well apart from CoreErrorCode's -1000
 * range.
 */
namespace SisPremiseApp
{
    public enum ErrorCode
    {
        NoLicenseFound = -1,
    }
}
