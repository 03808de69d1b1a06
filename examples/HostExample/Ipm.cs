/*
 * Drives a Manager in a fixed order: every argument is added as a channel, one RetrieveMessages
 * call collects the result, and that list is read back before the manager's refresh interval is
 * printed.
 */
using System;
using GarbeVel.Client.COM;

namespace HostExample
{
    /// <summary>ipm &lt;channel-url&gt;...: adds the RSS channels, retrieves their messages and prints them with the refresh interval.</summary>
    internal static class Ipm
    {
        public static int Run(string[] args)
        {
            var manager = new Manager();
            foreach (var channel in args)
                manager.AddChannel(channel);
            var list = manager.RetrieveMessages();
            Console.WriteLine($"{list.MessageCount} message(s), HashId={list.HashId}");
            // Messages are indexed from 0 up to MessageCount - 1; an empty list prints only the
            // header line.
            for (var i = 0; i < list.MessageCount; i++)
            {
                var msg = list.GetMessage(i);
                Console.WriteLine($"[{msg.Category}] {msg.Title} <{msg.Link}>: {msg.Description} ({msg.HashId})");
            }
            Console.WriteLine($"RecommendedRefreshIntervalMinutes={manager.RecommendedRefreshIntervalMinutes}");
            return 0;
        }
    }
}
