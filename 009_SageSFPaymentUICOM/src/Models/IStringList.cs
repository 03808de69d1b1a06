using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    /// <summary>
    /// List of strings does not exist in COM, so make custom List
    /// </summary>
    [ComVisible(true)]
    [Guid("58739581-84C4-4582-9913-6A76B7995BC5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStringList
    {
        /// <summary>
        /// Hosts should loop with Count and GetElement rather than enumerate.
        /// </summary>
        [DispId(2130706448)]
        int Count { get; }

        /// <summary>
        /// Index validity follows Count.
        /// </summary>
        [DispId(2130706449)]
        string GetElement(int index);
    }
}
