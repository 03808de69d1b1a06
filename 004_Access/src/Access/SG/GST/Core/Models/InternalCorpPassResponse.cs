using IRAS.APIServiceClient.Models;

namespace Access.SG.GST.Core.Models
{
    /// <summary>
    /// Internal response wrapper for CorpPass operations
    /// </summary>
    public class InternalCorpPassResponse
    {
        /// <summary>
        /// Indicates if the operation was successful
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// The CorpPass authentication URL
        /// </summary>
        public string? Url { get; set; }

        /// <summary>
        /// Human-readable message describing the result or error
        /// </summary>
        public string? Message { get; set; }
    }
}
