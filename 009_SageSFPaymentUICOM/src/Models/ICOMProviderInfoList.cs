/*
 * Exposes providers to COM as a count plus indexed GetElement access, instead of a generic list.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    [ComVisible(true)]
    [Guid("573F0984-D967-48A9-AD21-A1431A3A89F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMProviderInfoList
    {
        [DispId(2130706464)]
        int Count { get; }

        [DispId(2130706465)]
        ICOMProviderInfo GetElement(int index);
    }
}
