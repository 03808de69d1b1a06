/*
 * Read-only COM view of one message: each property reads straight through to the wrapped msgModel
 * on every call and caches nothing, so it returns whatever the model holds at that moment.
 */
using GarbeVel.Client.Model;
using System;
using System.Runtime.InteropServices;

namespace GarbeVel.Client.COM
{
    /// <summary>
    /// With no ClassInterface attribute, the default AutoDispatch class interface applies, and
    /// callers bind late using the DispIds below.
    /// </summary>
    [ComVisible(true),
        Guid("5c74a0a3-b3b3-4ce1-bfb6-92287dc9b671")]
    public class MessageInfo
    {
        public IPMMsgModel msgModel;

        [DispId(0x0000C001)]
        public string Title
        {
            get
            {
                return msgModel.Title;
            }
        }

        [DispId(0x0000C002)]
        public string Description
        {
            get
            {
                return msgModel.Description;
            }
        }

        [DispId(0x0000C003)]
        public string Link
        {
            get
            {
                return msgModel.Link;
            }
        }

        [DispId(0x0000C004)]
        public string Category
        {
            get
            {
                return msgModel.Category;
            }
        }

        [DispId(0x0000C005)]
        public string HashId
        {
            get
            {
                return msgModel.HashId;
            }
        }                
    }
}
