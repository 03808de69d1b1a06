/*
 * A read-only contract of four free-form address lines plus city, state, postcode and country, all
 * as strings.
 */
namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// A postal address.
    /// </summary>
    public interface IAddressInfo
    {
        string AddressLine1 { get; }

        string AddressLine2 { get; }

        string AddressLine3 { get; }

        string AddressLine4 { get; }

        string City { get; }

        string State { get; }

        string Postcode { get; }

        string Country { get; }
    }
}
