using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client
{
    /// <summary>
    /// Body of the signin call; AuthKey is the key kept from the last signin, if any.
    /// </summary>
    public class SigninRequest
    {
        public JsonObject ClientEnvironmentInfo { get; set; }
        public string AuthKey { get; set; }
    }
}
