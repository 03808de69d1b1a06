namespace WELTERIA.Client
{
    /// <summary>
    /// Answer to the signin call: a link for the user to sign in, when one is needed, and the id
    /// under which the result comes over the auth hub.
    /// </summary>
    public class SigninResponse
    {
        public string SigninLink { get; set; }
        public string AuthenticationId { get; set; }
    }
}
