/*
 * Dual COM interface for the values ServiceProvider copies into request headers. Timestamp is
 * read-only and is set by the implementation.
 */
using System.Runtime.InteropServices;

namespace IRAS.GST.Submission
{
    [ComVisible(true)]
    [Guid("930e028b-0c65-4298-9651-72e590d044cd")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISession
    {
        string RequestId { get; set; }
        string ClientId { get; set; }
        string BusinessName { get; set; }
        bool TaxAgent { get; set; }
        string Scope { get; set; }
        string Timestamp { get; }

        /// <summary>
        /// Redeclared so that COM clients can call it through the interface.
        /// </summary>
        string ToString();
    }
}
