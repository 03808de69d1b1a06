/*
 * Error codes for payment failures: zero means none, failures are negative.
 */
namespace Sage.SF.Payment.UI.Enums;

public enum PaymentError
{
    None = 0,
    NotFound = -1,
    Duplicate = -2,
    NonCancellable = -3,
    Other = -1000
}
