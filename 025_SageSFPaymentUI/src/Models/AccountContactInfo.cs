/*
 * Mutable contact record whose Id is set only at construction and stays null with the
 * parameterless constructor.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class AccountContactInfo : IAccountContactInfo
{
	public AccountContactInfo() { }
	public AccountContactInfo(string id) => Id = id;
	/// <summary>
	/// Copies all four fields from another contact; a null source throws.
	/// </summary>
	public AccountContactInfo(IAccountContactInfo source)
	{
		Id = source.Id;
		Name = source.Name;
		EmailAddress = source.EmailAddress;
		CustomerId = source.CustomerId;
	}

	public string Id { get; }
	public string Name { get; set; }
	public string EmailAddress { get; set; }
	public string CustomerId { get; set; }
}
