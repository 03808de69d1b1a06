/*
 * Contract for collecting RSS channel URLs and fetching their messages as one list.
 */
namespace GarbeVel.Client
{
    public interface IRssManager
    {
        void AddChannel(string channelUrl);
        void ClearChannel();
        IIPMMessageList RetrieveMessages();

        int RecommendedRefreshIntervalMinutes { get; }
    }
}
