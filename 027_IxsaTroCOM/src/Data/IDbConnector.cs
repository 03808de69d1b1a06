/*
 * Declares a dual COM interface with a single connection test that returns its result as a bool.
 */
using System.Runtime.InteropServices;
using IxsaTro.Data;

namespace IxsaTro.COM.Data
{
    [ComVisible(true)]
    [Guid("781F207D-B89F-48A0-B0DD-D1CF90FAF59D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDbConnector
    {
        [DispId(1)]
        bool TestConnection();
    }
}
