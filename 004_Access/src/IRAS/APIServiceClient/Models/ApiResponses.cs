using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Access.SG.GST.JsonConverter.Models;

namespace IRAS.APIServiceClient.Models
{
    /// <summary>
    /// Base class for common API response properties
    /// </summary>
    public abstract class ApiResponseBaseClass
    {
        /// <summary>
        /// This is compared against the ReturnCodes values. The service reports 10, 20 or 30, and
        /// the negative and in-progress codes are produced locally.
        /// </summary>
        public int ReturnCode { get; set; }
        /// <summary>
        /// This starts as a non-null placeholder but can still be null if a response body omits it.
        /// </summary>
        public Info Info { get; set; } = default!;
    }

    /// <summary>
    /// Response for CorpPass authentication request
    /// </summary>
    public class CorpPassAuthResponse : ApiResponseBaseClass
    {
        /// <summary>
        /// This is null when the response carries no data, so check ReturnCode before reading Url.
        /// </summary>
        public CorpPassAuthResponseData? Data { get; set; }
    }

    /// <summary>
    /// CorpPass authentication response data
    /// </summary>
    public class CorpPassAuthResponseData
    {
        public string Url { get; set; } = string.Empty;
    }

    /// <summary>
    /// Response for CorpPass token callback
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CorpPassTokenResponse : ApiResponseBaseClass
    {
        /// <summary>
        /// This is null when no token was issued. Read Token and Scope only after a successful
        /// ReturnCode.
        /// </summary>
        public CorpPassTokenResponseData? Data { get; set; }
    }

    /// <summary>
    /// CorpPass token response data
    /// </summary>
    public class CorpPassTokenResponseData
    {
        public string Token { get; set; } = string.Empty;
        /// <summary>
        /// This is expected to match one of the SupportedApiScopes values.
        /// </summary>
        public string Scope { get; set; } = string.Empty;
    }

    /// <summary>
    /// Common API response structure
    /// </summary>
    public class Info
    {
        public int MessageCode { get; set; }
        public string Message { get; set; } = string.Empty;
        /// <summary>
        /// This is null when the service sends no field-level details, not just an empty list.
        /// </summary>
        public List<FieldInfoList>? FieldInfoList { get; set; }
    }
}
