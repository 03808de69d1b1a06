/*
 * Exposes a read-only amount and its currency; Amount may be null.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IAmountInfo
  {
    int? Amount { get; }

    string Currency { get; }
  }
}
