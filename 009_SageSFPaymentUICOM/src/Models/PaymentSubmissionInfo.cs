/*
 * Moves a payment submission between IPaymentSubmissionInfo and a flat COM-visible object built
 * only from strings, integers, decimals and booleans. Each nullable amount becomes a Has* flag
 * plus a value, and each DateTime becomes separate year-to-second fields plus a private
 * DateTimeKind. The copying constructor does the flattening. CreateInfo rebuilds the nested
 * interfaces as views over this object; the views read strings and amounts live but build their
 * DateTime values once, when the view is made.
 */
using System;
using System.Runtime.InteropServices;
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.COM.Models
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("03BF1E36-D420-4514-8B7B-EAC50BD8972C")]
  [ProgId("Sage.SF.Payment.UI.COM.Models.PaymentSubmissionInfo")]
  public class PaymentSubmissionInfo : ICOMPaymentSubmissionInfo
  {
    public string Id { get; set; }

    public string PaymentId { get; set; }

    public string Status { get; set; }

    public string PaymentMethod { get; set; }

    public string FailureReason { get; set; }

    public string DebtorAgentSchemaName { get; set; }

    public string DebtorAgentIdentification { get; set; }

    public string DebtorAgentLast4Digits { get; set; }

    public string DebtorAgentBrand { get; set; }

    public string CreditorServicerId { get; set; }

    public string CreditorServicerName { get; set; }

    public string CreditorAccountId { get; set; }

    /// <summary>
    /// The flag says whether ReportingNetAmount holds a value; the view yields null when the flag
    /// is false, whatever the number is. For example, a NetAmount of 1500 copies in as true and
    /// 1500 and reads back as 1500, while a null copies in as false and 0 and reads back as null.
    /// HasReportingFee, HasReportingConversionRate and HasInstructedAmount pair with their values
    /// the same way.
    /// </summary>
    public bool HasReportingNetAmount { get; set; }
    public Int32 ReportingNetAmount { get; set; }

    public bool HasReportingFee { get; set; }
    public Int32 ReportingFee { get; set; }

    public bool HasReportingConversionRate { get; set; }
    public Decimal ReportingConversionRate { get; set; }

    public string ReportingCurrency { get; set; }

    /// <summary>
    /// The ReportingDate* and CreateDate* fields hold only whole seconds, so any fraction of a
    /// second is lost on a round trip. The view rebuilds each date with the DateTime constructor,
    /// which throws ArgumentOutOfRangeException during CreateInfo if the parts form no valid date,
    /// such as a month of 13.
    /// </summary>
    public int ReportingDateYear { get; set; }

    public int ReportingDateMonth { get; set; }

    public int ReportingDateDay { get; set; }

    public int ReportingDateHour { get; set; }

    public int ReportingDateMinute { get; set; }

    public int ReportingDateSecond { get; set; }

    /// <summary>
    /// Private and not exposed to COM, so the kind survives only a copy made from an
    /// IPaymentSubmissionInfo. Otherwise it stays at its default, DateTimeKind.Unspecified.
    /// </summary>
    private DateTimeKind _reportingDateKind;

    public bool HasInstructedAmount { get; set; }
    public Int32 InstructedAmount { get; set; }

    public string InstructedAmountCurrency { get; set; }

    public int CreateDateYear { get; set; }

    public int CreateDateMonth { get; set; }

    public int CreateDateDay { get; set; }

    public int CreateDateHour { get; set; }

    public int CreateDateMinute { get; set; }

    public int CreateDateSecond { get; set; }

    private DateTimeKind _createDateKind;

    /// <summary>
    /// Year, month and day start at 1 because the DateTime constructor rejects 0 for them. With
    /// hour, minute and second left at 0, an untouched instance yields DateTime.MinValue's value
    /// with unspecified kind for both dates.
    /// </summary>
    public PaymentSubmissionInfo()
    {
      ReportingDateYear = 1;
      ReportingDateMonth = 1;
      ReportingDateDay = 1;
      CreateDateYear = 1;
      CreateDateMonth = 1;
      CreateDateDay = 1;
    }

    internal PaymentSubmissionInfo(IPaymentSubmissionInfo info)
    {
      Id = info.Id;
      PaymentId = info.PaymentId;
      Status = info.Status;
      PaymentMethod = info.PaymentMethodUsed;
      FailureReason = info.FailureReason;
      // A missing debtor or creditor account leaves its string fields null. The view always
      // supplies non-null account objects, so a null account reads back as an object whose fields
      // are all null.
      DebtorAgentSchemaName = info.DebtorAccount?.SchemaName;
      DebtorAgentIdentification = info.DebtorAccount?.Identification;
      DebtorAgentLast4Digits = info.DebtorAccount?.Last4Digits;
      DebtorAgentBrand = info.DebtorAccount?.Brand;
      CreditorServicerId = info.CreditorAccount?.ServicerId;
      CreditorServicerName = info.CreditorAccount?.ServicerName;
      CreditorAccountId = info.CreditorAccount?.AccountId;
      HasReportingNetAmount = info.ReportingAmount?.Amount?.NetAmount != null;
      ReportingNetAmount = info.ReportingAmount?.Amount?.NetAmount ?? 0;
      HasReportingFee = info.ReportingAmount?.Amount?.Fee != null;
      ReportingFee = info.ReportingAmount?.Amount?.Fee ?? 0;
      HasReportingConversionRate = info.ReportingAmount?.ConversionRate != null;
      ReportingConversionRate = info.ReportingAmount?.ConversionRate ?? 0;
      ReportingCurrency = info.ReportingAmount?.Currency;
      // With no ReportingAmount, the date parts fall back to 1, 1, 1, 0, 0, 0, the smallest values
      // the DateTime constructor accepts, so the view can still build DateTimeAsDT. The round trip
      // then reports a ReportingAmount whose amounts, rate and currency are null and whose date
      // equals DateTime.MinValue.
      ReportingDateYear = info.ReportingAmount?.DateTimeAsDT.Year ?? 1;
      ReportingDateMonth = info.ReportingAmount?.DateTimeAsDT.Month ?? 1;
      ReportingDateDay = info.ReportingAmount?.DateTimeAsDT.Day ?? 1;
      ReportingDateHour = info.ReportingAmount?.DateTimeAsDT.Hour ?? 0;
      ReportingDateMinute = info.ReportingAmount?.DateTimeAsDT.Minute ?? 0;
      ReportingDateSecond = info.ReportingAmount?.DateTimeAsDT.Second ?? 0;
      _reportingDateKind = info.ReportingAmount?.DateTimeAsDT.Kind ?? DateTimeKind.Unspecified;
      HasInstructedAmount = info.InstructedAmount?.Amount != null;
      InstructedAmount = info.InstructedAmount?.Amount ?? 0;
      InstructedAmountCurrency = info.InstructedAmount?.Currency;
      // CreateDateTime is a non-nullable DateTime, so it is copied without fallbacks.
      CreateDateYear = info.CreateDateTime.Year;
      CreateDateMonth = info.CreateDateTime.Month;
      CreateDateDay = info.CreateDateTime.Day;
      CreateDateHour = info.CreateDateTime.Hour;
      CreateDateMinute = info.CreateDateTime.Minute;
      CreateDateSecond = info.CreateDateTime.Second;
      _createDateKind = info.CreateDateTime.Kind;
    }

    /// <summary>
    /// Each call returns a new view sharing this instance. Its strings and amounts follow later
    /// property changes, but its two dates do not.
    /// </summary>
    internal IPaymentSubmissionInfo CreateInfo() => new ActualPaymentSubmissionInfo(this);

    private class ActualPaymentSubmissionInfo : IPaymentSubmissionInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      public string Id => _paymentSubmissionInfo.Id;

      public string PaymentId => _paymentSubmissionInfo.PaymentId;

      public string Status => _paymentSubmissionInfo.Status;

      public string PaymentMethodUsed => _paymentSubmissionInfo.PaymentMethod;

      public string FailureReason => _paymentSubmissionInfo.FailureReason;

      public IDebtorAgentAccountInfo DebtorAccount { get; }

      public ICreditorAccountInfo CreditorAccount { get; }

      public IReportingAmountInfo ReportingAmount { get; }

      public IAmountInfo InstructedAmount { get; }

      public DateTime CreateDateTime { get; }

      public ActualPaymentSubmissionInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;

        DebtorAccount = new ActualDebtorAgentAccountInfo(_paymentSubmissionInfo);
        CreditorAccount = new ActualCreditorAccountInfo(_paymentSubmissionInfo);
        ReportingAmount = new ActualReportingAmountInfo(_paymentSubmissionInfo);
        InstructedAmount = new ActualAmountInfo(_paymentSubmissionInfo);
        // Built once here, so this view does not see CreateDate* changes made after CreateInfo;
        // ReportingAmount's DateTimeAsDT below follows the same rule.
        CreateDateTime = new DateTime(
            _paymentSubmissionInfo.CreateDateYear,
            _paymentSubmissionInfo.CreateDateMonth,
            _paymentSubmissionInfo.CreateDateDay,
            _paymentSubmissionInfo.CreateDateHour,
            _paymentSubmissionInfo.CreateDateMinute,
            _paymentSubmissionInfo.CreateDateSecond,
            _paymentSubmissionInfo._createDateKind);
      }
    }

    private class ActualDebtorAgentAccountInfo : IDebtorAgentAccountInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      public string SchemaName => _paymentSubmissionInfo.DebtorAgentSchemaName;

      public string Identification => _paymentSubmissionInfo.DebtorAgentIdentification;

      public string Last4Digits => _paymentSubmissionInfo.DebtorAgentLast4Digits;

      public string Brand => _paymentSubmissionInfo.DebtorAgentBrand;


      public ActualDebtorAgentAccountInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;
      }
    }

    private class ActualCreditorAccountInfo : ICreditorAccountInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      public string ServicerId => _paymentSubmissionInfo.CreditorServicerId;

      public string ServicerName => _paymentSubmissionInfo.CreditorServicerName;

      public string AccountId => _paymentSubmissionInfo.CreditorAccountId;


      public ActualCreditorAccountInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;
      }
    }

    private class ActualReportingAmountInfo : IReportingAmountInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      public IAmountPaidInfo Amount { get; }

      public string Currency => _paymentSubmissionInfo.ReportingCurrency;

      /// <summary>
      /// Returns null when the flag is false, so a rate of 0 stays distinct from no rate.
      /// </summary>
      public decimal? ConversionRate =>
        _paymentSubmissionInfo.HasReportingConversionRate ?
            (decimal?)_paymentSubmissionInfo.ReportingConversionRate : null;

      public DateTime DateTimeAsDT { get; }

      public ActualReportingAmountInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;

        Amount = new ActualAmountPaidInfo(_paymentSubmissionInfo);
        DateTimeAsDT = new DateTime(
            _paymentSubmissionInfo.ReportingDateYear,
            _paymentSubmissionInfo.ReportingDateMonth,
            _paymentSubmissionInfo.ReportingDateDay,
            _paymentSubmissionInfo.ReportingDateHour,
            _paymentSubmissionInfo.ReportingDateMinute,
            _paymentSubmissionInfo.ReportingDateSecond,
            _paymentSubmissionInfo._reportingDateKind);
      }
    }

    private class ActualAmountPaidInfo : IAmountPaidInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      /// <summary>
      /// Reads the flag and the value on every access. Setting HasReportingNetAmount or
      /// HasReportingFee to false through COM therefore makes these return null, even while the
      /// number fields still hold values.
      /// </summary>
      public int? NetAmount =>
        _paymentSubmissionInfo.HasReportingNetAmount ?
            (int?)_paymentSubmissionInfo.ReportingNetAmount : null;

      public int? Fee =>
        _paymentSubmissionInfo.HasReportingFee ?
            (int?)_paymentSubmissionInfo.ReportingFee : null;


      public ActualAmountPaidInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;
      }
    }

    private class ActualAmountInfo : IAmountInfo
    {
      private readonly PaymentSubmissionInfo _paymentSubmissionInfo;

      /// <summary>
      /// Returns null when HasInstructedAmount is false; Currency is passed through as it is, null
      /// included.
      /// </summary>
      public int? Amount =>
        _paymentSubmissionInfo.HasInstructedAmount ?
            (int?)_paymentSubmissionInfo.InstructedAmount : null;

      public string Currency => _paymentSubmissionInfo.InstructedAmountCurrency;


      public ActualAmountInfo(PaymentSubmissionInfo paymentSubmissionInfo)
      {
        _paymentSubmissionInfo = paymentSubmissionInfo;
      }
    }
  }
}
