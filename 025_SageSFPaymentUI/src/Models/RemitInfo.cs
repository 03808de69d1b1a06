/*
 * Remittance reference and description; the AsiaPay converter fills them from the order reference
 * and remark.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class RemitInfo : IRemitInfo
{
	public RemitInfo() {}
	public RemitInfo(IRemitInfo source)
	{
		Reference = source.Reference;
		Description = source.Description;
	}

	public string Reference { get; set; }
	public string Description { get; set; }
}
