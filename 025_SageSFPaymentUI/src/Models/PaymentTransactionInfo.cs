/*
 * Settable payment transaction record whose Id is fixed at construction and which the AsiaPay
 * converter fills.
 */
using System;
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class PaymentTransactionInfo : IPaymentTransactionInfo
{
	/// <summary>
	/// Leaves Id null, since Id has no setter.
	/// </summary>
	public PaymentTransactionInfo() {}
	public PaymentTransactionInfo(string id) => Id = id;
	/// <summary>
	/// Nested remittance, debtor and amount objects are assigned by reference, so the copy and
	/// source share them, unlike PaymentAccountInfo which copies its authorisation.
	/// </summary>
	public PaymentTransactionInfo(IPaymentTransactionInfo source)
	{
		Id = source.Id;
		EndToEndIdentifier = source.EndToEndIdentifier;
		RemittanceInformation = source.RemittanceInformation;
		DebtorAccount = source.DebtorAccount;
		InstructedAmount = source.InstructedAmount;
        DueDate = source.DueDate;
        InitiatedDate = source.InitiatedDate;
        UpdateDateTime = source.UpdateDateTime;
        PayNowUrl = source.PayNowUrl;
        Status = source.Status;
    }

	public string Id { get; }
	public string EndToEndIdentifier { get; set; }
	public IRemitInfo RemittanceInformation { get; set; }
	public IAccountContactInfo DebtorAccount { get; set; }
	public IAmountInfo InstructedAmount { get; set; }
    /// <summary>
    /// The three non-nullable dates read DateTime.MinValue when left unset.
    /// </summary>
    public DateTime DueDate { set; get; }
    public DateTime InitiatedDate { set; get; }
    public DateTime UpdateDateTime { set; get; }
    public string PayNowUrl { set; get; }
    public string Status { set; get; }
}
