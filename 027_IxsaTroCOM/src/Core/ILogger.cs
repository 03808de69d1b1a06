/*
 * Declares the dual COM interface that a logger object implements: a read-only Id string plus one
 * message method for each of four levels, at DispIds 10 to 13.
 */
using System;
using System.Runtime.InteropServices;

namespace IxsaTro.COM.Core
{
    [ComVisible(true)]
    [Guid("E3EF7C26-14FB-42CF-BE60-2F99B51774BD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILogger
    {
        [DispId(1)]
        string Id { get; }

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
