/*
 * COM-callable client for a GST F5/F8 submission gateway. It serializes a report to JSON, posts
 * it, and opens the returned page in a browser. Afterwards the caller can poll for the result or
 * cancel. Each public method blocks on a private async method, which sends through one HttpClient
 * via GetAsync or PostAsync and decodes the JSON body with GetResultAsync. The session from
 * SetSession is read at send time to build the X-Gst headers, so requests sent before SetSession
 * go out without them.
 */
using Access.SG.GST.Core.Constants;
using Access.SG.GST.Core.Models;
using Access.SG.GST.JsonConverter;
using Access.SG.GST.JsonConverter.Models;
using Access.SG.GST.Submission.Models;
using IRAS.APIServiceClient.Models.Gst;
using IRAS.GST.Submission;
using IRAS.GST.Submission.Constants;
using IRAS.GST.Submission.Extensions;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace Access.SG.GST.Submission
{
    [ComVisible(true)]
    [Guid("166a0ed0-85d4-4c99-9a9e-9bf85ae01754")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Access.SG.GST.ServiceProvider")]
    public class ServiceProvider: ISGGSTServiceProvider
    {
        /// <summary>
        /// Null until SetSession is called. Each later call replaces it.
        /// </summary>
        private ISession _session;

        /// <summary>
        /// Has BaseAddress set, so the route names below are resolved as relative URIs against it.
        /// If the base URL lacked a trailing slash, its last path segment would be replaced.
        /// </summary>
        private readonly HttpClient _httpClient;

        private readonly string _uriSubmitGstF5F8CorpPass = RouteConstants.SubmitGstF5F8CorpPass;

        private readonly string _uriGetGstSubmissionStatus = RouteConstants.GetGstSubmissionStatus;

        private readonly string _uriCancelGstSubmission = RouteConstants.CancelGstSubmission;

        public ServiceProvider()
        {
            // RouteConstants caches the base URL after its first read, so every instance in the
            // process targets the same address.
            _httpClient = new HttpClient { BaseAddress = new Uri(RouteConstants.BaseUrl) };
        }

        public void SetSession(ISession session)
        {
            _session = session;
        }
        /// <summary>
        /// Sends an HTTP request to the submission gateway to initiate the GST F5-F8 submission process and launches the default
        /// browser on the client machine.
        ///  
        /// </summary>
        /// <remarks>Use this method to programmatically submit a GST F5-F8 return and redirect the user to the
        /// returned submission page. The method opens the returned URL in the default web browser if the submission is
        /// successful.</remarks>
        /// <param name="gstF5F8Report">The GST F5-F8 report containing the return information to be submitted.</param>
        /// <returns>An ISubmitGstResult object containing the result of the submission attempt, including the browser
        /// launch status and any message.</returns>
        public ISubmitGstResult SubmitGst(GstF5F8Report gstF5F8Report)
        {
            // .Result blocks the COM caller until the post finishes. SubmitGstAsync catches its
            // own exceptions, so failures arrive here as Success = false rather than as an
            // exception.
            var r = SubmitGstAsync(gstF5F8Report).Result;
            
            if (!r.Success)
            {
                return new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.Failed, Message = r.Message};
            }

            // A successful reply without a URL is reported as NoUrl and keeps the gateway's
            // message.
            if (string.IsNullOrEmpty(r.Url))
            {
                return new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.NoUrl, Message = r.Message };
            }

            // Only absolute http or https addresses reach Process.Start, so the shell is only ever
            // handed a web address.
            if (!Uri.TryCreate(r.Url, UriKind.Absolute, out var submissionUri)
                || (submissionUri.Scheme != Uri.UriSchemeHttps && submissionUri.Scheme != Uri.UriSchemeHttp))
            {
                return new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.Failed, Message = "The submission page address is not a web address." };
            }

            try
            {
                // With UseShellExecute the shell opens the URL in the user's default browser. A
                // Win32Exception from this call drops to the Internet Explorer launch below.
                Process.Start(new ProcessStartInfo() { FileName = submissionUri.AbsoluteUri, UseShellExecute = true });
                var result = new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.DefaultBrowser };
                return result;
            }
            catch (System.ComponentModel.Win32Exception)
            {   
                // An exception thrown here leaves the method, because the next catch clause covers
                // only the try block.
                Process.Start("IExplore.exe", submissionUri.AbsoluteUri);
                var result = new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.IExplorer };
                return result;
            }
            catch (Exception ex)
            {
                // Any other launch error is reported as Failed with its message.
                var result = new SubmitGstResult() { BrowserLaunchStatus = BrowserLaunch.Failed, Message = ex.Message };
                return result;
            }
        }

        /// <summary>
        /// Turns every exception into a failed InternalCorpPassResponse carrying the exception
        /// message. This covers serialization errors, non-success HTTP statuses raised by
        /// EnsureSuccessCodeAsync, and JSON errors.
        /// </summary>
        private async Task<InternalCorpPassResponse> SubmitGstAsync(GstF5F8Report gstF5F8Report)
        {
            try
            {
                var jsonString = new GstF5F8FormJsonConverter().GstF5F8ToJsonString(gstF5F8Report);
                // ConfigureAwait(false) lets the continuations run without the caller's context,
                // so the blocking .Result in SubmitGst is not waiting on work queued to its own
                // blocked thread.
                return await PostAsync(_uriSubmitGstF5F8CorpPass, jsonString, _session).GetResultAsync<InternalCorpPassResponse>().ConfigureAwait(false);
            }
            catch(Exception ex)
            {
                return new InternalCorpPassResponse()
                {
                    Success = false,
                    Message = ex.Message
                };
            }
        }

        public IGstSubmissionStatus GetGstSubmissionResponse()
        {
            // Unlike SubmitGst, nothing is caught here: an HTTP or JSON failure reaches the COM
            // caller from .Result as an AggregateException.
            var r = GetGstSubmissionResponseAsync().Result;
            // If deserialization yields null, the wrapper reports InProgress and default values.
            return new GstSubmissionStatus() { Response = r };
        }

        private async Task<SubmitF5F8ReturnCorpPassResponse> GetGstSubmissionResponseAsync()
        {
            
            return await GetAsync(_uriGetGstSubmissionStatus, _session).GetResultAsync<SubmitF5F8ReturnCorpPassResponse>().ConfigureAwait(false);
        }

        public IGstSubmissionStatus CancelGstSubmission()
        {
            var r = CancelGstSubmissionAsync().Result;
            return new GstSubmissionStatus() { Response = r };
        }

        private async Task<SubmitF5F8ReturnCorpPassResponse> CancelGstSubmissionAsync()
        {
            // Cancellation posts an empty JSON body. The reply is decoded into the same type as
            // the status poll.
            return await PostAsync(_uriCancelGstSubmission, string.Empty, _session).GetResultAsync<SubmitF5F8ReturnCorpPassResponse>().ConfigureAwait(false);
        }

        private async Task<HttpResponseMessage> GetAsync(string requestUri, ISession session, string signature = null)
        {
            var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
            AddHeaders(requestMessage, session, signature);

            return await _httpClient.SendAsync(requestMessage).ConfigureAwait(false);
        }

        private async Task<HttpResponseMessage> PostAsync(string requestUri, string jsonContent, ISession session, string signature = null)
        {
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri)
            {
                Content = new StringContent(jsonContent ?? string.Empty, Encoding.UTF8, "application/json")
            };
            AddHeaders(requestMessage, session, signature);

            return await _httpClient.SendAsync(requestMessage).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies session values into X-Gst headers and skips empty strings, so no blank headers
        /// are sent. The signature header is added only when a signature is passed.
        /// </summary>
        private void AddHeaders(HttpRequestMessage request, ISession session, string signature = null)
        {
            if (session == null)
            {
                // Without a session, the request goes out with no X-Gst headers at all.
                return;
            }
            if (!string.IsNullOrEmpty(session.RequestId))
            {
                request.Headers.Add("X-Gst-RequestId", session.RequestId);
            }
            if (!string.IsNullOrEmpty(session.ClientId))
            {
                request.Headers.Add("X-Gst-ClientId", session.ClientId);
            }
            if (!string.IsNullOrEmpty(session.BusinessName))
            {
                request.Headers.Add("X-Gst-BusinessName", session.BusinessName);
            }
            if (!string.IsNullOrEmpty(session.Timestamp))
            {
                request.Headers.Add("X-Gst-Timestamp", session.Timestamp);
            }
            if (!string.IsNullOrEmpty(session.Scope))
            {
                request.Headers.Add("X-Gst-Scope", session.Scope);
            }

            // Always sent as bool.ToString(), that is "True" or "False".
            request.Headers.Add("X-Gst-TaxAgent", session.TaxAgent.ToString());
            if (!string.IsNullOrEmpty(signature))
            {
                request.Headers.Add("X-Gst-Signature", signature);
            }
        }
    }
}
