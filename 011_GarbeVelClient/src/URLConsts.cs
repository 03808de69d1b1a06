/*
 * Holds the server address from which refresh configuration is fetched.
 */
namespace GarbeVel.Client
{
    internal class URLConsts
    {
        private static string BaseUrl => "http://ipm-feeds.example";
        internal static string IpmConfig { get; } = $"{BaseUrl}/rss/ipm/config";
    }
}
