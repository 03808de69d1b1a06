/*
 * Checks how Manager retrieves RSS messages from feeds served by FeedHost, which xUnit creates
 * once and shares across the class through IClassFixture. The channel addresses are built from the
 * Feeds base plus a channel name. FeedHost takes its port from the IpmUrlTransform app setting.
 * The tests cover aggregating and clearing channels, SHA-256 hash ids for single messages and for
 * the whole list, skipping channels that fail, and a refresh interval that arrives in the
 * background and is cached to a file.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GarbeVel.Client;
using GarbeVel.Client.COM;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Ipm
{
    public class ManagerTests : IClassFixture<ManagerTests.FeedHost>
    {
        private const string Feeds = "http://ipm-feeds.example/rss/ipm/";
        private readonly FeedHost _host;

        public ManagerTests(FeedHost host) => _host = host;

        /// <summary>
        /// A fresh Manager per call keeps channels from separate calls apart.
        /// </summary>
        private static MessageList Retrieve(params string[] channels)
        {
            var manager = new Manager();
            foreach (var channel in channels) manager.AddChannel(Feeds + channel);
            return manager.RetrieveMessages();
        }

        /// <summary>
        /// Produces lower-case hex of the SHA-256 of the UTF-8 bytes, the form in which the HashId
        /// values are compared.
        /// </summary>
        private static string Sha256(string text) =>
            string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));

        [Fact]
        public void RetrievesTheMessagesOfEveryChannelUntilCleared()
        {
            var manager = new Manager();
            manager.AddChannel(Feeds + "news");
            manager.AddChannel(Feeds + "updates");
            var list = manager.RetrieveMessages();
            // News contributes two messages and updates one, in the order the channels were added.
            Assert.Equal(3, list.MessageCount);
            Assert.Equal("Year-end webinar", list.GetMessage(1).Title);
            Assert.Equal("Update", list.GetMessage(2).Category);
            // The update item has no link, so Link comes back null.
            Assert.Null(list.GetMessage(2).Link);

            manager.ClearChannel();
            Assert.Equal(0, manager.RetrieveMessages().MessageCount);
        }

        [Fact]
        public void HashIdsJoinTheItemFieldsAndTheItemHashesInOrder()
        {
            var list = Retrieve("news", "updates");
            var first = list.GetMessage(0);
            // A message hash covers title, category, link and description, each followed by ";".
            // The third message has no link, and its input simply leaves the field out rather than
            // adding an empty one.
            Assert.Equal(Sha256("e-Invoice reader available;Feature;http://ipm-feeds.example/news/einvoice;Peppol invoices and credit notes can now be read into the purchase ledger.;"), first.HashId);
            Assert.Equal(Sha256("Service pack 3;Update;Fixes the payroll export rounding.;"), list.GetMessage(2).HashId);
            // The list hash is the SHA-256 of every message hash plus ";", concatenated in list
            // order.
            Assert.Equal(Sha256(string.Concat(Enumerable.Range(0, 3).Select(i => list.GetMessage(i).HashId + ";"))), list.HashId);
        }

        [Fact]
        public void AMissingChannelOrOneThatIsNotRssIsSkipped()
        {
            // A missing channel, or an Atom feed, contributes no messages and does not stop the
            // other channels.
            Assert.Equal(1, Retrieve("missing", "updates").MessageCount);
            Assert.Equal(2, Retrieve("atom", "news").MessageCount);
        }

        [Fact]
        public void TheRefreshIntervalComesFromTheConfigUrlAndIsCached()
        {
            var manager = new Manager();
            // The interval is fetched asynchronously, so the test polls up to 100 times at 100 ms
            // intervals, about 10 s, until it reads 45.
            for (var i = 0; i < 100 && manager.RecommendedRefreshIntervalMinutes != 45; i++) Thread.Sleep(100);
            Assert.Equal(45, manager.RecommendedRefreshIntervalMinutes);

            // cached beside the process's main module (under Mono: the runtime)
            var cache = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "IpmConfig.cache");
            IpmConfig cached = null;
            // Accepts only a cache stamped no earlier than the fixture's start, so a file left
            // from an earlier run does not count. An IOException (the file being absent or in use)
            // just triggers another try, for up to about 5 s.
            for (var i = 0; i < 50 && (cached == null || cached.LastUpdateTimestamp < _host.Started); i++)
            {
                Thread.Sleep(100);
                try { cached = JsonConvert.DeserializeObject<IpmConfig>(File.ReadAllText(cache)); } catch (IOException) { }
            }
            Assert.Equal(45, cached.RefreshIntervalMinutes);
            Assert.True(cached.LastUpdateTimestamp >= _host.Started);
        }

        /// <summary>Starts the stand-in server on the port that the tests' IpmUrlTransform setting points the feed host at.</summary>
        public sealed class FeedHost : StandIn
        {
            /// <summary>
            /// Stamped one second early, so a cache written during the fixture's own start-up still
            /// compares as newer.
            /// </summary>
            public DateTime Started { get; } = DateTime.Now.AddSeconds(-1);

            public FeedHost() : base(new Uri(Regex.Match(ConfigurationManager.AppSettings["IpmUrlTransform"], @"http://127\.0\.0\.1:\d+").Value).Port)
            {
            }
        }
    }
}
