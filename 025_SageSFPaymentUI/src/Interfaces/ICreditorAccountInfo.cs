/*
 * Read-only servicer and account identifiers, used as a submission's creditor account.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface ICreditorAccountInfo
  {
    string ServicerId { get; }

    string ServicerName { get; }

    string AccountId { get; }
  }
}
