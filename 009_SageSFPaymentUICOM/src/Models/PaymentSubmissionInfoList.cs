/*
 * Holds payment submissions for COM hosts behind ICOMPaymentSubmissionInfoList; the Guid and
 * ProgId must stay fixed, since registered COM clients locate the class by them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Read-only list of payment submissions for COM hosts.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EACB2904-7156-4BFC-9824-8AA66D86FDDC")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.PaymentSubmissionInfoList")]
    public class PaymentSubmissionInfoList : ConstantList<ICOMPaymentSubmissionInfo>, ICOMPaymentSubmissionInfoList
    {
        /// <summary>
        /// Parameterless so COM can create an empty instance.
        /// </summary>
        public PaymentSubmissionInfoList() { }

        public PaymentSubmissionInfoList(IEnumerable<ICOMPaymentSubmissionInfo> data) : base(data) { }
    }
}
