/*
 * Same COM list pattern for payment accounts: the fixed Guid and ProgId identify the class to COM,
 * and ICOMPaymentAccountInfoList is its only exposed interface.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// Read-only list of payment accounts for COM hosts.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("092CFA90-62D4-446F-AA8F-998365579849")]
    [ProgId("Sage.SF.Payment.UI.COM.Models.PaymentAccountInfoList")]
    public class PaymentAccountInfoList : ConstantList<ICOMPaymentAccountInfo>, ICOMPaymentAccountInfoList
    {
        public PaymentAccountInfoList() { }

        /// <summary>
        /// Builds the list from a sequence of accounts for callers on the .NET side.
        /// </summary>
        public PaymentAccountInfoList(IEnumerable<ICOMPaymentAccountInfo> data) : base(data) { }
    }
}
