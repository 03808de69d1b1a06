/*
 * Creatable COM facade that forwards every call to its own RssManager and wraps retrieved messages
 * in a MessageList before returning them.
 */
using System;
using System.Runtime.InteropServices;

namespace GarbeVel.Client.COM
{
    /// <summary>
    /// ClassInterfaceType.None exposes only IManager to COM, so the DispIds declared there govern
    /// late binding.
    /// </summary>
    [ComVisible(true),
        Guid("373984ed-2d3c-4588-861e-3cb72025a4f0"),
        ClassInterface(ClassInterfaceType.None),
        ProgIdAttribute("GarbeVel.Client.COM.Manager")]
    public class Manager : IManager
    {
        private RssManager rssManager;

        public Manager() : base()
        {
            this.rssManager = new RssManager();
        }


        public void AddChannel(string channelUrl)
        {
            rssManager.AddChannel(channelUrl);
        }

        public void ClearChannel()
        {
            rssManager.ClearChannel();
        }

        public MessageList RetrieveMessages()
        {
            // A new wrapper is built on each call, and its msgList must be assigned before any
            // client reads it.
            MessageList msgList = new MessageList();
            msgList.msgList = rssManager.RetrieveMessages();
            return msgList;
        }

        public int RecommendedRefreshIntervalMinutes
        {
            get
            {
                return rssManager.RecommendedRefreshIntervalMinutes;
            }
        }

    }
}
