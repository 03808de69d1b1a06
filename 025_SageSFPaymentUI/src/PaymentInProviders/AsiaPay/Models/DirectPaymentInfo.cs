/*
 * AsiaPay direct payment link record that ConvertToInfo reads for id, amount, currency,
 * references, status, link URL, due date and timestamps; the result, payer, card and redirect
 * fields are not read by that converter.
 */
using System;

namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay.Models
{
    public class DirectPaymentInfo
    {
        public string DplId { get; set; }
        public string CurrCode { get; set; }
        public string ResultCode { get; set; }
        public string ErrMsg { get; set; }
        public string PayType { get; set; }
        /// <summary>
        /// Nullable decimal in major currency units; ConvertToInfo multiplies it by 100.
        /// </summary>
        public decimal? Amount { get; set; }
        public string PayMethod { get; set; }
        public string OrderRef { get; set; }
        public string PayRef { get; set; }
        public string PanLast4 { get; set; }
        public string Lang {  get; set; }
        public string SuccessUrl { get; set; }
        public string FailUrl { get; set; }
        public string CancelUrl { get; set; }
        /// <summary>
        /// The three due date parts must together form a valid date for ConvertToInfo, and the
        /// default zeros do not.
        /// </summary>
        public int DueMonth { get; set; }
        public int DueDay { get; set; }
        public int DueYear { get; set; }
        public string Status { get; set; }
        public string DplUrl { get; set; }
        public string Remark { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime TxTime { get; set; }
    }
}
