/*
 * Read-only payment transaction combining remittance, debtor, instructed amount, dates and status;
 * its three DateTime values are non-nullable, unlike the amounts.
 */
using System;

namespace Sage.SF.Payment.UI.Interfaces
{
  public interface IPaymentTransactionInfo
  {
    string Id { get; }

    string EndToEndIdentifier { get; }

    IRemitInfo RemittanceInformation { get; }

    IAccountContactInfo DebtorAccount { get; }

    IAmountInfo InstructedAmount { get; }

    DateTime DueDate { get; }

    DateTime InitiatedDate { get; }

    DateTime UpdateDateTime { get; }

    string PayNowUrl { get; }

    string Status { get; }
  }
}
