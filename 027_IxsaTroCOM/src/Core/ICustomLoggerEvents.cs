/*
 * Declares four logging callbacks, one per level, each taking a message string. The interface is
 * dispatch-only, so clients can reach these members only through IDispatch by DispIds 10 to 13.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.Core
{
    [ComVisible(true)]
    [Guid("E056C081-26FB-463C-A8F3-810EDCDD1BF4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICustomLoggerEvents
    {
        [DispId(10)]
        void LogDebug(string message);

        [DispId(11)]
        void LogError(string message);

        [DispId(12)]
        void LogInfo(string message);

        [DispId(13)]
        void LogWarning(string message);
    }
}
