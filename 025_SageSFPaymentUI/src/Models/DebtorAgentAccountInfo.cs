/*
 * Settable description of the payer's account as plain strings, including only the last four
 * digits.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class DebtorAgentAccountInfo : IDebtorAgentAccountInfo
{
	public string SchemaName { get; set; }
	public string Identification { get; set; }
	public string Last4Digits { get; set; }
	public string Brand { get; set; }
}
