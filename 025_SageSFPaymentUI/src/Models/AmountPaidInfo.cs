/*
 * Net amount and fee of a payment, both nullable integers.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class AmountPaidInfo : IAmountPaidInfo
{
	public int? NetAmount { get; set; }
	public int? Fee { get; set; }
}
