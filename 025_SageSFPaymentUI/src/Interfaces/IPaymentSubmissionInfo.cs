/*
 * Read-only record of one submission against a payment, linked back through PaymentId and built
 * from the reporting amount, debtor, creditor and instructed amount views.
 */
using System;

namespace Sage.SF.Payment.UI.Interfaces
{
	public interface IPaymentSubmissionInfo
	{
		string Id { get; }

		string PaymentId { get; }

		string Status { get; }

		string PaymentMethodUsed { get; }

		string FailureReason { get; }

		IReportingAmountInfo ReportingAmount { get; }

		DateTime CreateDateTime { get; }

		IDebtorAgentAccountInfo DebtorAccount { get; }

		ICreditorAccountInfo CreditorAccount { get; }

		IAmountInfo InstructedAmount { get; }
	}
}
