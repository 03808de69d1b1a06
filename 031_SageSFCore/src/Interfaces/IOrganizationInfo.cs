namespace Sage.SF.Core.Interfaces
{
    /// <summary>
    /// The organization a service client is authenticated for.
    /// </summary>
    public interface IOrganizationInfo
    {
        string Id { get; }

        string Name { get; }

        string CrmId { get; }

        string AdminEmail { get; }

        string PrimaryCountry { get; }

        string DefaultLanguage { get; }

        string ExternalId { get; }
    }
}
