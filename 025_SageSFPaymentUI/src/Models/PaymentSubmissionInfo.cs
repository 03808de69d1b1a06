/*
 * Settable record of one submission against a payment, referenced through PaymentId, with nested
 * account and amount objects held as interfaces.
 */
using System;
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class PaymentSubmissionInfo : IPaymentSubmissionInfo
{
	public string Id { get; set; }
	public string PaymentId { get; set; }
	public string Status { get; set; }
	public string PaymentMethodUsed { get; set; }
	public string FailureReason { get; set; }
	public IReportingAmountInfo ReportingAmount { get; set; }
	/// <summary>
	/// Non-nullable, so it reads DateTime.MinValue when never set.
	/// </summary>
	public DateTime CreateDateTime { get; set; }
	public IDebtorAgentAccountInfo DebtorAccount { get; set; }
	public ICreditorAccountInfo CreditorAccount { get; set; }
	public IAmountInfo InstructedAmount { get; set; }
}
