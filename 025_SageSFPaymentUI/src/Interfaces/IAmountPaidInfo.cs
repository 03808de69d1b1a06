/*
 * Read-only net amount and fee, either of which may be null.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IAmountPaidInfo
  {
    int? NetAmount { get; }

    int? Fee { get; }
  }
}
