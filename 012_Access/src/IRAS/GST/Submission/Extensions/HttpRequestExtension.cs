/*
 * Extension methods that turn a pending HttpResponseMessage into its body text or a
 * Json.NET-deserialized object. A non-success status throws HttpRequestException.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace IRAS.GST.Submission.Extensions
{
    public static class HttpRequestExtension
    {
        public static async Task<string> GetResultAsync(this Task<HttpResponseMessage> responseTask)
        {
            // The response is disposed once its body has been read.
            using (var response = await responseTask.ConfigureAwait(false))
            {
                await response.EnsureSuccessCodeAsync().ConfigureAwait(false);
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        public static async Task<TResult> GetResultAsync<TResult>(this Task<HttpResponseMessage> responseTask)
        {
            // A body of JSON null deserializes to null for reference types.
            return JsonConvert.DeserializeObject<TResult>(await responseTask.GetResultAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Returns a completed task on success. On failure it throws synchronously rather than
        /// returning a faulted task.
        /// </summary>
        public static Task EnsureSuccessCodeAsync(this HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return Task.FromResult(true);
            }

            // With no reason phrase, EnsureSuccessStatusCode throws its own message. Otherwise the
            // reason phrase becomes the message, and the status name is stored under
            // Data["StatusCode"], for example "NotFound".
            if (string.IsNullOrEmpty(response.ReasonPhrase))
            {
                response.EnsureSuccessStatusCode();
            }
            throw new HttpRequestException(response.ReasonPhrase) { Data = {{"StatusCode", response.StatusCode.ToString() } } };        
        }
    }
}
