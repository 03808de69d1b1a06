/*
 * Read-only contact details for an account, including its customer identifier.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
    public interface IAccountContactInfo
    {
        string Id { get; }
        string Name { get; }
        string EmailAddress { get; }
        string CustomerId { get; }
    }
}
