/*
 * Currency paired with a nullable integer amount, which the AsiaPay converter fills scaled by 100.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class AmountInfo : IAmountInfo
{
	public AmountInfo() {}
    public AmountInfo(IAmountInfo source)
	{
		Currency = source.Currency;
		Amount = source.Amount;
	}

	public string Currency { get; set; }
	public int? Amount { get; set; }
}
