/*
 * Wraps a model message list for COM, forwarding the count and hash identifier and wrapping each
 * indexed item in a new MessageInfo.
 */
using System;
using System.Runtime.InteropServices;
using GarbeVel.Client.Model;

namespace GarbeVel.Client.COM
{
    [ComVisible(true),
       Guid("76ea9c91-9f36-44a8-8b6e-2a51295b8b31"),
       ClassInterface(ClassInterfaceType.None),
       ProgIdAttribute("GarbeVel.Client.COM.MessageList")]
    public class MessageList : IMessageList
    {

        /// <summary>
        /// Manager.RetrieveMessages sets this after construction; until it is set, every member
        /// dereferences null and throws.
        /// </summary>
        public IIPMMessageList msgList;

        public MessageList() : base()
        {
        }

        public int MessageCount
        {
            get { return msgList.MessagesCount; }
        }

        public MessageInfo GetMessage(int index)
        {
            // Asking for the same index twice gives two distinct wrapper objects.
            MessageInfo msg = new MessageInfo();
            msg.msgModel =  msgList[index];
            return msg;
        }

        public string HashId
        {
            get
            {
                return msgList.HashId;
            }
        }
    }
}
