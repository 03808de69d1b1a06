namespace Sage.SF.Payment.UI.Interfaces
{
  /// <summary>
  /// Describes the payer's account as reported with a payment submission.
  /// </summary>
  public interface IDebtorAgentAccountInfo
  {
    /// <summary>
    /// Name of the scheme indicating which institution scheme applies to the identification of the agent/debtor account.
    /// </summary>
    string SchemaName { get; }

    /// <summary>
    /// Identification of the account. This could be a unique account identification, an identification that is unique within the identification scheme or an identification that is unique within a limited context.
    /// </summary>
    string Identification { get; }

    /// <summary>
    /// Identification of the last 4 digits of the account.
    /// Early adopters: AUS, NZL.
    /// </summary>
    string Last4Digits { get; }

    /// <summary>
    /// Indication of the brand or proditct type of the account.
    /// Early adopters: AUS, NZL.
    /// </summary>
    string Brand { get; }
  }
}
