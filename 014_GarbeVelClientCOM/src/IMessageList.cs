/*
 * COM contract for a list of messages: callers read a count, fetch items by index and read a
 * list-level hash identifier.
 */
using System;
using System.Runtime.InteropServices;
using GarbeVel.Client.Model;

namespace GarbeVel.Client.COM
{
    [ComVisible(true)]
    [Guid("bdbc341b-ca52-46c7-83ac-ab07c66f8a20"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]

    public interface IMessageList
    {
        [DispId(0x0000A001)]
        int MessageCount
        {
            get;
        }

        [DispId(0x0000A002)]
        MessageInfo GetMessage(int index);

        [DispId(0x0000A003)]
        string HashId
        {
            get;
        }
    }
}
