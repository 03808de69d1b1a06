namespace Sage.SF.Payment.UI.Interfaces
{
  /// <summary>
  /// Representation of a payment account as used within UI contexts.
  /// </summary>
  public interface IPaymentAccountInfo
  {
    /// <summary>
    /// Identifies the account within this service provider, as used when listing accounts for a
    /// company.
    /// </summary>
    string Id { get; }

    string ServiceId { get; }

    string ServiceName { get; }

    string AccountUserName { get; }

    string Currency { get; }

    string Nickname { get; }

    string Status { get; }

    /// <summary>
    /// May carry an activation link or code when the account still needs authorising.
    /// </summary>
    IPaymentAccountAuthInfo Authorisation { get; }
  }
}
