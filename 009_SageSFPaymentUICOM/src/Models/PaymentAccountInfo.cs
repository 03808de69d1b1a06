/*
 * Carries a payment account's details across COM as a flat, settable object and converts to and
 * from IPaymentAccountInfo. Copying in lifts the two fields of the nested Authorisation onto this
 * object. CreateInfo returns views that read these properties live, so later changes made through
 * COM show through them.
 */
using System;
using System.Runtime.InteropServices;
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.COM.Models
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("97CCB97A-6309-4AC5-93D4-BBD3C2742B52")]
  [ProgId("Sage.SF.Payment.UI.COM.Models.PaymentAccountInfo")]
  public class PaymentAccountInfo : ICOMPaymentAccountInfo
  {
    /// <summary>
    /// Only the internal copying constructor sets Id; instances created through COM keep it null,
    /// and so does any view made from them.
    /// </summary>
    public string Id { get; }

    public string ServiceId { get; set; }

    public string ServiceName { get; set; }

    public string AccountUserName { get; set; }

    public string Currency { get; set; }

    public string Nickname { get; set; }

    public string Status { get; set; }

    public string ActivationLink { get; set; }

    public string AuthorisationCode { get; set; }


    public PaymentAccountInfo()
    {
    }

    internal PaymentAccountInfo(IPaymentAccountInfo info)
    {
      Id = info.Id;
      ServiceId = info.ServiceId;
      ServiceName = info.ServiceName;
      AccountUserName = info.AccountUserName;
      Currency = info.Currency;
      Nickname = info.Nickname;
      Status = info.Status;
      // A null Authorisation leaves both fields null. The view still supplies a non-null
      // Authorisation object, so a round trip turns a missing Authorisation into one whose two
      // values are null.
      ActivationLink = info.Authorisation?.ActivationLink;
      AuthorisationCode = info.Authorisation?.AuthorisationCode;
    }

    /// <summary>
    /// Each call makes a new view, but every view reads this same instance, so none of them drifts
    /// from it or from the others.
    /// </summary>
    internal IPaymentAccountInfo CreateInfo() => new ActualPaymentAccountInfo(this);

    private class ActualPaymentAccountInfo : IPaymentAccountInfo
    {
      private readonly PaymentAccountInfo _paymentAccountInfo;

      public string Id => _paymentAccountInfo.Id;

      public string ServiceId => _paymentAccountInfo.ServiceId;

      public string ServiceName => _paymentAccountInfo.ServiceName;

      public string AccountUserName => _paymentAccountInfo.AccountUserName;

      public string Currency => _paymentAccountInfo.Currency;

      public string Nickname => _paymentAccountInfo.Nickname;

      public string Status => _paymentAccountInfo.Status;

      public IPaymentAccountAuthInfo Authorisation { get; }

      public ActualPaymentAccountInfo(PaymentAccountInfo paymentAccountInfo)
      {
        _paymentAccountInfo = paymentAccountInfo;

        Authorisation = new ActualPaymentAccountAuthInfo(paymentAccountInfo);
      }
    }

    private class ActualPaymentAccountAuthInfo : IPaymentAccountAuthInfo
    {
      private readonly PaymentAccountInfo _paymentAccountInfo;

      public string ActivationLink => _paymentAccountInfo.ActivationLink;

      public string AuthorisationCode => _paymentAccountInfo.AuthorisationCode;


      public ActualPaymentAccountAuthInfo(PaymentAccountInfo paymentAccountInfo)
      {
        _paymentAccountInfo = paymentAccountInfo;
      }
    }
  }
}
