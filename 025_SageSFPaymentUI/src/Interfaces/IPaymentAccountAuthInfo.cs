/*
 * Read-only activation link and authorisation code, exposed as a payment account's Authorisation.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IPaymentAccountAuthInfo
  {
    string ActivationLink { get; }

    string AuthorisationCode { get; }
  }
}
