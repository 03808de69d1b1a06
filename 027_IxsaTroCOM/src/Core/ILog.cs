/*
 * Declares the COM-facing log hub. Callers add ILogger objects, remove a logger by a string id,
 * switch an internal log on or off, and send messages at four levels using DispIds 10 to 13, the
 * same numbers ILogger uses.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.Core
{
    [ComVisible(true)]
    [Guid("09A4EF1E-FDE0-4026-8CD8-8C4DEDECFCD3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILog
    {
        [DispId(1)]
        void AddLogger(ILogger logger);

        [DispId(2)]
        void RemoveLogger(string loggerId);

        [DispId(3)]
        void EnableInternalLog(bool enabled);

        [DispId(10)]
        void Debug(string message);

        [DispId(11)]
        void Error(string message);

        [DispId(12)]
        void Info(string message);

        [DispId(13)]
        void Warning(string message);
    }
}
