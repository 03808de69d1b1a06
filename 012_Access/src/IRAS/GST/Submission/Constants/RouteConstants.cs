/*
 * Holds the gateway route names and resolves the base URL lazily. It reads the BaseUrl app setting
 * and falls back to a built-in address when that setting is missing or empty.
 */
using System.Configuration;

namespace IRAS.GST.Submission.Constants
{
    public static class RouteConstants
    {
        private static string _baseUrl;
        public const string SubmitGstF5F8CorpPass = "SubmitGstF5F8CorpPass";
        public const string GetGstSubmissionStatus = "GetGstSubmissionStatus";
        public const string CancelGstSubmission = "CancelGstSubmission";
        
        public static string BaseUrl
        {
            get
            {
                // Cached in a static field after the first read, so later config changes in the
                // same process are not picked up.
                if (_baseUrl == null)
                {
                    _baseUrl = ConfigurationManager.AppSettings["BaseUrl"];

                    if (string.IsNullOrEmpty(_baseUrl))
                    {
                        _baseUrl = "https://gateway.example/sggst/api/";

                    }
                }
                return _baseUrl;
            }
        }
    }
}
