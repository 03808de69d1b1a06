/*
 * Read-only reference and description, exposed as a transaction's remittance information.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IRemitInfo
  {
    string Reference { get; }

    string Description { get; }
  }
}
