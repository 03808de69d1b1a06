/*
 * Activation link and authorisation code for a payment account; the copy constructor lets
 * PaymentAccountInfo duplicate its authorisation instead of sharing it.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class PaymentAccountAuthInfo : IPaymentAccountAuthInfo
{
	public PaymentAccountAuthInfo() {}
    public PaymentAccountAuthInfo(IPaymentAccountAuthInfo source)
	{
		ActivationLink = source.ActivationLink;
		AuthorisationCode = source.AuthorisationCode;
	}

	public string ActivationLink { get; set; }
	public string AuthorisationCode { get; set; }
}
