/*
 * Provides read-only provider identity, an id and a nickname, to COM clients.
 */
using System.Runtime.InteropServices;

namespace Sage.SF.Payment.UI.COM.Models
{
    [ComVisible(true)]
    [Guid("8E544D8D-441C-4E84-AD31-48F35AFA6699")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICOMProviderInfo
    {
        [DispId(2130707968)]
        string Id { get; }

        [DispId(2130707969)]
        string Nickname { get; }
    }
}
