/*
 * Reporting amount: paid amounts, currency, optional conversion rate and a timestamp.
 */
using System;
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class ReportingAmountInfo : IReportingAmountInfo
{
	public IAmountPaidInfo Amount { get; set; }
	public string Currency { get; set; }
	public decimal? ConversionRate { get; set; }
	public DateTime DateTimeAsDT { get; set; }
}
