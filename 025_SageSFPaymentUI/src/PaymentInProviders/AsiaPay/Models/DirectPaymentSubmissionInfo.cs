/*
 * AsiaPay record of one submission against a direct payment link, tied to it by DplId and carrying
 * order status, references, amount, card, payer and origin details with creation and transaction
 * times.
 */
using System;

namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay.Models
{
    public class DirectPaymentSubmissionInfo
    {
        public string DplId { get; set; }
        public string OrderStatus { get; set; }
        public string OrderRef { get; set; }
        public string PayRef { get; set; }
        public string ActionType { get; set; }
        /// <summary>
        /// Nullable decimal in major units, like DirectPaymentInfo.Amount.
        /// </summary>
        public decimal? Amount { get; set; }
        public string CurrCode { get; set; }
        /// <summary>
        /// Plain int, so it reads zero when unset, unlike the string references above.
        /// </summary>
        public int OrderId { get; set; }
        public string PanLast4 { get; set; }
        public string ResultCode { get; set; }
        public string AuthId { get; set; }
        public string PayMethod { get; set; }
        public string PayerAuth { get; set; }
        public string SourceIp { get; set; }
        public string channelType { get; set; }
        public string IpCountry { get; set; }
        public string FailUrl { get; set; }
        public string CardIssuingCountry { get; set; }
        public string Remark { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime TxTime { get; set; }
    }
}
