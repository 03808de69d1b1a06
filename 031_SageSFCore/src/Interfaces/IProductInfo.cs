using System.Collections.Generic;

namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// The host product that calls a service provider, with its licence and client data.
    /// </summary>
    public interface IProductInfo
    {
        string ProductName { get; }

        string ProductId { get; }

        string ProviderId { get; }

        string ProductSigningKey { get; }

        string SerialNumber { get; }

        Dictionary<string, string> LicenseData { get; }

        Dictionary<string, string> ClientData { get; }
    }
}
