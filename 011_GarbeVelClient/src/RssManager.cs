/*
 * Collects channel URLs after URL substitution and hands them to a new IPMMessageList on each
 * fetch. A static constructor starts a background load of the recommended refresh interval: first
 * from IpmConfig.cache beside the executable, used only if written within 12 hours, then from the
 * server config URL, whose answer overwrites the interval and is saved to the cache with the
 * current time. Until that finishes, callers see the 30-minute default.
 */
using Newtonsoft.Json;
using GarbeVel.Client.Extension;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace GarbeVel.Client
{       public class RssManager : IRssManager
    {
        private readonly List<string> _rssChannel = new List<string>();

        /// <summary>
        /// Shared by all instances and written by the background loader, so a read returns the
        /// default, cached or server value depending on timing.
        /// </summary>
        private static int _refreshIntervalMinutes = 30; // default IPM refresh interval
        public int RecommendedRefreshIntervalMinutes => _refreshIntervalMinutes;

        static RssManager()
        {
            // The task is not awaited, so first use of RssManager does not wait for configuration.
            Task t = new Task(RetrieveConfiguration);
            t.Start();
        }

        public void AddChannel(string channelUrl)
        {
            // Null or empty URLs are ignored; duplicate URLs are kept.
            if (!string.IsNullOrEmpty(channelUrl))
            {
                channelUrl = UrlReplacement.ReplaceURL(channelUrl);
                Logger.WriteLine($"[RssManager] Add channel [{channelUrl}].");
                _rssChannel.Add(channelUrl);
            }
        }

        public void ClearChannel()
        {
            Logger.WriteLine($"[RssManager] Clear all channels.");
            _rssChannel.Clear();
        }

        public IIPMMessageList RetrieveMessages()
        {
            Logger.WriteLine($"[RssManager] Retrieve messages with {_rssChannel.Count} channel(s).");
            // The list copies the channels and reads them in its constructor, so this call blocks,
            // and later AddChannel or ClearChannel calls do not affect it.
            return new IPMMessageList(_rssChannel);
        }

        private static void RetrieveConfiguration()
        {
            string cachedConfigFilepath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "IpmConfig.cache");
            try
            {
                if (File.Exists(cachedConfigFilepath))
                {
                    Logger.WriteLine($"[RssManager] Reading config from cache.");
                    var config = JsonConvert.DeserializeObject<IpmConfig>(File.ReadAllText(cachedConfigFilepath));
                    Logger.WriteLine($"[RssManager] CachedConfig.RefreshIntervalMinutes = {config.RefreshIntervalMinutes}");
                    Logger.WriteLine($"[RssManager] CachedConfig.LastUpdateTimestamp = {config.LastUpdateTimestamp.ToString("yyyy-MM-dd HH:mm:ss")}");

                    // Math.Abs also rejects timestamps over 12 hours ahead; e.g. a cache written
                    // 13 hours ago leaves the default.
                    if (Math.Abs((DateTime.Now - config.LastUpdateTimestamp).TotalHours) <= 12)
                    {
                        _refreshIntervalMinutes = config.RefreshIntervalMinutes;
                        Logger.WriteLine($"[RssManager] Recommended refresh interval = {_refreshIntervalMinutes}.");
                    }
                }
            }
            catch (Exception)
            {
            }

            // Runs whether or not the cache was used; being async void, it returns to this task at
            // its first await.
            RetrieveFromServerAsync(cachedConfigFilepath);
        }

        private async static void RetrieveFromServerAsync(string cachedConfigFilepath)
        {
            Logger.WriteLine($"[RssManager] Reading config from server.");

            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(UrlReplacement.ReplaceURL(URLConsts.IpmConfig)))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        var config = JsonConvert.DeserializeObject<IpmConfig>(responseContent);
                        Logger.WriteLine($"[RssManager] ServerConfig.RefreshIntervalMinutes = {config.RefreshIntervalMinutes}");
                        _refreshIntervalMinutes = config.RefreshIntervalMinutes;
                        Logger.WriteLine($"[RssManager] Recommended refresh interval = {_refreshIntervalMinutes}.");

                        //save to cached config file
                        config.LastUpdateTimestamp = DateTime.Now;
                        // This timestamp is what the 12-hour check compares against on the next
                        // start.
                        File.WriteAllText(cachedConfigFilepath, JsonConvert.SerializeObject(config));
                    }
                }
            }
            catch (Exception)
            {
            }

            return;
        }
    }

    public class IpmConfig
    {
        public int RefreshIntervalMinutes { get; set; }
        public DateTime LastUpdateTimestamp { get; set; }
    }
}
