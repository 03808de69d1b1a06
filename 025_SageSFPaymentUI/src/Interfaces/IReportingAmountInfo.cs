/*
 * Read-only paid amount with its currency and an optional conversion rate.
 */
using System;

namespace Sage.SF.Payment.UI.Interfaces
{
	public interface IReportingAmountInfo
	{
		IAmountPaidInfo Amount { get; }
    string Currency {get;}
    decimal? ConversionRate{get;}
    DateTime DateTimeAsDT {get;}
}
}
