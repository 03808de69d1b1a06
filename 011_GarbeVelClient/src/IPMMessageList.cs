/*
 * Reads every given RSS channel when constructed and exposes the parsed items by index, with a
 * SHA-256 fingerprint of the whole list. The constructor runs RefreshMessage on a task and waits
 * for it, so the items, Status and HashId are final once construction returns. RefreshMessage
 * loads each channel URL as XML, turns each rss/channel/item into an IPMMsgModel and hashes the
 * joined item hashes. Errors are logged per item and per channel, so one bad item or feed does not
 * stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarbeVel.Client.Model;
using GarbeVel.Client.Enum;
using System.Text;
using System.Xml;
using GarbeVel.Client.Extension;
using System.Threading.Tasks;
using System.Runtime.Remoting.Messaging;

namespace GarbeVel.Client
{
    public interface IIPMMessageList
    {
        int MessagesCount { get; }

        IPMMsgModel this[int idx] { get; }

        /// <summary>
        /// Null until at least one channel document with rss/channel has been read.
        /// </summary>
        string HashId { get; set; }
    }

    public class IPMMessageList : IIPMMessageList
    {
        private Task task;
        private List<string> rssChannel;
        private List<IPMMsgModel> msgList;

        public string HashId { get; set; }

        public IPMMessageList(IEnumerable<string> channelList)
        {
            rssChannel = channelList.ToList();
            msgList = new List<IPMMsgModel>();
            Status = MessageStatus.Initialize;

            // Start followed by Wait makes the fetch blocking, so the calling thread waits for all
            // network reads.
            task = new Task(RefreshMessage);
            task.Start();
            task.Wait();
        }

        public IPMMsgModel this[int idx] => msgList[idx];

        public int MessagesCount => msgList.Count;

        public MessageStatus Status { get; set; }

        private void RefreshMessage()
        {
            try
            {
                Status = MessageStatus.Retrieving;
                Logger.WriteLine("[IPMMessageList] Retrieving messages...");

                // One builder spans all channels, so the list hash depends on every item and its
                // order; e.g. items hashed h1 then h2 give the SHA-256 of "h1;h2;".
                StringBuilder sb = new StringBuilder();
                foreach (var channel in rssChannel)
                {
                    try
                    {
                        // Each channel is opened straight from its URL, and closed when left so its
                        // connection is freed; a failure in one channel is logged and the next is still read.
                        using XmlTextReader reader = new XmlTextReader(channel);
                        // A null resolver keeps the reader from fetching external resources such
                        // as DTDs.
                        reader.XmlResolver = null;
                        Logger.WriteLine($"[IPMMessageList] Reading from channel [{channel}]");
                        while (reader.Read())
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.XmlResolver = null;
                            xmlDoc.Load(reader);
                            Logger.WriteLine($"[IPMMessageList] XML content: {xmlDoc.OuterXml}");

                            // A document without rss or rss/channel ends only this channel; the
                            // next channel is still read.
                            XmlElement rootNode = xmlDoc["rss"]; if (rootNode == null) break;
                            XmlElement channelNode = rootNode["channel"]; if (channelNode == null) break;

                            foreach (XmlNode node in channelNode.ChildNodes)
                            {
                                try
                                {
                                    if (node.Name == "item")
                                    {
                                        IPMMsgModel model = new IPMMsgModel(node);
                                        sb.Append(model.HashId); sb.Append(";");
                                        msgList.Add(model);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.WriteLine($"[IPMMessageList] Fail to read item. {ex}");
                                }
                            }

                            // Recomputed after each parsed document, so its final value covers
                            // every item in msgList.
                            HashId = HashIdGenerator.GetSha256Hash(sb.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLine($"[IPMMessageList] Fail to read channel. {ex}");
                    }
                }

                // Success is set even when every channel failed, since channel errors are caught
                // inside the loop; Error only follows an exception outside it.
                Status = MessageStatus.Success;
                Logger.WriteLine("[IPMMessageList] Retrieve message completed.");
            }
            catch (Exception ex)
            {
                Status = MessageStatus.Error;
                Logger.WriteLine($"[IPMMessageList] EXCEPTION: {ex}");
            }
        }
    }
}
