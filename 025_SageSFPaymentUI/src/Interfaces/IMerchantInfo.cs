/*
 * Read-only merchant and app identifiers together with a password.
 */
namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IMerchantInfo
  {
    string MerchantId { get; }

    string MerchantAppId { get; }

    string Password { get; }
  }
}
