/*
 * Settable payment account record whose Id is fixed at construction; copying from another
 * IPaymentAccountInfo builds a new PaymentAccountAuthInfo, so changes to the copy's authorisation
 * do not reach the source.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class PaymentAccountInfo : IPaymentAccountInfo
{
	public PaymentAccountInfo(string paymentId) => Id = paymentId;
	public PaymentAccountInfo(IPaymentAccountInfo source)
	{
		Id = source.Id;
		ServiceId = source.ServiceId;
		ServiceName = source.ServiceName;
		AccountUserName = source.AccountUserName;
		Currency = source.Currency;
		Nickname = source.Nickname;
		Status = source.Status;
		// A null source.Authorisation makes this constructor throw, so any copied account must
		// have an authorisation.
		Authorisation = new PaymentAccountAuthInfo(source.Authorisation);
	}

	public string Id { get; }
	public string ServiceId { get; set; }
	public string ServiceName { get; set; }
	public string AccountUserName { get; set; }
	public string Currency { get; set; }
	public string Nickname { get; set; }
	public string Status { get; set; }
	public IPaymentAccountAuthInfo Authorisation { get; set; }
}
