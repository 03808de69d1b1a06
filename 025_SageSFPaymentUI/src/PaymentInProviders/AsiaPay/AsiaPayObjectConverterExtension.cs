/*
 * Maps an AsiaPay DirectPaymentInfo onto the shared PaymentTransactionInfo model, building a
 * provider-tagged Id, scaling the decimal amount to an integer and assembling the due date from
 * its separate parts. Other fields are copied straight across.
 */
using System;
using Sage.SF.Payment.UI.Models;
using Sage.SF.Payment.UI.PaymentInProviders.AsiaPay.Models;

namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay
{
    internal static class AsiaPayObjectConverterExtension
    {
        public static PaymentTransactionInfo ConvertToInfo(this DirectPaymentInfo directPaymentInfo, string merchantId)
        {
            // Converts major units to minor units: 12.34 becomes 1234, and a null Amount stays
            // null.
            int minorUnitFactor = 100;

            // Id is APY, merchant and link id joined by colons, e.g. merchant M1 and link 77 give
            // APY:M1:77.
            var info = new PaymentTransactionInfo($"APY:{merchantId}:{directPaymentInfo.DplId}")
            {
                
                RemittanceInformation = new RemitInfo
                {
                    Description = directPaymentInfo.Remark,
                    Reference = directPaymentInfo.OrderRef
                }
            };

            // The cast to int truncates toward zero, so 12.345 becomes 1234.
            info.InstructedAmount = new AmountInfo
            {
                Amount = (int?)(directPaymentInfo.Amount * minorUnitFactor), //should not null
                Currency = directPaymentInfo.CurrCode
            };

            info.Status = directPaymentInfo.Status;
            info.PayNowUrl = directPaymentInfo.DplUrl;
            // Throws ArgumentOutOfRangeException unless year, month and day form a real date;
            // unset zero parts fail.
            info.DueDate = new DateTime(directPaymentInfo.DueYear, directPaymentInfo.DueMonth, directPaymentInfo.DueDay);
            info.UpdateDateTime = directPaymentInfo.TxTime;
            info.InitiatedDate = directPaymentInfo.CreationTime;
            return info;
        }
    }
}
