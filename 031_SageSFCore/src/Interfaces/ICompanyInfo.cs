/*
 * Declares only getters, so code holding an ICompanyInfo can read the company's details but cannot
 * change them through it.
 */
namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// A company of the host application.
    /// </summary>
    public interface ICompanyInfo
    {
        string Id { get; }

        string Name { get; }

        string TaxNumber { get; }

        string StdIndustryCode { get; }

        string ContactEmail { get; }

        string ContactTel { get; }

        string ExternalId { get; }

        /// <summary>
        /// The address is a nested IAddressInfo, not flat string fields.
        /// </summary>
        IAddressInfo Address { get; }
    }
}
