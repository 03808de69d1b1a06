/*
 * Exposes payment transactions to COM as a count plus indexed GetElement access, instead of a
 * generic collection.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    [ComVisible(true)]
    [Guid("10F5FCF0-0CFA-4C98-8500-41F0502A1C7C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMPaymentTransactionInfoList
    {
        [DispId(2130706512)]
        int Count { get; }

        [DispId(2130706513)]
        ICOMPaymentTransactionInfo GetElement(int index);
    }
}
