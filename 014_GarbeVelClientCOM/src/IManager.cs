/*
 * COM contract for registering channel URLs, fetching collected messages as a list object and
 * reading a suggested refresh interval.
 */
using System;
using System.Runtime.InteropServices;

namespace GarbeVel.Client.COM
{
    /// <summary>
    /// Dual, so callers can bind by vtable or late through IDispatch using these DispIds.
    /// </summary>
    [ComVisible(true)]
    [Guid("4e3c35fd-4ad1-4d6f-bd05-e90db7bfa240"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]

    public interface IManager
    {
        [DispId(0x0000B001)]
        void AddChannel(string channelUrl);

        [DispId(0x0000B002)]
        void ClearChannel();

        [DispId(0x0000B003)]
        MessageList RetrieveMessages();

        [DispId(0x0000B004)]
        int RecommendedRefreshIntervalMinutes
        {
            get;
        }
    }
}
