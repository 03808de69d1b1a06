/*
 * Lists connection states, including signing in, reconnecting and disconnected pending a retry.
 */
namespace WELTERIA.ClientService
{
    public enum ServiceStatus
    {
        Disconnected,
        SigningIn,
        Connecting,
        Connected,
        Reconnecting,
        Disconnecting,
        DisconnectedPendingRetry
    }
}
