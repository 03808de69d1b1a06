namespace WELTERIA.Client
{
    /// <summary>
    /// Sent by the auth hub when a signin has succeeded; AuthSessionId is the message hub's access
    /// token.
    /// </summary>
    public class AuthenticationResult
    {
        public string MachineId { get; set; }
        public string AuthenticationId { get; set; }
        public string AuthSessionId { get; set; }
        public string AuthKey { get; set; }
    }
}
