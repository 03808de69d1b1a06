using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Core.Net
{
    public static class HttpClientExtension
    {
        /// <summary>
        /// Returns once the response headers are in; the body is read from the response later.
        /// </summary>
        public static Task<HttpResponseMessage> SendAsync(this HttpClient httpClient, HttpMethod method, string uri, HttpContent content, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(method, uri) { Content = content };
            return httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }

        public static Task<HttpResponseMessage> SendAsync(this HttpClient httpClient, HttpMethod method, string uri, CancellationToken cancellationToken)
        {
            return httpClient.SendAsync(method, uri, null, cancellationToken);
        }

        /// <summary>
        /// Throws HttpRequestException, with the status code in its message, unless the status is
        /// 2xx.
        /// </summary>
        public static HttpResponseMessage EnsureSuccessResponse(this HttpResponseMessage response)
        {
            return response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Sends the body as application/json, written by the WELTERIA JSON library, and maps the
        /// JSON answer to T.
        /// </summary>
        public static async Task<T> SendApplicationJsonAsync<T>(this HttpClient httpClient, HttpMethod method, string uri, object body, CancellationToken cancellationToken)
        {
            using (var content = new StringContent(body.JsonSerializeToString(), Encoding.UTF8, "application/json"))
            using (var response = await httpClient.SendAsync(method, uri, content, cancellationToken))
            {
                response.EnsureSuccessResponse();
                return (await response.Content.ReadAsStringAsync()).DeserializeTo<T>();
            }
        }
    }
}
